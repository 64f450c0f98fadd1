/*
 * Pairs a list of products with a page number and a total; nothing here checks that Total matches
 * the list or that Page is in range.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One page of products.
/// </summary>
public class ProductShowWithPage
{
    private List<ProductShow> productShowList;

    public List<ProductShow> ProductShowList
    {
        get { return productShowList; }
        set { productShowList = value; }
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
