/*
 * Drives the game through its real scenes: each test loads a scene through EngineHost, advances
 * frames, clicks labelled GUI buttons and asserts on what the scene built. StartMission writes the
 * mission name, aircraft prefab path and night flag into a fresh GUIState before loading the
 * "Switzerland" scene, and a Frame must run after it before the spawned aircraft is read. Tests
 * read static fields of init such as static_aircraft and numberOfGuidedAtPlayer as the shared
 * hand-off between the scene's setup and the rest of the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// The GUIState fields are set before LoadScene so the loaded scene has them when it starts;
	/// the returned init is the first one found, and callers run a Frame before touching the
	/// aircraft.
	/// </summary>
	static init StartMission (string prefabPath, bool night = false)
	{
		GUIState state = ScriptableObject.CreateInstance<GUIState> ();
		state.missionName = "Delivery";
		state.prefabString = prefabPath;
		state.nightMode = night;
		EngineHost.LoadScene ("Switzerland");
		return Find<init> ();
	}

	[Fact]
	public void MenuChoicesReachTheMissionScene ()
	{
		EngineHost.LoadScene ("Menu");
		EngineHost.Frame ();
		menu mainMenu = Find<menu> ();

		// The first click on an aircraft plays the click sound, lists only the Delivery mission
		// and shows a description starting with "The UH-1".
		Click ("UH-1 Iroquoi");
		Assert.True (mainMenu.click.isPlaying);
		Assert.Contains ("[Delivery]", EngineHost.ScreenText);
		Assert.DoesNotContain ("[Target Practice]", EngineHost.ScreenText);
		Assert.Contains (EngineHost.ScreenText, line => line.StartsWith ("The UH-1"));
		// With the sound stopped, clicking the already chosen aircraft again must leave it silent,
		// so the click sounds only on a change of choice.
		mainMenu.click.Stop ();
		Click ("UH-1 Iroquoi");
		Assert.False (mainMenu.click.isPlaying);
		// Only the third aircraft model in the menu stays active for this choice.
		Assert.Equal (new[] { false, false, true }, mainMenu.aircraft.Select (a => a.activeSelf));

		Click ("Delivery");
		Click ("High Quality");
		Click ("Night Mode");
		Click ("GO!");

		Assert.Equal (QualityLevel.Fantastic, QualitySettings.currentLevel);
		Assert.False (mainMenu.enabled);
		Assert.False (mainMenu.heliCamera.activeSelf);
		Assert.True (mainMenu.loadingScreen.gameObject.activeSelf);
		// The "UH-1 Iroquoi" entry is checked to map to the prefab path "Aircraft/UH-6", with the
		// mission and night flag carried as chosen.
		Assert.Equal (("Delivery", "Aircraft/UH-6", true), (GUIState.instance.missionName, GUIState.instance.prefabString, GUIState.instance.nightMode));
		// One frame after GO the mission scene has spawned the chosen prefab.
		EngineHost.Frame ();
		Assert.Equal ("UH-6(Clone)", init.static_aircraft.name);
	}

	[Fact]
	public void InitSpawnsTheAircraftAtTheMissionStartAndWiresTheControls ()
	{
		init missionInit = StartMission ("Aircraft/AH-64");
		EngineHost.Frame ();

		GAircraft aircraft = init.static_aircraft;
		HelicopterInput input = Find<HelicopterInput> ();
		Assert.Equal ("AH-64(Clone)", aircraft.name);
		Assert.Equal (GameObject.Find ("Delivery/MissionStart").transform.position, aircraft.transform.position);
		Assert.All (missionInit.HUDObjects, hud => Assert.False (hud.activeSelf));
		// Single throws unless exactly one targeting system on the aircraft has
		// isSecondTargetingSystem false, and that one must be the system the input drives.
		Assert.Same (aircraft.GetComponents<TargetingSystem> ().Single (t => !t.isSecondTargetingSystem), input.playerTargetingSystem);
		Assert.Same (aircraft.GetComponent<GSCameraAux> (), input.playerCameraAux);
		Assert.Same (aircraft.GetComponentInChildren<CounterMeasureDispenser> (), input.counterMeasureDispenser);
		Assert.Equal (GUIState.instance.aircraftCameraStartDistance, input.playerCameraAux.cameraExternalDistance);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void DayTurnsOffAllButTheSunAndNightDimsIt (bool night)
	{
		// RenderSettings is global, so the skybox is cleared first; the day case then checks it is
		// still null, not left over from another test.
		RenderSettings.skybox = null;
		StartMission ("Aircraft/HOKUM", night);
		Light sun = GameObject.FindGameObjectWithTag ("Sunlight").light;
		GameObject lamp = GameObject.Find ("Hangar Lamp");

		EngineHost.Frame ();

		Assert.True (sun.gameObject.activeSelf);
		Assert.Equal (night, lamp.activeSelf);
		// The sun stays on in both cases, at intensity 1 by day and 0.25 at night, while the
		// hangar lamp is on only at night.
		Assert.Equal (night ? 0.25f : 1f, sun.intensity);
		Assert.Equal (night ? "Night" : null, RenderSettings.skybox?.name);
		if (night) {
			Assert.Equal (64 / 255f, RenderSettings.ambientLight.r);
			Assert.Equal (Color.black, RenderSettings.fogColor);
		}
	}

	[Fact]
	public void LockOnAlarmSoundsWhileGuidedWeaponsAimAtThePlayer ()
	{
		AudioSource alarm = StartMission ("Aircraft/HOKUM").enemyLockedOnToPlayerSound;
		EngineHost.Frame ();

		// With two guided weapons counted against the player the alarm plays, and setting the
		// count back to zero stops it on the next frame.
		init.numberOfGuidedAtPlayer = 2;
		EngineHost.Frame ();
		Assert.True (alarm.isPlaying);
		init.numberOfGuidedAtPlayer = 0;
		EngineHost.Frame ();
		Assert.False (alarm.isPlaying);
	}

	[Fact]
	public void ViewButtonSwapsTheUH6ModelsAndShowsItsHudInViewTwo ()
	{
		init missionInit = StartMission ("Aircraft/UH-6");
		EngineHost.Frame ();
		Transform aircraft = init.static_aircraft.transform;
		GameObject cockpit = aircraft.Find ("visual_model/KiowaCockpit").gameObject, exterior = aircraft.Find ("visual_model/UH-1N").gameObject;
		GameObject hud = missionInit.HUDObjects[0];
		// Reads the current active flags of cockpit model, exterior model and HUD as one tuple, so
		// each view can be checked in one assertion.
		var shown = () => (cockpit.activeSelf, exterior.activeSelf, hud.activeSelf);
		Assert.Equal ((true, false, false), shown ());

		// First click: exterior shown, camera 20 units behind the aircraft. Second: HUD added.
		// Third: back to the cockpit with the camera at the aircraft's own position.
		Click ("View");
		EngineHost.Frame ();
		Assert.Equal ((false, true, false), shown ());
		Assert.Equal (aircraft.position - 20 * aircraft.forward, Camera.main.transform.position);
		Click ("View");
		Assert.Equal ((false, true, true), shown ());
		Click ("View");
		EngineHost.Frame ();
		Assert.Equal ((true, false, false), shown ());
		Assert.Equal (aircraft.position, Camera.main.transform.position);
	}

	[Fact]
	public void FlaresButtonReachesTheDispenser ()
	{
		StartMission ("Aircraft/HOKUM");
		EngineHost.Frame ();

		Click ("Flares");
		EngineHost.Frame ();

		// After one press the HOKUM dispenser reports 19 flares and two counter measures exist in
		// the scene.
		Assert.Equal (19, init.static_aircraft.GetComponentInChildren<CounterMeasureDispenser> ().numberOfFlares);
		Assert.Equal (2, Object.FindObjectsOfType (typeof(CounterMeasure)).Length);
	}

	[Fact]
	public void FireButtonLaunchesAMissileThatKnowsItsLauncher ()
	{
		StartMission ("Aircraft/AH-64");
		EngineHost.Frame ();

		Click ("Fire");

		DamageMissile missile = Find<DamageMissile> ();
		// The launcher is stored in acquirableParent, the same field WeaponTests.Launch sets by
		// hand, and the missile starts at the aircraft's position.
		Assert.Same (init.static_aircraft.gameObject, missile.acquirableParent);
		Assert.Equal (init.static_aircraft.transform.position, missile.transform.position);
	}
}
