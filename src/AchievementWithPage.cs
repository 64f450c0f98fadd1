/*
 * One page of Achievement rows, with the page number and a total count; the list is null until
 * assigned.
 */
using UnityEngine;
using System.Collections.Generic;
public class AchievementWithPage
{
    
    private List<Achievement> list;

    public List<Achievement> List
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
