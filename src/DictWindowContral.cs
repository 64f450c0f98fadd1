/*
 * A popup that opens with a 0.2 s scale-and-fade tween and fills its grid only when the tween
 * ends, because the tween calls Show on this object. The page data must therefore be assigned
 * before that moment. Next and Pre move nowPage within 1..totalPage and ask RemoteDataManager for
 * that page, 15 characters at a time. Close reverses the tween and destroys the window when it
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The dictionary: the characters of the book, 15 to a page, paged through RemoteDataManager.
/// </summary>
public class DictWindowContral : MonoBehaviour
{
    public RemoteDataManager remoteDataManager;
    public GameObject characterPrefab;
    public List<GameObject> buttonList;
    public int nowPage;
    public int totalPage;
    public UIGrid grid;
    public UILabel page;
    public GameObject window;
    public GameObject background;
    private DictCharacterWithPage dictCharacterWithPage;

    void OnEnable()
    {
        window.transform.localScale = Vector3.zero;
        TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.one);
        // Setting the alpha over zero time first makes the background start fully transparent
        // before it fades in.
        TweenAlpha.Begin(background, 0f, 0f);
        TweenAlpha.Begin(background, 0.2f, 1f);
        scale.callWhenFinished = "Show";
        scale.eventReceiver = gameObject;
    }

    public DictCharacterWithPage DictCharacterWithPage
    {
        get { return dictCharacterWithPage; }
        set
        {
            dictCharacterWithPage = value;
            // Next and Pre change these copied counters, not the fields of the page object.
            nowPage = dictCharacterWithPage.Page;
            totalPage = dictCharacterWithPage.Total;
        }
    }

    void Show()
    {
        page.text = nowPage.ToString() + "/" + totalPage.ToString();
        foreach (GameObject obj in buttonList)
        {
            DestroyImmediate(obj);
        }
        buttonList = new List<GameObject>();
        foreach (DictCharacter dictCharacter in dictCharacterWithPage.DictCharacterList)
        {
            GameObject obj = (GameObject)Instantiate(characterPrefab);
            obj.transform.parent = grid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.GetComponentInChildren<UILabel>().text = dictCharacter.Source;
            buttonList.Add(obj);
        }
        grid.Reposition();
    }

    public void Next()
    {
        // On the last page the increment is undone and no request is sent; from page 3 of 3
        // nothing changes.
        nowPage++;
        if (nowPage > totalPage)
        {
            nowPage = totalPage;
        }
        else
        {
            ShowPage();
        }
    }

    public void Pre()
    {
        nowPage--;
        if (nowPage < 1)
        {
            nowPage = 1;
        }
        else
        {
            ShowPage();
        }
    }

    public void ShowPage()
    {
        // The query also names this object and "ShowPage"; a null result leaves the current page
        // on screen.
        DictCharacterWithPage queryResult = remoteDataManager.QueryDictCharacterList("1", nowPage, 15, gameObject, "ShowPage");
        if (queryResult != null)
        {
            DictCharacterWithPage = queryResult;
            Show();
        }
    }

    public void Close()
    {
        TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.zero);
        TweenAlpha.Begin(background, 0.2f, 0f);
        scale.callWhenFinished = "DestroySelf";
        scale.eventReceiver = gameObject;
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
