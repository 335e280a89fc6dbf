/*
 * Each frame schedules removal of its GameObject five seconds later.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		Destroy (gameObject, 5f);
	}
}
