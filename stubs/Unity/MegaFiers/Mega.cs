// Stand-in for the MegaFiers mesh modifier kit: only the two types that src's enums name.
using UnityEngine;

public class MegaBox3 { public Vector3 min, max; }
public class MegaModifiers : MonoBehaviour { }
