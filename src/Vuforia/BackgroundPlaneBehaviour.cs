/*
 * Concrete subclass that lets BackgroundPlaneAbstractBehaviour be attached as a component, adding
 * nothing.
 */
using UnityEngine;

namespace Vuforia
{
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour {
    }
}
