/*
 * Concrete subclass of Vuforia's cylinder target behaviour, adding nothing.
 */
namespace Vuforia
{
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}
