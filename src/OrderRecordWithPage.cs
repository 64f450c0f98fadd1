/*
 * Pairs a list of orders with a page number and a total; nothing here checks that Total matches
 * the list or that Page is in range.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One page of orders.
/// </summary>
public class OrderRecordWithPage
{
    private List<OrderRecord> orderRecordList;

    public List<OrderRecord> OrderRecordList
    {
        get { return orderRecordList; }
        set { orderRecordList = value; }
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
