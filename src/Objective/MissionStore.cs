/*
 * Lists nine missions, each with the aircraft prefab paths that may fly it, taken from three
 * shared arrays, and filters them by one path.
 */
using System;
using System.Collections.Generic;

namespace Objective
{
    public class MissionStore
    {
        private static readonly string[] allAircraft = { "Aircraft/HOKUM", "Aircraft/AH-64", "Aircraft/UH-6" };
        private static readonly string[] attackAircraft = { "Aircraft/HOKUM", "Aircraft/AH-64" };
        private static readonly string[] transportAircraft = { "Aircraft/UH-6" };

        /// <summary>
        /// One mission for each SKU of SKUStore, in the same order.
        /// </summary>
        public static readonly Mission[] Missions =
        {
            NewMission("Free Flight", allAircraft),
            NewMission("Take Off And Land", allAircraft),
            NewMission("Delivery Practice", transportAircraft),
            NewMission("Target Practice", attackAircraft),
            NewMission("Defence Practice", attackAircraft),
            NewMission("Delivery", transportAircraft),
            NewMission("Kill Em All", attackAircraft),
            NewMission("Escort", attackAircraft),
            NewMission("Night Refuel", transportAircraft)
        };

        /// <summary>
        /// The array is stored, not copied, so missions built from the same list share one array.
        /// </summary>
        private static Mission NewMission(string name, string[] aircraft)
        {
            return new Mission { MissionName = name, AvailableAircraft = aircraft };
        }

        public static List<string> GetAllMissionsForAircraft(string prefabPath)
        {
            List<string> names = new List<string>();
            foreach (Mission mission in Missions)
            {
                // Exact match on the path: "Aircraft/UH-6" gives Free Flight, Take Off And Land,
                // Delivery Practice, Delivery and Night Refuel in that order; an unknown path
                // gives an empty list.
                if (Array.IndexOf(mission.AvailableAircraft, prefabPath) >= 0)
                    names.Add(mission.MissionName);
            }
            return names;
        }
    }
}
