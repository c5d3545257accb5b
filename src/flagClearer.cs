/*
 * Two repeating timers with different periods set the attached camera's clear flags; whichever ran
 * most recently wins.
 */
using UnityEngine;

public class flagClearer : MonoBehaviour
{
	private void Start()
	{
		InvokeRepeating("clearNothing", 4f, 5.1f);
		// Starts at 2s, before clearNothing's first call at 4s.
		InvokeRepeating("clearDepth", 2f, 4.1f);
	}

	private void clearNothing()
	{
		GetComponent<Camera>().clearFlags = CameraClearFlags.Nothing;
	}

	private void clearDepth()
	{
		GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
	}

	public float clearTime = 4f;
}
