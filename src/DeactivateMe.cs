/*
 * Each frame schedules hiding its GameObject 0.05 seconds later.
 */
using UnityEngine;

public class DeactivateMe : MonoBehaviour
{
	public void DeactiveMe ()
	{
		gameObject.SetActive (false);
	}
	
	void Update ()
	{
		Invoke ("DeactiveMe", 0.05F);	
	}
}
