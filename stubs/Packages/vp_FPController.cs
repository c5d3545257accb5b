// Stand-in for vp_FPController of the first-person controller package, which can't be had here: only
// SetPosition, which src/ calls; it moves the player's transform.
using UnityEngine;

public class vp_FPController : MonoBehaviour {
	public void SetPosition (Vector3 position) {
		transform.position = position;
	}
}
