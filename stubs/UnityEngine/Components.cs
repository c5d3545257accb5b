// Stand-in for the Unity engine, which can't be had here: the built-in components that src/ calls. Physics
// is a plain ray against a unit box around each collider; cameras, lights, audio and UI only record what they
// are asked (a fade its alpha and duration, a sound that it plays); nothing is drawn or heard.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		// Distance along the ray to the unit box around this collider's position, if the ray meets it.
		internal bool Raycast (Ray ray, out float distance) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float offset = ray.origin[i] - transform.position[i], step = ray.direction[i];
				float t1 = (-.5f - offset) / step, t2 = (.5f - offset) / step;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// The nearest collider on an active object on one of the mask's layers within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			var colliders = Host.objects.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0)
				.SelectMany(o => o.components.OfType<Collider>());
			foreach (var c in colliders) {
				if (c.Raycast(ray, out float d) && d <= maxDistance && d < hitInfo.distance) {
					hitInfo = new RaycastHit { collider = c, distance = d };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	// Looks along +z from its position, with a 90 degree vertical field of view.
	public class Camera : Behaviour {
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float farClipPlane = 1000f;
		public int cullingMask = -1;

		public static Camera main => Host.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay (Vector3 position) {
			float half = Screen.height / 2f;
			return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) / half, (position.y - half) / half, 1));
		}
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class AudioClip : Object {
		// Seconds the clip lasts: 0 unless a caller sets it.
		public float length;

		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		// How many times Play started the clip over.
		public int plays { get; private set; }

		public void Play () {
			isPlaying = true;
			plays++;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	public class Canvas : Behaviour {
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		// The alpha and duration of the last fade asked for.
		public float fadeAlpha = 1, fadeDuration;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			fadeAlpha = alpha;
			fadeDuration = duration;
		}
	}

	public class Text : Graphic {
	}

	public class RawImage : Graphic {
	}

	public class Button : Behaviour {
	}
}

namespace UnityEngine.SceneManagement {
	// QuitMenu names this namespace and calls nothing in it.
	public static class SceneManager {
	}
}
