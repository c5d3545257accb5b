/*
 * Hides this object's Text at once, fades it in on the first frame, then fades it out after a set
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaTweenInstruct : MonoBehaviour {
    private bool started;
    public float fadeInTime = .5f;
    public float fadeOutTime = .5f;
    public float fadeDelay = 10f;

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
        
        // Time is measured from this scene's load, so with the default fadeDelay of 10 the
        // fade-out starts 10 seconds in.
        if(Time.timeSinceLevelLoad >= fadeDelay) {
            gameObject.GetComponent<Text>().CrossFadeAlpha(0 ,fadeOutTime, false);
        }
	}
}
