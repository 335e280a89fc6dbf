/*
 * Plays the assigned flare sound once when the countermeasure spawns.
 */
using UnityEngine;

public class CounterMeasure : MonoBehaviour
{	
	public AudioSource flareSound;
	void Start ()
	{
		flareSound.Play ();
	}
	
	void Update ()
	{
		
	}
}
