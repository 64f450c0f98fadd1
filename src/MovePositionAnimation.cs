/*
 * Declares an AnimationBase type that adds no members of its own.
 */
using UnityEngine;

public class MovePositionAnimation : AnimationBase {

}
