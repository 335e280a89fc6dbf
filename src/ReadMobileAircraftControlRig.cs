using UnityEngine;

/// <summary>
/// Reads the mobile aircraft control rig.
/// </summary>
public class ReadMobileAircraftControlRig : MonoBehaviour {
}
