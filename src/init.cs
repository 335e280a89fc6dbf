/*
 * Sets up a play session when the scene starts: it hides the HUD, spawns the player aircraft at
 * the mission's start transform named in GUIState, and wires the touch-control input to that
 * aircraft's camera helper, targeting system and countermeasure dispenser. For two prefabs it
 * installs a camera-view callback that swaps cockpit and exterior models. It then appends a
 * callback that shows the HUD in only one view. Lighting is switched to night or day from
 * GUIState. Each GUI pass plays or stops a warning sound according to the static counter, which
 * Start resets to zero.
 */
using UnityEngine;

public class init : MonoBehaviour {
	
	public GUISkin guiSkin;
	private GAircraft aircraft;
	/// <summary>
	/// Static, so it outlives scene loads. OnGUI loops the lock-on sound while this is above zero
	/// and stops it at zero.
	/// </summary>
	public static int numberOfGuidedAtPlayer;
	/// <summary>
	/// Null until Start has spawned the ownship and stored its GAircraft here.
	/// </summary>
	public static GAircraft static_aircraft = null;
	
	private ReadMobileAircraftControlRig macr_reader;
	
	// Aircraft Graphic Elements
	public GameObject startingPos;
	public GameObject[] HUDObjects;
	public Light[] lights;
	
	public AudioSource enemyLockedOnToPlayerSound;

    private bool attitudeControlOn;
    private bool hoverControlOn;

	// Use this for initialization
	void Start () {
		numberOfGuidedAtPlayer = 0;
		// A value of -1 is SleepTimeout.NeverSleep, which keeps the device screen from dimming
		// during play.
		Screen.sleepTimeout = -1;
		// The array is cached because FindGameObjectsWithTag returns only active objects, so the
		// HUD could not be found again once it is deactivated.
		HUDObjects = GameObject.FindGameObjectsWithTag ("HUD");
		foreach (GameObject gO in HUDObjects)
			gO.SetActive(false);

        // GameObject.Find with a slash follows a hierarchy path, so the mission root must have a
        // child named MissionStart. Otherwise Find returns null and reading transform throws.
        Transform positionAndRotation = GameObject.Find(GUIState.instance.missionName + "/MissionStart").transform;
        
        GameObject ownship = PlayerManager.Instance.InstantiatePlayer(GUIState.instance.prefabString,
                                                                      positionAndRotation.position,
                                                                      positionAndRotation.rotation);
		
		GSCameraAux cameraAux = (GSCameraAux)ownship.GetComponent(typeof(GSCameraAux));
        cameraAux.cameraExternalDistance = GUIState.instance.aircraftCameraStartDistance;
		
		//Set up touch controls	
		GameObject controlsGUI = (GameObject)GameObject.Instantiate(Resources.Load("HelicopterControlsGUI"),positionAndRotation.transform.position,positionAndRotation.transform.rotation);
        HelicopterInput input = controlsGUI.transform.GetComponentInChildren<HelicopterInput>();
        
        // Connect helicopter HUDs to ownship, create onViewDidChange behaviour
        TargetingSystem[] ownShipTargetingSystems = ownship.transform.GetComponents<TargetingSystem>();
     
        // Takes the first component whose isSecondTargetingSystem is false. If none qualifies,
        // input.playerTargetingSystem is left as it was.
        foreach(TargetingSystem targetSystem in ownShipTargetingSystems)
        {
            if(targetSystem.isSecondTargetingSystem == false)
            {
                input.playerTargetingSystem = targetSystem;
                break;
            }
        }
        
        input.playerCameraAux = cameraAux;
        CounterMeasureDispenser dispenser = ownship.transform.GetComponentInChildren<CounterMeasureDispenser>();
        input.counterMeasureDispenser = dispenser;
        
        // Special code to handle model switch during cinematic change event
		if(GUIState.instance.prefabString == "Aircraft/AH-6")
		{
            // Plain assignment replaces any handler already on the event. Invoking it with 0 right
            // away makes the starting models match view 0, cockpit shown and exterior hidden.
            cameraAux.viewDidChangeEvent = delegate (int cameraPosition) {
                if(cameraPosition == 0) {
                    ownship.transform.Find("visual_model/KiowaCockpit").gameObject.SetActive(true);
                    ownship.transform.Find("visual_model/ah-6").gameObject.SetActive(false);
                } else {
                    ownship.transform.Find("visual_model/KiowaCockpit").gameObject.SetActive(false);
                    ownship.transform.Find("visual_model/ah-6").gameObject.SetActive(true);
                }
            };
            cameraAux.viewDidChangeEvent(0);
		}

		if(GUIState.instance.prefabString == "Aircraft/UH-6")
		{
			cameraAux.viewDidChangeEvent = delegate (int cameraPosition) {
				if(cameraPosition == 0) {

					ownship.transform.Find("visual_model/KiowaCockpit").gameObject.SetActive(true);
					ownship.transform.Find("visual_model/UH-1N").gameObject.SetActive(false);
				}
				else {
					ownship.transform.Find("visual_model/KiowaCockpit").gameObject.SetActive(false);
					ownship.transform.Find("visual_model/UH-1N").gameObject.SetActive(true);
				}
			};
			cameraAux.viewDidChangeEvent(0);
		}

		// The += adds to the handler set above, so for AH-6 and UH-6 both run. The earlier
		// immediate call came before this one was added, so the HUD stays hidden until the first
		// view change.
		cameraAux.viewDidChangeEvent += delegate (int cameraPosition) 
		{
			// The HUD shows in view 1, or in view 2 for the UH-6. Any other view hides it.
			if((cameraPosition == 1 && GUIState.instance.prefabString != "Aircraft/UH-6")
			   || (cameraPosition == 2 && GUIState.instance.prefabString == "Aircraft/UH-6"))
			{
				//enable HUD
				foreach(GameObject gO in HUDObjects)
					gO.SetActive(true);
			}
			else
			{
				//disable HUD
				foreach(GameObject gO in HUDObjects)
					gO.SetActive(false);
			}
		};
		

		// Instantiate Controls
		Instantiate(Resources.Load("Mobile Aircraft Controls Rig"));
		aircraft = (GAircraft)ownship.GetComponent(typeof(GAircraft));
		static_aircraft = aircraft;
		
		// day/night mode
		if(GUIState.instance.nightMode == true)
			NightInit ();
		else
			DayInit ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// OnGUI can run several times per frame, so the isPlaying check keeps the clip from
		// restarting each pass. A negative count matches neither branch and leaves the sound as it
		// is.
		if(init.numberOfGuidedAtPlayer > 0)
        {
			if(enemyLockedOnToPlayerSound.audio.isPlaying == false)
				enemyLockedOnToPlayerSound.audio.Play();
        }
		else if(init.numberOfGuidedAtPlayer == 0)
        {
			enemyLockedOnToPlayerSound.audio.Stop();
        }
	}

	private void NightInit () 
	{
		Color32 color = new Color(.25f,.25f,.25f, 1.0f);
		RenderSettings.ambientLight = color;
        GameObject sun = GameObject.FindGameObjectWithTag ("Sunlight");
        // Multiplies the current value, so 1.0 becomes 0.25. An object tagged Sunlight with a
        // Light must exist.
        sun.light.intensity *= 0.25f;
		RenderSettings.skybox = (Material)Resources.Load("Night");
        RenderSettings.fogColor = Color.black;
	}
	
	//keep lights tagged "Sunlight" active
	//deactivate the rest
	private void DayInit ()
	{
		// Only active lights are returned. Deactivating the whole GameObject also disables any
		// other components on it.
		lights = FindObjectsOfType(typeof(Light))as Light[];
		foreach(Light l in lights)
		{
			if(l.tag != "Sunlight")
			{
				l.gameObject.SetActive(false);
			}
		}
	}
}
