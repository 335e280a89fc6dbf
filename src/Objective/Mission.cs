/*
 * Models a mission as a list of objectives, each judged by criteria that run every update. A
 * Criterion wraps a callback that writes named numeric results into a dictionary shared by all
 * criteria of one MissionObjective, and the objective's own callback then turns those results into
 * a state. Mission keeps the latest state of each objective and runs only active ones in
 * UpdateWithState. It reports the first failure or full completion through callbacks registered
 * with its setters. Both of those callbacks must be set before updates begin, as they are invoked
 * without null checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Objective
{
    public class Criterion
    {
        private CriterionDelegate criterionDelegate;

        /// <summary>
        /// The results dictionary is shared across all criteria of one objective, so a key written
        /// by one criterion is visible to the criteria after it and to the objective's callback.
        /// </summary>
        public delegate void CriterionDelegate(PlayerState state, ref Dictionary<string, double> resultsDict,
            List<GameObject> missionStoredObjects);


        public Criterion(CriterionDelegate criterion)
        {
            criterionDelegate = criterion;
        }

        public CriterionDelegate GetCriterion
        {
            get { return criterionDelegate; }
        }
    }

    public class Mission
    {
        public delegate void MissionFailedDelegate(MissionObjective[] missionObjectives);

        public delegate void MissionCompletedDelegate(MissionObjective[] missionObjectives);

        public delegate void MissionIntroDelegate();

        public delegate void PostMissionGameObjectSetupDelegate(GameObject[] gameObjects);

        public string MissionName = String.Empty;

        public string MissionBrief = String.Empty;

        public string[] AvailableAircraft = { String.Empty };

        protected List<MissionObjective> missionObjectives;
        /// <summary>
        /// Keyed by object reference, since MissionObjective does not override equality; passing
        /// the same objective twice adds it twice to the list but gives it one entry here.
        /// </summary>
        protected Dictionary<MissionObjective, MissionObjective.MissionObjectiveState> missionObjectiveStates;
        private bool hasStarted = false;
        protected bool hasFailed;
        protected MissionFailedDelegate missionFailedDelegate;
        protected MissionCompletedDelegate missionCompletedDelegate;
        public PostMissionGameObjectSetupDelegate postMissionSetupDelegate;
        public MissionIntroDelegate missionIntroDelegate;

        public List<GameObject> missionGameObjects;

        public Mission(params MissionObjective[] objectives)
        {
            this.missionObjectives = new List<MissionObjective>();
            this.missionObjectiveStates = new Dictionary<MissionObjective, MissionObjective.MissionObjectiveState>();

            foreach (MissionObjective objective in objectives)
            {
                this.AddMissionObjective(objective);
            }
        }

        /// <summary>
        /// Calls to this method are dropped by the compiler unless the DEBUG symbol is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void PrintStates()
        {
            foreach (MissionObjective o in missionObjectives)
            {
                Console.WriteLine(o.Description + ": " + missionObjectiveStates[o] + ", Active: " +
                                  o.IsActive);
            }
        }

        public string GetStatesString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (MissionObjective o in missionObjectives)
            {
                sb.AppendLine(o.Description + ": " + missionObjectiveStates[o] + ", Active: " +
                              o.IsActive);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Also true when the mission has no objectives. Inactive objectives count too, so one left
        /// NotCompleted blocks completion.
        /// </summary>
        public bool AllObjectivesCompleted()
        {
            bool allCompleted = true;

            foreach (MissionObjective.MissionObjectiveState state in missionObjectiveStates.Values)
            {
                if (state != MissionObjective.MissionObjectiveState.Completed)
                {
                    allCompleted = false;
                    break;
                }
            }
            return allCompleted;
        }

        public bool HasFailed()
        {
            return hasFailed;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an objective not passed to this mission's constructor.
        /// </summary>
        public MissionObjective.MissionObjectiveState GetMissionObjectiveState(MissionObjective objective)
        {
            return missionObjectiveStates[objective];
        }

        public void SetAllObjectivesToInactive()
        {
            foreach (MissionObjective objective in missionObjectives)
                objective.IsActive = false;
        }

        public virtual void UpdateWithState(PlayerState state)
        {
            // Once the mission has failed or completed, updates do nothing, so the completion
            // callback fires only in the update that finishes the last objective. A mission with
            // no objectives returns here every time and never plays its intro.
            if (HasFailed() || AllObjectivesCompleted()) return;

            for (int i = 0; i < missionObjectives.Count; i++)
            {
                MissionObjective objective = missionObjectives[i];

                if (objective.IsActive)
                {
                    MissionObjective.MissionObjectiveState newState = objective
                        .RunCriteria(state, missionGameObjects);
                    // The state is overwritten on each update, so an objective can go back from
                    // Completed to NotCompleted if its callback says so.
                    missionObjectiveStates[objective] = newState;
                    if (newState == MissionObjective.MissionObjectiveState.Failed)
                    {
                        hasFailed = true;
                        missionFailedDelegate(missionObjectives.ToArray());
                        // Later objectives are not evaluated in the failing update and keep their
                        // previous states.
                        break;
                    }
                }
            }
            if (AllObjectivesCompleted())
            {
                missionCompletedDelegate(missionObjectives.ToArray());
            }

            // The intro runs after the first evaluation pass, not before it.
            if (!hasStarted)
            {
                if (missionIntroDelegate != null)
                {
                    missionIntroDelegate();
                }
                hasStarted = true;
            }
        }

        public void SetMissionFailedDelegate(MissionFailedDelegate onMissionFailed)
        {
            missionFailedDelegate = onMissionFailed;
        }

        public void SetMissionCompletedDelegate(MissionCompletedDelegate onMissionCompleted)
        {
            missionCompletedDelegate = onMissionCompleted;
        }

        private void AddMissionObjective(MissionObjective objective)
        {
            missionObjectives.Add(objective);
            missionObjectiveStates[objective] = MissionObjective.MissionObjectiveState.NotCompleted;
        }
    }

    public class MissionObjective
    {
        public bool IsActive;
        /// <summary>
        /// A multicast delegate holding the criteria in the order given to the constructor; it
        /// stays null if none are given.
        /// </summary>
        private Criterion.CriterionDelegate criteriaDelegate;
        private MissionObjectiveDelegate objectiveDelegate;
        public readonly string Description;

        public delegate void MissionObjectiveDelegate(Dictionary<string, double> criteriaResults,
            ref MissionObjectiveState result);

        public MissionObjective(string description, MissionObjectiveDelegate runPredicate,
            params Criterion[] criteria)
        {
            foreach (Criterion criterion in criteria)
                AddCriterion(criterion.GetCriterion);

            objectiveDelegate = runPredicate;
            Description = description;
        }

        private void AddCriterion(Criterion.CriterionDelegate newCriterion)
        {
            criteriaDelegate += newCriterion;
        }

        public MissionObjectiveState RunCriteria(PlayerState state, List<GameObject> missionGameObjects)
        {
            // A fresh dictionary is built on each call, so results never carry over between
            // updates.
            Dictionary<string, double> results = new Dictionary<string, double>();
            // Requires at least one criterion; with none, criteriaDelegate is null.
            foreach (Criterion.CriterionDelegate val in criteriaDelegate.GetInvocationList())
            {
                val(state, ref results, missionGameObjects);
            }
            // Initialised is returned unchanged if the objective callback does not set a state.
            MissionObjectiveState info = MissionObjectiveState.Initialised;
            objectiveDelegate(results, ref info);
            return info;
        }

        public enum MissionObjectiveState
        {
            Failed,
            NotCompleted,
            Completed,
            Initialised
        }
    }
}
