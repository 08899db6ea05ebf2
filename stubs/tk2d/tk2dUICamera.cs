// Stand-in for 2D Toolkit's tk2dUICamera: the camera whose raycasts reach tk2d UI buttons. Holds
// the layer mask the scripts assign (which layers' buttons take touches; -1 = all, 0 = none).
using UnityEngine;

public class tk2dUICamera : MonoBehaviour
{
	public LayerMask RaycastLayerMask { get; private set; } = -1;

	public void AssignRaycastLayerMask(LayerMask mask)
	{
		RaycastLayerMask = mask;
	}
}
