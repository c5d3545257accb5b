using UnityEngine;

public class RayTester : MonoBehaviour {
	// Source: http://answers.unity3d.com/questions/360987/how-do-i-cast-a-ray-from-the-center-of-the-camera.html
	public static RayTester Instance;
	/// <summary>
	/// Ray length in world units; beyond it the camera clears to a solid colour.
	/// </summary>
	public float distanceCut = 1f;
	
	void Update() {

		//Set up rays
		RaycastHit hit;
		float x = Screen.width / 2f;
		float y = Screen.height / 2f;
		//Layering
		int layerMask = 1 << 20;
		//Cast ray from main camera
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y));

		//Check to see if it hit anything on the Goal layer mask exclusivley
		if (Physics.Raycast (ray, out hit, distanceCut, layerMask)) {
			// Skybox shows only while a layer 20 object is within distanceCut of the screen
			// centre.
			gameObject.GetComponent<Camera> ().clearFlags = CameraClearFlags.Skybox;
		} else {
			gameObject.GetComponent<Camera> ().clearFlags = CameraClearFlags.SolidColor;
		}

	}
}
