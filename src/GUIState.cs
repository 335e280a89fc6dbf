using UnityEngine;

/// <summary>
/// The menu's choices, handed on to the mission scene through the static instance.
/// </summary>
public class GUIState : ScriptableObject {
	
	public static GUIState instance;
	
	public string missionName;
	public string prefabString;
	public Vector3 aircraftStartLocation;
	public bool nightMode;
	public float aircraftCameraStartDistance = 20F;
	
	void Awake () {
		instance = this;
	}
}
