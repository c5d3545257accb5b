using UnityEngine;

public class RayGlitcher : MonoBehaviour {
	// Source: http://answers.unity3d.com/questions/360987/how-do-i-cast-a-ray-from-the-center-of-the-camera.html
	public static RayTester Instance;
	/// <summary>
	/// Ray length in world units; marked objects farther away leave the effect off.
	/// </summary>
	public float distanceCut = 1f;
	
	void Update() {

		//Set up rays
		RaycastHit hit;
		// Screen centre in pixels, e.g. 1920x1080 gives (960, 540).
		float x = Screen.width / 2f;
		float y = Screen.height / 2f;
		//Layering
		int layerMask = 1 << 20;
		//Cast ray from main camera
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y));

		//Check to see if it hit anything on the Goal layer mask exclusivley
		if (Physics.Raycast (ray, out hit, distanceCut, layerMask)) {
			gameObject.GetComponent<GlitchEffect>().enabled = true;
		} else {
			gameObject.GetComponent<GlitchEffect>().enabled = false;
		}

	}
}
