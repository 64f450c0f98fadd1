/*
 * Wraps one page of Read items with a page number and a total. Values are stored as given, so
 * ReadList may be null.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One page of books.
/// </summary>
public class ReadWithPage
{
    private List<Read> readList;

    public List<Read> ReadList
    {
        get { return readList; }
        set { readList = value; }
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
