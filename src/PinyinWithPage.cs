/*
 * One page of Pinyin records with a page number and total; the list stays null until assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class PinyinWithPage {
    private List<Pinyin> list;

    public List<Pinyin> List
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
