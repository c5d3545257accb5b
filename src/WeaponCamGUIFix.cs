/*
 * At start, adds the Layers layers to the attached camera's existing culling mask.
 */
using UnityEngine;

public class WeaponCamGUIFix : MonoBehaviour
{
	private void Start()
	{
		GetComponent<Camera>().cullingMask |= Layers;
	}

	public LayerMask Layers;
}
