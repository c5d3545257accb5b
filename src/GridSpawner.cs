/*
 * Instantiates gridSize copies of column once at start, in a row along world x from the origin.
 */
using UnityEngine;

public class GridSpawner : MonoBehaviour {
    public GameObject column;
    public int gridSize = 10;
    public float gridSpacing = 10f;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < gridSize; i++) {
            // With the defaults, x runs 0, 10, ..., 90.
            Instantiate(column, new Vector3(i*gridSpacing, 0, 0), Quaternion.identity);
        }
	}
}
