/*
 * Launches flares from each flare point in three volleys half a second apart. Each flare gets the
 * aircraft's velocity plus a 15-unit push whose direction cycles forward, right, back, left.
 */
using UnityEngine;

public class CounterMeasureDispenser : MonoBehaviour {
	
	public GameObject[] flares;
	public int numberOfFlares = 20;
	/// <summary>
	/// Direction cursor that carries over between volleys and requests, wrapping within 0 to 3.
	/// </summary>
	private int index;
	
	public void SpawnCounterMeasure ()
	{	
		// Drops by one per request, not per flare or volley.
		numberOfFlares--;
		Invoke ("DeployFlares", 0);
		Invoke ("DeployFlares", .5F);
		Invoke ("DeployFlares", 1);
	}
	
	public void DeployFlares ()
	{
		foreach(GameObject flare in flares)
		{
			GameObject obj = PlayerManager.Instance.InstantiatePlayer("CounterMeasure", flare.transform.position, Quaternion.identity);

			// With two flare points, the first volley pushes forward and right, and the next
			// pushes back and left.
			obj.rigidbody.velocity = init.static_aircraft.rigidbody.velocity + 15 * GetNextDirection();
		
			index++;
			if (index == 4)
				index = 0;
		}
	}
	
	private Vector3 GetNextDirection ()
	{
		if (index == 0)
			return init.static_aircraft.transform.forward;
		else if (index == 1) 
			return init.static_aircraft.transform.right; 
		else if (index == 2)
			return -1F * init.static_aircraft.transform.forward;
		else 
			return -1F * init.static_aircraft.transform.right;
	}
}
