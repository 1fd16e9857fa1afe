using UnityEngine;

public class CameraResolutionController : MonoBehaviour {
	static private Camera backgroundCam;

	private void Start () {
		var targetAspect = 2f/3f;
        // Example: a 9:16 screen gives 0.5625 / 0.667 ≈ 0.84, so the view is 84% tall and starts
        // at y ≈ 0.08.
        var windowaspect = (float)Screen.width / Screen.height;

        // current viewport height should be scaled by this amount
        float scaleheight = windowaspect / targetAspect;

		// obtain camera component so we can modify its viewport
		var camm = GetComponent<Camera>();

		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f) {
			Rect rect = camm.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;

			camm.rect = rect;
		} else { // add pillarbox
      		float scalewidth = 1.0f / scaleheight;
      
			Rect rect = camm.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
       
			camm.rect = rect;
		}

		// Create the background camera if it doesn't already exist
		if (!backgroundCam) {
			// Static, so one camera serves all instances; the lowest depth and an empty culling
			// mask leave it only clearing the bars to black.
			backgroundCam = new GameObject("BackgroundCam", typeof(Camera)).GetComponent<Camera>();
			backgroundCam.depth = int.MinValue;
			backgroundCam.clearFlags = CameraClearFlags.SolidColor;
			backgroundCam.backgroundColor = Color.black;
			backgroundCam.cullingMask = 0;
		}
	}
}
