using UnityEngine;

/// <summary>
/// Marks the player aircraft's root object.
/// </summary>
public class GAircraft : MonoBehaviour {
}
