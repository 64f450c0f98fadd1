/*
 * One page of Poem entries together with the page number and total count; the list is null until
 * set.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoemWithPage {

    private List<Poem> list;

    public List<Poem> List
    {
        get { return list; }
        set { list = value; }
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
