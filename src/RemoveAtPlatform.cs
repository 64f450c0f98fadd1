using UnityEngine;
/// <summary>
/// Marks an object that is not shown on some platforms; PlayAnimQueue skips it when dontShow is set.
/// </summary>
public class RemoveAtPlatform : MonoBehaviour
{
    public bool dontShow;
}
