// Stand-ins for two third-party character scripts: LegAnimator (foot placement; only switched on
// and off here) and HeadLookController (turns a head toward a target; keeps its target and mode).
using UnityEngine;

public class LegAnimator : MonoBehaviour { }

public class HeadLookController : MonoBehaviour
{
	public Transform targetTransform;
	public bool RangerLook;
	public bool NoLook;
}
