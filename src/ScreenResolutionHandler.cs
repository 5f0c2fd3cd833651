using UnityEngine;

/// <summary>
/// On the camera: the size of the screen in world units, for scripts that move by fractions of it.
/// </summary>
public class ScreenResolutionHandler : MonoBehaviour {
	
	public static float screenWorldHeight;
	public static float screenWorldWidth;
	
	#region MonoBehaviour
	void Awake () {
		Camera screenCamera = GetComponent<Camera>();
		screenWorldHeight = 2f * screenCamera.orthographicSize;
		screenWorldWidth = screenWorldHeight * screenCamera.aspect;
	}
	#endregion
}
