/*
 * Holds an index and a spell string as a serializable pair, so Unity can store it in inspector
 * fields.
 */
using UnityEngine;

[System.Serializable]
public class SpellMatch{
	public int index;
	public string spell;
}
