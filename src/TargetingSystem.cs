using UnityEngine;

public class TargetingSystem : MonoBehaviour {
	
	public bool isSecondTargetingSystem;
	public GameObject missile;
	
	/// <summary>
	/// Launches the missile from here, telling it its launcher so it never locks onto it.
	/// </summary>
	public void Fire ()
	{
		GameObject launched = (GameObject)Instantiate (missile, transform.position, transform.rotation);
		launched.GetComponent<DamageMissile> ().acquirableParent = gameObject;
	}
}
