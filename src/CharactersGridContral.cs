/*
 * Shows one page of the Characters list in an NGUI grid, rebuilding every child on each page
 * change and then copying button states from the nearest studyContralBase among its parents.
 * Characters must be assigned before ShowPage, and pages count from 1.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The paged grid of a study step's characters. A page after the first starts with a previous-page
/// button and a page with more after it ends with a next-page button; the character buttons show
/// the states kept by the step.
/// </summary>
public class CharactersGridContral : MonoBehaviour
{
    public UIGrid grid;
    public GameObject characterButtonPrefab;
    public GameObject preButtonPrefab;
    public GameObject nextButtonPrefab;
    public int pageSize = 6;
    public int nowPage;
    public List<GameObject> nowGridChildren = new List<GameObject>();
    private List<Character> characters;

    public List<Character> Characters
    {
        get { return characters; }
        set { characters = value; }
    }

    public void ShowPage(int page)
    {
        nowPage = page;
        foreach (GameObject go in nowGridChildren)
        {
            // DestroyImmediate removes the old buttons now, so the Reposition below lays out only
            // the new page and does not count children that Destroy would leave until the frame
            // ends.
            DestroyImmediate(go);
        }
        nowGridChildren = new List<GameObject>();
        if (page > 1)
        {
            UIEventListener.Get(AddChild(preButtonPrefab)).onClick = delegate { Pre(); };
        }
        // With 14 characters and pageSize 6, page 2 covers indexes 6 to 11 and gets both arrows
        // (14 > 12), while page 3 covers 12 and 13 with only the previous arrow.
        for (int i = (page - 1) * pageSize; i < characters.Count && i < page * pageSize; i++)
        {
            AddChild(characterButtonPrefab).GetComponent<StudyCharacterButtonContral>().Character = characters[i];
        }
        if (characters.Count > page * pageSize)
        {
            UIEventListener.Get(AddChild(nextButtonPrefab)).onClick = delegate { Next(); };
        }
        grid.Reposition();
        RefreshButtons();
    }

    GameObject AddChild(GameObject prefab)
    {
        GameObject go = (GameObject)Instantiate(prefab);
        go.transform.parent = grid.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        nowGridChildren.Add(go);
        return go;
    }

    void RefreshButtons()
    {
        studyContralBase step = GetComponentInParent<studyContralBase>();
        foreach (GameObject go in nowGridChildren)
        {
            StudyCharacterButtonContral button = go.GetComponent<StudyCharacterButtonContral>();
            if (button != null && step != null && step.buttonStates != null)
            {
                // IndexOf finds the first match, so a character listed twice takes the state of
                // its first position on both of its buttons.
                int index = characters.IndexOf(button.Character);
                if (index >= 0 && index < step.buttonStates.Count)
                {
                    button.StudyState = step.buttonStates[index];
                }
            }
        }
    }

    public void Next()
    {
        // This is the same test as the next arrow in ShowPage, so Next does nothing on the last
        // page.
        if (characters.Count > nowPage * pageSize)
        {
            ShowPage(nowPage + 1);
        }
    }

    public void Pre()
    {
        if (nowPage > 1)
        {
            ShowPage(nowPage - 1);
        }
    }
}
