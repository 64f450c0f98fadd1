/*
 * On each enable, clears the labels and asks remoteDataManager for the latest product version,
 * passing CheckNewVersion as its own callback name. It shows the result only when a version comes
 * back. ShowNewVersion compares that version with GLOBAL_VERSION part by part, then either fills
 * the update text and button URL or reports that the app is current.
 */
using UnityEngine;

public class NewVersionContral : MonoBehaviour {
	public UILabel newVersoinNum;
	public UILabel newVersionTitle;
	public UILabel newVersionContent;
	public OpenUrl updateButton;
	public RemoteDataManager remoteDataManager;

	void Start () {
	
	}
	
	void OnEnable(){
		CheckNewVersion();
	}

	void CheckNewVersion(){
		newVersoinNum.text = string.Empty;
		newVersionTitle.text = string.Empty;
		newVersionContent.text = string.Empty; 
		
		ProductVersion productVersion = remoteDataManager.QueryLastProductVersion(this.gameObject,"CheckNewVersion");
		if(productVersion!=null){
			ShowNewVersion(productVersion);
		}
	}

	void ShowNewVersion(ProductVersion productVersion){
		string currVersion = GlobalStaticParameter.GLOBAL_VERSION;
		string[] currVersionArray = currVersion.Split(new char[]{'.'});
		string[] remoteVersionArray = productVersion.Version.Split(new char[]{'.'});
		bool isNew = false;
		for(int i=0;i<remoteVersionArray.Length;i++){
			if(i >= currVersionArray.Length){
				isNew = true;
				break;
			}
			Debug.Log(currVersionArray[i]);
			Debug.Log(remoteVersionArray[i]);
			if(currVersionArray[i] == null){
				isNew = true;
				break;
			}
			if(int.Parse(remoteVersionArray[i]) > int.Parse(currVersionArray[i])){
				isNew = true;
				break;
			}
			if(int.Parse(currVersionArray[i]) > int.Parse(remoteVersionArray[i])){
				isNew = false;
				break;
			}
		}
		if(isNew){
			newVersoinNum.text = "发现新版本："+productVersion.Version;
			newVersionTitle.text = "新版本更新内容如下：";
			newVersionContent.text = productVersion.Changed;
			updateButton.Url = productVersion.Url;
		}else{
			newVersionTitle.text = "您的版本已经是最新。";
			// Clearing the URL leaves the update button with nothing to open.
			updateButton.Url = string.Empty;
		}
		// Resets the child scroll bar's value to 0 after the text changes.
		GetComponentInChildren<UIScrollBar>().value = 0f;
	}

	void Update () {
	
	}
}
