/*
 * Hides this object's Text at once, fades it in on the first frame, then fades it out when Left
 * Shift is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaTweenRun : MonoBehaviour {
    private bool started;
    public float fadeInTime = .5f;
    public float fadeOutTime = .5f;

	// Use this for initialization
	void Awake () {
        // Zero duration makes the text invisible immediately, so the first-frame fade-in starts
        // from alpha 0.
        gameObject.GetComponent<Text>().CrossFadeAlpha(0, 0, false);
        started = false;
    }
	
	// Update is called once per frame
	void Update () {
	    
        if(!started) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(1, fadeInTime, false);
            started = true;
        }
        
        if(Input.GetKeyDown(KeyCode.LeftShift)) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(0 ,fadeOutTime, false);
        }
	}
}
