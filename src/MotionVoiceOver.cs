/*
 * Plays the assigned clip through this object's AudioSource while any of W, A, S or D is held, and
 * pauses it on every frame when none is held.
 */
using UnityEngine;

public class MotionVoiceOver : MonoBehaviour {
    public AudioClip voiceover;
    private AudioSource voiceoverTrack;
    private bool voiceoverPlaying;

	// Use this for initialization
	void Start () {
        voiceoverTrack = transform.GetComponent<AudioSource>();

        voiceoverTrack.clip = voiceover;

        voiceoverPlaying = false;
	}
	
	// Update is called once per frame
	void Update () {
	    if( Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D) ) {
            playVoiceover();
        } else {
            pauseVoiceOver();
        }
	}

    void playVoiceover() {
        // The flag limits Play to the first held frame instead of calling it every frame.
        if(voiceoverPlaying == false) {
            voiceoverTrack.Play();
            voiceoverPlaying = true;
        }
    }
    void pauseVoiceOver() {
        voiceoverTrack.Pause();
        voiceoverPlaying = false;
    }
}
