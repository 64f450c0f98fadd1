using UnityEngine;
/// <summary>
/// A slot that takes a dragged character; it is right when the dropped item has the slot's name.
/// </summary>
public class DragDropContenerContral : MonoBehaviour
{
    public bool isRight;

    void OnDrop(GameObject go)
    {
        isRight = go.name.Equals(gameObject.name);
    }
}
