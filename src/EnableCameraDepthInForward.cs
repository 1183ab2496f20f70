using UnityEngine;

// This script automatically adds the camera depth render to a camera.
// The script must be attached to the camera.

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {
	
	/// <summary>
	/// RequireComponent guarantees the Camera that Set reads.
	/// </summary>
	void Start () {
		Set();
	}
	
	void Set () {
		// Only switches from None, so any depth mode already set is kept.
		if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None) {
			GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
		}
	}
}
