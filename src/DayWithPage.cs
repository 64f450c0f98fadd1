/*
 * One page of Day rows with a page number and total; the list is null until something assigns it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DayWithPage {
    private List<Day> dayList;

    public List<Day> DayList
    {
        get { return dayList; }
        set { dayList = value; }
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
