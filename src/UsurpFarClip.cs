/*
 * Each frame resets the attached camera's far clip plane to 1000.
 */
using UnityEngine;

public class UsurpFarClip : MonoBehaviour
{
	private void Update()
	{
		gameObject.GetComponent<Camera>().farClipPlane = 1000f;
	}
}
