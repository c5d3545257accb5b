/*
 * Hides this object's Text at once, fades it in on the first frame, then fades it out when Space
 * is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaTweenJump : MonoBehaviour {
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
	    
        // started limits the fade-in to a single call, since it is false only until the first
        // Update.
        if(!started) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(1, fadeInTime, false);
            started = true;
        }
        
        if(Input.GetKeyDown(KeyCode.Space)) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(0 ,fadeOutTime, false);
        }
	}
}
