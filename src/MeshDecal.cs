/*
 * Declares two enums with two values each; no behaviour is defined here.
 */
using UnityEngine;

public enum DecalMode {
    MESH_COLLIDER,
    MESH_FILTER,
}

public enum GlassType {
    SINGLE,
    DIVIDED,
}
