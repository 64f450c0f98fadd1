using UnityEngine;
/// <summary>
/// Marks the pinyin dictionary window, inside which the study pages loop and the games never start.
/// </summary>
public class PinyinDictWindowContral : MonoBehaviour
{
}
