using UnityEngine;

/// <summary>
/// Holds no state and runs nothing each frame.
/// </summary>
public class PasswordTerminal : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
