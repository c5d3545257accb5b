// Stand-in for GlitchEffect, a camera image effect that can't be had here: a component whose enabled
// RayGlitcher switches; nothing is drawn.
using UnityEngine;

public class GlitchEffect : MonoBehaviour {
}
