using UnityEngine;

/// <summary>
/// The read scene: loads the book that ReadBookButtonContral downloaded (GLOBAL_NOWREADDOWNLOAD),
/// shows the bundle's main asset and reads it aloud where the bundle carries a TextReadContral.
/// LoadSceneByESC beside it goes back to the book list.
/// </summary>
[RequireComponent(typeof(DownloadService))]
public class ReadContral : MonoBehaviour
{
	public DownloadService downloadService;
	public GameObject bookGameObject;
	public GameObject content;

	private DownloadUrl downloadUrl;

	void Start()
	{
		downloadUrl = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWREADDOWNLOAD) as DownloadUrl;
		StartCoroutine(downloadService.loadRead(downloadUrl, "ShowBook"));
	}

	void ShowBook()
	{
		AssetBundleManager assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		content = (GameObject)Instantiate(assetBundleManager.getAssetBundle(downloadUrl.Url).mainAsset);
		content.transform.parent = bookGameObject.transform;
		content.transform.localPosition = Vector3.zero;
		content.transform.localScale = Vector3.one;
		if (content.GetComponent<TextReadContral>() != null)
		{
			content.GetComponent<TextReadContral>().PlaySound();
		}
	}
}
