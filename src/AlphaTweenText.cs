/*
 * Hides this object's Text at once, fades it in on the first frame, then fades it out when W, A, S
 * or D is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades in/out test.
/// </summary>
public class AlphaTweenText : MonoBehaviour {
    private bool started;
    public float fadeInTime = .5f;
    public float fadeOutTime = .5f;

	// Use this for initialization
	void Awake () {
        gameObject.GetComponent<Text>().CrossFadeAlpha(0, 0, false);
        started = false;
    }
	
	// Update is called once per frame
	void Update () {
	    
        if(!started) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(1, fadeInTime, false);
            started = true;
        }
        
        // GetKeyDown fires only on the frame a key goes down, so holding a key gives no repeated
        // fade-out.
        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D)) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(0 ,fadeOutTime, false);
        }
	}
}
