using UnityEngine;

public class DreamRecorder : MonoBehaviour {
    public GameObject theDream;
    // Use this for initialization
    void Start () {
		// Hidden at start; only colliders tagged Player entering or leaving this trigger toggle
		// it.
		theDream.SetActive(false);
	}

    void OnTriggerEnter(Collider col) {
		if (col.CompareTag ("Player")) {
			theDream.SetActive(true);
		}
	}
	void OnTriggerExit(Collider col) {
		if (col.CompareTag ("Player")) {
			theDream.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
