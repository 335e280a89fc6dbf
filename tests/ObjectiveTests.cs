/*
 * Tests the Objective namespace's Mission and MissionObjective with no scene, plus SKUStore. The
 * Objective helper builds objectives whose one criterion logs its description into calls and whose
 * evaluation forces a fixed result state, and the Mission helper counts failure and completion
 * delegate calls into failed and completed. The assembly attribute makes all test classes run one
 * at a time, which the scene tests need because they all drive the static EngineHost.
 */
using System.Collections.Generic;
using Objective;
using UnityEngine;
using Xunit;
using State = Objective.MissionObjective.MissionObjectiveState;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ObjectiveTests
{
	/// <summary>
	/// xUnit builds a new instance per test, so calls, failed and completed start empty or zero in
	/// every test.
	/// </summary>
	readonly List<string> calls = new List<string> ();
	int failed, completed;

	/// <summary>
	/// The evaluation ignores the results dictionary and sets the state to result; the criterion
	/// only records that it ran, and IsActive is set through the initializer.
	/// </summary>
	MissionObjective Objective (string description, State result, bool active = true)
	{
		return new MissionObjective (description, (Dictionary<string, double> results, ref State state) => state = result,
			new Criterion ((PlayerState player, ref Dictionary<string, double> results, List<GameObject> objects) => calls.Add (description))) { IsActive = active };
	}

	Mission Mission (params MissionObjective[] objectives)
	{
		var mission = new Mission (objectives);
		mission.SetMissionFailedDelegate (all => failed++);
		mission.SetMissionCompletedDelegate (all => completed++);
		return mission;
	}

	[Fact]
	public void CriteriaRunInOrderSharingOneResultsDictionary ()
	{
		double seen = 0;
		// The first criterion stores 10 under "altitude", the second doubles it to 20 in the same
		// dictionary, and the evaluation then sees 20; RunCriteria returns the state the
		// evaluation set.
		var objective = new MissionObjective ("Climb", (Dictionary<string, double> results, ref State state) => {
				seen = results["altitude"];
				state = State.Completed;
			},
			new Criterion ((PlayerState player, ref Dictionary<string, double> results, List<GameObject> objects) => results["altitude"] = 10),
			new Criterion ((PlayerState player, ref Dictionary<string, double> results, List<GameObject> objects) => results["altitude"] *= 2));

		Assert.Equal (State.Completed, objective.RunCriteria (new PlayerState (), null));
		Assert.Equal (20, seen);
	}

	[Fact]
	public void OnlyActiveObjectivesAreEvaluated ()
	{
		MissionObjective takeOff = Objective ("Take off", State.Completed), land = Objective ("Land", State.Failed, false);
		Mission mission = Mission (takeOff, land);

		// Land would fail if evaluated, but being inactive its criterion never runs and its state
		// stays NotCompleted, so the mission neither fails nor completes.
		mission.UpdateWithState (new PlayerState ());

		Assert.Equal (new[] { "Take off" }, calls);
		Assert.Equal (State.NotCompleted, mission.GetMissionObjectiveState (land));
		Assert.False (mission.HasFailed ());
		Assert.Equal (0, completed);
	}

	[Fact]
	public void AFailedObjectiveFailsTheMissionAndLaterUpdatesDoNothing ()
	{
		Mission mission = Mission (Objective ("Take off", State.Completed), Objective ("Stay low", State.Failed));

		// The first update runs both criteria and fails the mission; the second runs none, so
		// calls holds two entries and the failure delegate fires once.
		mission.UpdateWithState (new PlayerState ());
		mission.UpdateWithState (new PlayerState ());

		Assert.True (mission.HasFailed ());
		Assert.Equal ((1, 0), (failed, completed));
		Assert.Equal (2, calls.Count);
	}

	[Fact]
	public void CompletingEveryObjectiveCompletesOnceAfterTheIntroPass ()
	{
		int criteriaRunAtIntro = -1;
		MissionObjective land = Objective ("Land", State.Completed);
		Mission mission = Mission (land);
		// The intro delegate records how many criteria had run when it fired; the value 1 shows it
		// runs after the first pass, and the single call shows a completed mission does not
		// re-evaluate.
		mission.missionIntroDelegate = () => criteriaRunAtIntro = calls.Count;

		mission.UpdateWithState (new PlayerState ());
		mission.UpdateWithState (new PlayerState ());

		Assert.Equal (1, completed);
		Assert.Equal (1, criteriaRunAtIntro);
		Assert.Single (calls);
		Assert.Equal (State.Completed, mission.GetMissionObjectiveState (land));
	}

	[Fact]
	public void StatesStringListsEachObjective ()
	{
		Mission mission = Mission (Objective ("Take off", State.Completed), Objective ("Land", State.Initialised, false));

		mission.UpdateWithState (new PlayerState ());

		// Each objective gives one line "description: state, Active: flag"; the inactive one
		// reports NotCompleted though its result is Initialised, and carriage returns are stripped
		// so either newline style matches.
		Assert.Equal ("Take off: Completed, Active: True\nLand: NotCompleted, Active: False\n", mission.GetStatesString ().Replace ("\r", ""));
	}

	[Fact]
	public void StateOfAnObjectiveTheMissionWasNotGivenThrows ()
	{
		// Asking about an objective the mission was never given surfaces as a dictionary
		// KeyNotFoundException.
		Assert.Throws<KeyNotFoundException> (() => Mission ().GetMissionObjectiveState (Objective ("Land", State.Completed)));
	}

	[Fact]
	public void SkusAreNineAndACallersChangeStaysItsOwn ()
	{
		string[] skus = SKUStore.GetSKUS ();
		// Writing into the returned array must not change what the next GetSKUS call returns.
		skus[0] = "changed";

		Assert.Equal (9, skus.Length);
		Assert.Equal ("sku.freeflightmission", SKUStore.GetSKUS ()[0]);
	}
}
