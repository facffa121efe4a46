/*
 * Concrete subclass of Vuforia's background plane behaviour, adding nothing.
 */
namespace Vuforia
{
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
