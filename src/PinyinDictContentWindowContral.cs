using UnityEngine;
/// <summary>
/// The pinyin dictionary's page of one pinyin, shown by the study pages it holds.
/// </summary>
public class PinyinDictContentWindowContral : MonoBehaviour
{
    public Pinyin content;
}
