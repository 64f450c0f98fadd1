/*
 * One page of DictCharacter rows with a page number and total count; it only carries data, and the
 * list stays null until set.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictCharacterWithPage {
    private List<DictCharacter> dictCharacterList;

    public List<DictCharacter> DictCharacterList
    {
        get { return dictCharacterList; }
        set { dictCharacterList = value; }
    }
    private int page;

    public int Page
    {
        get { return page; }
        set { page = value; }
    }
    private int total;

    public int Total
    {
        get { return total; }
        set { total = value; }
    }
}
