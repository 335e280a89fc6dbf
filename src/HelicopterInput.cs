using UnityEngine;

/// <summary>
/// The touch buttons of the mission: camera view, flares and fire.
/// </summary>
public class HelicopterInput : MonoBehaviour {
	
	public TargetingSystem playerTargetingSystem;
	public GSCameraAux playerCameraAux;
	public CounterMeasureDispenser counterMeasureDispenser;
	
	void OnGUI ()
	{
		if (GUILayout.Button ("View"))
			playerCameraAux.NextCameraPosition ();
		if (GUILayout.Button ("Flares"))
			counterMeasureDispenser.SpawnCounterMeasure ();
		if (GUILayout.Button ("Fire"))
			playerTargetingSystem.Fire ();
	}
}
