/*
 * Wraps one page of SystemMessage items with a page number and a total. It has the same shape as
 * ReadWithPage, and List is stored as given, possibly null.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One page of system messages.
/// </summary>
public class SystemMessageWithPage
{
    private List<SystemMessage> list;

    public List<SystemMessage> List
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
