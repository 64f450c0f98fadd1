/*
 * Serializable grouping of a type string with its GroupingSprite list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GroupingGroup {

	public string type;

	public List<GroupingSprite> spriteList;
}
