/*
 * Concrete subclass of Vuforia's cloud recognition behaviour, adding nothing.
 */
namespace Vuforia
{
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
