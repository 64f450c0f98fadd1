using UnityEngine;
/// <summary>
/// The loading indicator of requests and downloads; a download shows its progress in processText.
/// </summary>
public class LoadingObjContral : MonoBehaviour
{
    public enum LoadingType
    {
        Request,
        Download
    }
    public LoadingType loadType;
    public bool isLoading;
    public float processNum;
    public UILabel processText;
    public GameObject loadingObject;

    public bool IsLoading
    {
        get { return isLoading; }
        set
        {
            isLoading = value;
            loadingObject.SetActive(value);
            if (!value)
            {
                processNum = 0;
                processText.text = string.Empty;
            }
        }
    }
}
