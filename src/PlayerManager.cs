/*
 * Copies the prefab loaded from prefabPath to the given position and rotation.
 */
using UnityEngine;

public class PlayerManager {
	
	public static readonly PlayerManager Instance = new PlayerManager ();
	
	public GameObject InstantiatePlayer (string prefabPath, Vector3 position, Quaternion rotation)
	{
		return (GameObject)Object.Instantiate (Resources.Load (prefabPath), position, rotation);
	}
}
