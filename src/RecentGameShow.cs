/*
 * Shows the names of recent games in a label, joined with a separator mark. The list is requested
 * from dataRequestAPIImp once, with GetRecentGameFromRemote as the callback name. It is kept in
 * recentGames, so later enables redraw it without asking again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RecentGameShow : MonoBehaviour {
	public UILabel label;
	public DataRequestAPIImp dataRequestAPIImp;

	public List<AbilityStatistics> recentGames;

	void Start () {
		if(label == null){
			label = this.GetComponent<UILabel>();
		}
	}

	void OnEnable(){
		if(label == null){
			label = this.GetComponent<UILabel>();
		}
		ShowRecentGame();
	}

	void ShowRecentGame(){
		if(recentGames == null){
			StartCoroutine(dataRequestAPIImp.getRecentGames(this.gameObject, "GetRecentGameFromRemote"));
		}else{
			Show();
		}	
	}

	void GetRecentGameFromRemote(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		// Only code "1" stores and shows the list; any other reply leaves the label unchanged.
		if(message.Code.Equals("1")){
			recentGames = ret["info"] as List<AbilityStatistics>;
			Show();
		}else{
		}
	}

	void Show(){
	    
		string str = string.Empty;
		// A null list shows the fallback text, while an empty list gives an empty label.
		if(recentGames!=null){
			foreach(AbilityStatistics one in recentGames){
				if(str.Equals(string.Empty)){
					str += SZUtil.getGameNameByType(one.AbilityType);
				}else{
					str = str + "、" + SZUtil.getGameNameByType(one.AbilityType);
				}
			}
		}else{
			str = "无";
		}

		label.text = str;
	}

	void Update () {
	
	}
}
