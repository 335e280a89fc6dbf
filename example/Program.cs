/*
 * Plays Unity's player for a scripted run: prefabs and scene builders are registered, the menu is
 * loaded, and each command-line argument becomes a click, one frame, a printout of the screen text
 * and about three more seconds of frames. Each prefab is built live with Make, then registering it
 * takes its tree back out of the scene so only copies run. A scene's objects appear only when it
 * is loaded, so Register must come before the first LoadScene.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's start. It plays Unity's part and no more: it builds the scenes and assets as blank
/// placeholders carrying the components that the scripts read, loads the menu, then clicks each
/// command-line argument in turn and runs three seconds of frames after it.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each mission object sits here, and the target is placed 1000 units ahead along z, at (0,
	/// 1045, 1000).
	/// </summary>
	static readonly Vector3 missionStart = new Vector3 (0, 1045, 0);

	public static void Main (string[] args)
	{
		// LoadScene looks the name up in the registered scenes, so without this the menu lookup
		// throws.
		Register ();
		EngineHost.LoadScene ("Menu");
		foreach (string label in args) {
			EngineHost.Click (label);
			// The queued label is answered only in this frame's OnGUI pass; Frame clears it
			// afterwards, so an unmatched label is dropped.
			EngineHost.Frame ();
			if (!EngineHost.ClickHandled) {
				Console.WriteLine ("-- no control shows \"" + label + "\"");
				continue;
			}
			Console.WriteLine ("-- screen after \"" + label + "\":\n" + string.Join ("\n", EngineHost.ScreenText) + "\n--");
			// Run does round((3 - 1/60) * 60) = 179 frames, which with the frame above makes 180,
			// three seconds.
			EngineHost.Run (3 - Time.deltaTime);
		}
	}

	public static void Register ()
	{
		EngineHost.RegisterScene ("Menu", Menu);
		EngineHost.RegisterScene ("Switzerland", Switzerland);
		GameObject explosion = Make ("Explosion");
		explosion.AddComponent<Destroy> ();
		GameObject missile = Make ("Missile");
		missile.AddComponent<Rigidbody> ();
		// The explosion is registered first so the missile points at the prefab; copies of the
		// missile keep that reference, as it lies outside the missile's tree.
		missile.AddComponent<DamageMissile> ().missileExplosion = Asset ("Explosion", explosion);
		Asset ("Missile", missile);
		foreach (string path in new[] { "Aircraft/HOKUM", "Aircraft/AH-64", "Aircraft/UH-6" })
			Asset (path, Aircraft (path, missile));
		GameObject controls = Make ("HelicopterControlsGUI");
		Make ("Touch Buttons", controls).AddComponent<HelicopterInput> ();
		Asset ("HelicopterControlsGUI", controls);
		Asset ("Mobile Aircraft Controls Rig", Make ("Mobile Aircraft Controls Rig"));
		GameObject flare = Make ("CounterMeasure");
		// The sound is the flare's own component, so each copy gets a reference to its own
		// AudioSource.
		flare.AddComponent<CounterMeasure> ().flareSound = flare.AddComponent<AudioSource> ();
		flare.AddComponent<Rigidbody> ();
		flare.AddComponent<Destroy_longer> ();
		Asset ("CounterMeasure", flare);
		EngineHost.RegisterAsset ("Night", new Material { name = "Night" });
	}

	static GameObject Aircraft (string path, GameObject missile)
	{
		GameObject heli = Make (path.Substring ("Aircraft/".Length));
		heli.AddComponent<GAircraft> ();
		heli.AddComponent<Rigidbody> ();
		heli.AddComponent<GSCameraAux> ();
		// Added first, so GetComponent<TargetingSystem> on the aircraft returns this one, flagged
		// as the second system.
		TargetingSystem second = heli.AddComponent<TargetingSystem> ();
		second.missile = missile;
		second.isSecondTargetingSystem = true;
		heli.AddComponent<TargetingSystem> ().missile = missile;
		GameObject dispenser = Make ("Flare Dispenser", heli);
		dispenser.AddComponent<CounterMeasureDispenser> ().flares = new[] { Make ("Left Flares", dispenser), Make ("Right Flares", dispenser) };
		if (path == "Aircraft/UH-6") {
			GameObject model = Make ("visual_model", heli);
			Make ("KiowaCockpit", model);
			Make ("UH-1N", model);
		}
		return heli;
	}

	static void Menu ()
	{
		Make ("HeliCamera", null, "HeliCamera").AddComponent<Camera> ();
		GameObject menuObject = Make ("Menu");
		menu mainMenu = menuObject.AddComponent<menu> ();
		mainMenu.guiSkin = ScriptableObject.CreateInstance<GUISkin> ();
		mainMenu.loadingScreen = Make ("Loading Screen").AddComponent<GUITexture> ();
		mainMenu.click = menuObject.AddComponent<AudioSource> ();
		mainMenu.aircraft = new[] { Make ("KA-50 Preview"), Make ("AH-64 Preview"), Make ("UH-1 Preview") };
	}

	static void Switzerland ()
	{
		foreach (Objective.Mission mission in Objective.MissionStore.Missions) {
			GameObject missionObject = Make (mission.MissionName);
			Make ("MissionStart", missionObject);
			missionObject.transform.position = missionStart;
		}
		Make ("Main Camera", null, "MainCamera").AddComponent<Camera> ();
		Make ("Sun", null, "Sunlight").AddComponent<Light> ();
		Make ("Hangar Lamp").AddComponent<Light> ();
		Make ("HUD Compass", null, "HUD");
		Make ("HUD Altimeter", null, "HUD");
		GameObject setup = Make ("Mission Setup");
		init missionInit = setup.AddComponent<init> ();
		missionInit.guiSkin = ScriptableObject.CreateInstance<GUISkin> ();
		missionInit.enemyLockedOnToPlayerSound = setup.AddComponent<AudioSource> ();
		Make ("Terrain");
		GameObject target = Make ("Target", null, "acquirable");
		DamageModel damage = target.AddComponent<DamageModel> ();
		damage.DamageLocation = Make ("Damage Location", target);
		damage.effects = new[] { Asset ("Smoke", Make ("Smoke")) };
		Make ("Hull", target, "damageable");
		target.transform.position = missionStart + 1000 * Vector3.forward;
	}

	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	static GameObject Asset (string path, GameObject prefab)
	{
		EngineHost.RegisterAsset (path, prefab);
		return prefab;
	}
}
