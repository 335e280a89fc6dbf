/*
 * Each frame schedules removal of its GameObject ten seconds later.
 */
using UnityEngine;

public class Destroy_longer : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		Destroy(gameObject, 10f);
	}
}
