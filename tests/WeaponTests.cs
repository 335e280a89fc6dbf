/*
 * Checks weapons and damage on hand-built objects with no scene loaded. Prefab registers an empty
 * GameObject as a named asset so spawned copies can be found as "Name(Clone)", Target builds an
 * acquirable object with a DamageModel whose effects go under itself and a damageable child, and
 * Launch instantiates the "Missile" resource at a launcher and sets its acquirableParent. Tests
 * then advance EngineHost time and count or look up the objects spawned.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
	static GameObject Prefab (string name)
	{
		GameObject prefab = new GameObject (name);
		EngineHost.RegisterAsset (name, prefab);
		return prefab;
	}

	static GameObject Target (string name, Vector3 position)
	{
		// Effects spawn under DamageLocation, which is the target itself, so a hit shows up as
		// "Name/Smoke(Clone)".
		GameObject target = new GameObject (name) { tag = "acquirable" };
		DamageModel model = target.AddComponent<DamageModel> ();
		model.DamageLocation = target;
		model.effects = new[] { Prefab ("Smoke") };
		new GameObject ("Hull") { tag = "damageable" }.transform.parent = target.transform;
		target.transform.position = position;
		return target;
	}

	static DamageMissile Launch (GameObject launcher)
	{
		var missile = (GameObject)Object.Instantiate (Resources.Load ("Missile"), launcher.transform.position, Quaternion.identity);
		DamageMissile damageMissile = missile.GetComponent<DamageMissile> ();
		damageMissile.acquirableParent = launcher;
		return damageMissile;
	}

	[Fact]
	public void FlaresFireThreeVolleysCyclingDirections ()
	{
		// The helicopter moves at 100 along z; each flare is expected to add a 15-unit push
		// forward, right, back or left to that velocity.
		Vector3 v = new Vector3 (0, 0, 100), forward = new Vector3 (0, 0, 15), right = new Vector3 (15, 0, 0);
		GameObject heli = new GameObject ("Heli");
		heli.AddComponent<Rigidbody> ().velocity = v;
		init.static_aircraft = heli.AddComponent<GAircraft> ();
		CounterMeasureDispenser dispenser = heli.AddComponent<CounterMeasureDispenser> ();
		dispenser.flares = new[] { new GameObject ("Left"), new GameObject ("Right"), new GameObject ("Tail") };

		dispenser.SpawnCounterMeasure ();
		EngineHost.Frame ();
		int firstVolley = Object.FindObjectsOfType (typeof(CounterMeasure)).Length;
		EngineHost.Run (0.5f);
		int secondVolley = Object.FindObjectsOfType (typeof(CounterMeasure)).Length;
		EngineHost.Run (0.5f);
		CounterMeasure[] flares = (CounterMeasure[])Object.FindObjectsOfType (typeof(CounterMeasure));

		// Each half second adds a volley of three, one per flare point, giving 3, 6 and 9, and the
		// dispenser reports 19 left.
		Assert.Equal ((3, 6, 9), (firstVolley, secondVolley, flares.Length));
		Assert.Equal (19, dispenser.numberOfFlares);
		// The push direction cycles forward, right, back, left across volleys rather than per
		// volley, so the ninth flare is forward again.
		Assert.Equal (new[] { v + forward, v + right, v - forward, v - right, v + forward, v + right, v - forward, v - right, v + forward },
			flares.Select (f => f.rigidbody.velocity));
		// Only the first two volleys have had time to be checked for a playing flare sound.
		Assert.All (flares.Take (6), f => Assert.True (f.flareSound.isPlaying));
	}

	[Fact]
	public void MissileLocksOntoTheTargetNotItsLauncherAndDamagesIt ()
	{
		// The launcher is itself tagged acquirable and sits where the missile starts, so the
		// missile must pass it over and reach the tank 100 up and 600 ahead.
		GameObject launcher = Target ("Launcher", new Vector3 (0, 0, 0));
		GameObject target = Target ("Tank", new Vector3 (0, 100, 600));
		Launch (launcher);

		EngineHost.Run (2);

		Assert.Null (GameObject.Find ("Missile(Clone)"));
		Assert.True ((GameObject.Find ("Explosion(Clone)").transform.position - target.transform.position).magnitude < 50);
		Assert.NotNull (GameObject.Find ("Tank/Smoke(Clone)"));
		Assert.Null (GameObject.Find ("Launcher/Smoke(Clone)"));
	}

	[Fact]
	public void MissileExplodesOnTerrainOrWhenItOvershoots ()
	{
		GameObject launcher = new GameObject ("Launcher");
		DamageMissile first = Launch (launcher), second = Launch (launcher);
		EngineHost.Frame ();
		// A collider named "Tree" does nothing, while one named "Terrain" explodes the second
		// missile; the first then explodes on an object tagged Terrain, and each explosion leaves
		// a Destroy component.
		first.OnTriggerEnter (new GameObject ("Tree").AddComponent<Collider> ());
		second.OnTriggerEnter (new GameObject ("Terrain").AddComponent<Collider> ());
		EngineHost.Frame ();
		Assert.Single (Object.FindObjectsOfType (typeof(DamageMissile)));
		first.OnTriggerEnter (new GameObject ("Ground") { tag = "Terrain" }.AddComponent<Collider> ());
		EngineHost.Frame ();
		Assert.Empty (Object.FindObjectsOfType (typeof(DamageMissile)));
		Assert.Equal (2, Object.FindObjectsOfType (typeof(Destroy)).Length);

		// With damageRadius 1 the missile flies past the tank at z 300 and explodes beyond it,
		// leaving no smoke on the tank.
		Launch (launcher).damageRadius = 1;
		Target ("Tank", new Vector3 (0, 0, 300));
		EngineHost.Run (1);
		Assert.Empty (Object.FindObjectsOfType (typeof(DamageMissile)));
		Assert.True (((Destroy[])Object.FindObjectsOfType (typeof(Destroy))).Last ().transform.position.z > 300);
		Assert.Null (GameObject.Find ("Tank/Smoke(Clone)"));
	}

	[Fact]
	public void DamageStepsThroughItsEffectsAtTheDamageLocation ()
	{
		GameObject turret = new GameObject ("Turret");
		turret.transform.position = new Vector3 (5, 2, 0);
		DamageModel model = new GameObject ("Tank").AddComponent<DamageModel> ();
		model.DamageLocation = turret;
		model.effects = new[] { Prefab ("Fire"), Prefab ("Smoke") };
		var effectsShown = () => ((Transform[])Object.FindObjectsOfType (typeof(Transform))).Where (t => t.parent == turret.transform)
			.Select (t => t.name + " at " + t.position);

		// Each hit spawns the next effect at the turret, so three hits on two effects leave only
		// two.
		for (int hit = 0; hit < 3; hit++)
			model.IncrementDamage (Vector3.up, 0);
		Assert.Equal (new[] { "Fire(Clone) at (5, 2, 0)", "Smoke(Clone) at (5, 2, 0)" }, effectsShown ());
		// With repeatLastEffect a further hit spawns the last effect again, making three; an empty
		// effects list then spawns nothing.
		model.repeatLastEffect = true;
		model.IncrementDamage (Vector3.up, 0);
		Assert.Equal (3, effectsShown ().Count ());

		model.effects = new GameObject[0];
		model.IncrementDamage (Vector3.up, 0);
		Assert.Equal (3, effectsShown ().Count ());
	}

	[Fact]
	public void TimedComponentsDestroyAndDeactivateTheirObjects ()
	{
		new GameObject ("Explosion").AddComponent<Destroy> ();
		new GameObject ("Flare").AddComponent<Destroy_longer> ();
		GameObject flash = new GameObject ("Flash");
		flash.AddComponent<DeactivateMe> ();

		EngineHost.Frame ();
		Assert.True (flash.activeSelf);
		// After about 0.1 seconds the flash is inactive; Destroy removes its object between about
		// 4.9 and 5.1 seconds, Destroy_longer between about 9.9 and 10.1.
		EngineHost.Run (0.1f);
		Assert.False (flash.activeSelf);
		EngineHost.Run (4.8f);
		Assert.NotNull (GameObject.Find ("Explosion"));
		EngineHost.Run (0.2f);
		Assert.Null (GameObject.Find ("Explosion"));
		EngineHost.Run (4.8f);
		Assert.NotNull (GameObject.Find ("Flare"));
		EngineHost.Run (0.2f);
		Assert.Null (GameObject.Find ("Flare"));
	}
}
