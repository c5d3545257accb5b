/*
 * Hides this object's Text at once, fades it in on the first frame, then fades it out when the
 * left mouse button is released.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaTweenClick : MonoBehaviour {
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
        
        // Button 0 is the left button, and this fires on release, not on press.
        if(Input.GetMouseButtonUp(0)) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(0 ,fadeOutTime, false);
        }
	}
}
