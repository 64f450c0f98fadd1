/*
 * Holds one order as plain properties with no checks or logic; all values, amounts and times
 * included, are strings.
 */
using UnityEngine;
/// <summary>
/// An order: products, amounts, address, contact, and its pay and dispatch states.
/// </summary>
public class OrderRecord
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string products;

    public string Products
    {
        get { return products; }
        set { products = value; }
    }
    /// <summary>
    /// Amount and MarkPrice are text, so any sum or comparison needs parsing first.
    /// </summary>
    private string amount;

    public string Amount
    {
        get { return amount; }
        set { amount = value; }
    }
    private string markPrice;

    public string MarkPrice
    {
        get { return markPrice; }
        set { markPrice = value; }
    }
    /// <summary>
    /// State and DispatchState are separate codes; nothing here ties one to the other.
    /// </summary>
    private string state;

    public string State
    {
        get { return state; }
        set { state = value; }
    }
    private string dispatchState;

    public string DispatchState
    {
        get { return dispatchState; }
        set { dispatchState = value; }
    }
    private string address;

    public string Address
    {
        get { return address; }
        set { address = value; }
    }
    private string contact;

    public string Contact
    {
        get { return contact; }
        set { contact = value; }
    }
    private string phone;

    public string Phone
    {
        get { return phone; }
        set { phone = value; }
    }
    /// <summary>
    /// CreateTime is a string, not a DateTime, so ordering by it compares text.
    /// </summary>
    private string createTime;

    public string CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
}
