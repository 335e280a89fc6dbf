using UnityEngine;

public class DayToNight : MonoBehaviour
{
	
	public Light[] lights;
	
	void Start ()
	{
		RenderSettings.ambientLight = Color.grey;
		// Requires an object tagged Sunlight that has a Light.
		GameObject g = GameObject.FindGameObjectWithTag ("Sunlight");
		g.light.intensity = g.light.intensity * 0.3F;
		
		RenderSettings.skybox = (Material)Resources.Load ("Night");
		
		RenderSettings.fogColor = Color.black;
		
		// Deactivates the whole GameObject of every active Light but the Sunlight, not just the component.
		lights = FindObjectsOfType(typeof(Light)) as Light[];
		
		foreach(Light light in lights) {
			if(light.tag != "Sunlight")
				light.gameObject.SetActive(false);
		}		
			
	}
	
	void Update ()
	{
		
	}
}
