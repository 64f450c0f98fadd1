/*
 * Fills an NGUI grid with one item per CharacterStatistics whenever the list property is assigned.
 * The setter clears the old grid children, instantiates the prefab for each entry, hands the entry
 * to that item's CharacterProficiencyItemContral, then repositions the grid. Close destroys the
 * whole window.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Shows the proficiency of every studied character, in the order of the list it is given.
/// </summary>
public class ShowAllProficiencyWindow : MonoBehaviour
{
    public UIGrid grid;
    public GameObject characterProficiencyItemPrefab;
    private List<CharacterStatistics> characterStatisticsList;

    public List<CharacterStatistics> CharacterStatisticsList
    {
        get { return characterStatisticsList; }
        set
        {
            characterStatisticsList = value;
            foreach (Transform child in grid.GetChildList())
            {
                // Removed at once rather than at frame end, so Reposition below lays out only the
                // new items.
                DestroyImmediate(child.gameObject);
            }
            foreach (CharacterStatistics statistics in characterStatisticsList)
            {
                GameObject child = (GameObject)Instantiate(characterProficiencyItemPrefab);
                child.transform.parent = grid.transform;
                // Assigning parent keeps the world transform, so local position and scale are
                // reset to put the item under the grid at unit scale.
                child.transform.localPosition = Vector3.zero;
                child.transform.localScale = Vector3.one;
                child.GetComponent<CharacterProficiencyItemContral>().CharacterStatistics = statistics;
            }
            grid.Reposition();
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
