// Stand-in for vp_FPCamera of the first-person controller package, which can't be had here: src/ only holds
// a reference to it and calls nothing.
using UnityEngine;

public class vp_FPCamera : MonoBehaviour {
}
