/*
 * Runs the main menu. A single-column radio list picks one of three aircraft. Update shows that
 * aircraft's preview model, and OnGUI shows its description and buttons for the missions stored
 * under its prefab path. Choices are written to a GUIState object kept alive across scene loads.
 * The GO button hides this menu and the camera, shows the loading screen, records the prefab path
 * and loads the Switzerland level.
 */
using UnityEngine;
using System.Collections.Generic;

public class menu : MonoBehaviour {
	
	private GUIState guiState;

	public GUISkin guiSkin;
	private bool nightMode;
	public GUITexture loadingScreen;
	
	public GameObject[] aircraft;
	
	public AudioSource click;
	
	public GameObject heliCamera;
	
	/// <summary>
	/// Index into aircraft, aircraftStrings, descriptions and prefabPaths, so all four must keep
	/// the same order for indices 0–2.
	/// </summary>
	private int selectedAircraft = 0;
	
	private string[] aircraftStrings = {"KA-50 Kamov","AH-64 Apache","UH-1 Iroquoi"};
	
	private Dictionary<int, string> descriptions;

	private Dictionary<int, string> prefabPaths;

	// Use this for initialization
	void Start () 
	{
        // DontDestroyOnLoad keeps this object alive when Application.LoadLevel replaces the scene,
        // so the next scene can still read the choices.
        guiState = ScriptableObject.CreateInstance<GUIState>();
        DontDestroyOnLoad(guiState);

		QualitySettings.currentLevel = QualityLevel.Fast;
		loadingScreen.gameObject.SetActive(false);
		heliCamera = GameObject.FindGameObjectWithTag("HeliCamera");
	}
	
	void LoadSwitzerland()
	{
		// Every launch from GO starts the aircraft at height 1045 above the origin.
		guiState.aircraftStartLocation = new Vector3(0, 1045, 0);
		Application.LoadLevel("Switzerland");
	}
	
	private void LoadSwitzerlandNight()
	{
		guiState.aircraftStartLocation = new Vector3(0,1045,0);
		Application.LoadLevel("Switzerland_night");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A selection outside 0–2 leaves all three previews unchanged.
		if(selectedAircraft == 0)
		{
			aircraft[0].SetActive(true);
			aircraft[1].SetActive(false);
			aircraft[2].SetActive(false);
		}
		else if(selectedAircraft == 1)
		{
			aircraft[0].SetActive(false);
			aircraft[1].SetActive(true);
			aircraft[2].SetActive(false);
		}
		else if(selectedAircraft == 2)
		{
			aircraft[0].SetActive(false);
			aircraft[1].SetActive(false);
			aircraft[2].SetActive(true);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		GUILayout.BeginArea(new Rect(0,0,Screen.width/3,Screen.height/2));
			GUILayout.BeginVertical();
				GUILayout.Label("Choose Aircraft");
				GUILayout.Label("",guiSkin.GetStyle("Divider"));
					int previousSelection = selectedAircraft;
					// An xCount of 1 stacks the choices in one column. Comparing with the previous
					// value makes the click sound play only when the selection actually changes.
					selectedAircraft = GUILayout.SelectionGrid(selectedAircraft ,aircraftStrings, 1 ,guiSkin.GetStyle("RadioButton"));
					if(previousSelection != selectedAircraft)
					{
						click.Play();
					}
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(Screen.width/4, Screen.height -100, 2*Screen.width/3, Screen.height/2));
			GUILayout.TextArea(descriptions[selectedAircraft]);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(Screen.width/4, 100, 2*Screen.width/3, Screen.height/2));
		// The mission list is requested on every GUI pass for the current prefab path. A click
		// only records the mission name, and loading waits for GO.
		foreach(string mission in Objective.MissionStore.GetAllMissionsForAircraft(prefabPaths[selectedAircraft]))
		{
			if(GUILayout.Button(mission))
			{
				click.Play();
				guiState.missionName = mission;
			}
		}
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, Screen.height/4,Screen.width/3,Screen.height/1.5f));
			GUILayout.BeginVertical();				
				if(GUILayout.Button("Low Quality"))
				{
					QualitySettings.currentLevel = QualityLevel.Fastest;
					click.Play();
				}
				if(GUILayout.Button("Medium Quality"))
				{
					QualitySettings.currentLevel = QualityLevel.Good;
					click.Play();
				}
				if(GUILayout.Button("High Quality"))
				{
					QualitySettings.currentLevel = QualityLevel.Fantastic;
					click.Play();
				}
				// The toggle is copied into guiState on every pass, so the stored value always
				// matches what is shown.
				nightMode = GUILayout.Toggle(nightMode, "Night Mode");
                guiState.nightMode = nightMode;
				
				if(GUILayout.Button("GO!"))
				{
					click.Play();
					// Disabling this component stops OnGUI, so the menu vanishes while the level
					// loads.
					gameObject.GetComponent<menu>().enabled = false;
					heliCamera.gameObject.SetActive(false);
					loadingScreen.gameObject.SetActive(true);
                    // prefabString is set only here, just before loading, and init uses it to
                    // spawn and to choose the model-swap behaviour.
                    guiState.prefabString = prefabPaths[selectedAircraft];
					LoadSwitzerland();
				}
			GUILayout.EndVertical();		
		GUILayout.EndArea ();
	}

	public menu ()
	{
		// Update indexes elements 0–2, so three preview objects are expected.
		aircraft = new GameObject[3];
		descriptions = new Dictionary<int, string>();
		descriptions.Add(0, "The Black Shark is a single-seat Russian attack helicopter with the distinctive coaxial rotor system of the Kamov design bureau");
		descriptions.Add(1, "The AH-64 Apache is a four-blade, twin-engine attack\nhelicopter widely considered one of the most advanced helicopters in the world.");
		descriptions.Add(2, "The UH-1 Iroquois (Huey) is a military helicopter powered by a single turboshaft engine, with a two-bladed main rotor and tail rotor.");

		prefabPaths = new Dictionary<int, string>();
		prefabPaths.Add(0, "Aircraft/HOKUM");
		prefabPaths.Add(1, "Aircraft/AH-64");
		// This string is the exact value that init compares against for its UH-6 camera and HUD
		// rules.
		prefabPaths.Add(2, "Aircraft/UH-6");
    }
}
