/*
 * Accumulates learning statistics in two hashtables: one per character, keyed by character Id, and
 * one per mini-game, keyed by the game type's name. Each table is uploaded through
 * dataRequestAPIImp. A successful reply (code "1") empties the submitted table; a failure keeps
 * the entries, so they are sent again with the next submit. Start calls ResetStatistics, which
 * creates the tables, so recording must wait until after Start. The timers are Time.time marks
 * taken by the Start methods and read by the End methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Collections;

public class StudentStatisticsManager : MonoBehaviour {
	public DataRequestAPIImp dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;
	private Hashtable characterStatisticsTable;
	private Hashtable abilityStatisticsTable;
	private float abilityStartTime;
	private float abilityTime;
	private float characterStartTime;
	private float characterTime;

	/// <summary>
	/// Scores are filled in before the entries are collected, and nothing is sent when the table is
	/// empty.
	/// </summary>
	public void SubmitCharacterStatistics(){
		AddCharacterScore();
		List<CharacterStatistics> listStatistics = new List<CharacterStatistics>();
		foreach(DictionaryEntry de in characterStatisticsTable){
			listStatistics.Add((CharacterStatistics)de.Value);
		}
		if(listStatistics.Count > 0){
			StartCoroutine(dataRequestAPIImp.saveCharacterStatistics(listStatistics,this.gameObject,"SubmitCharacterStaticsCallBack"));
		}
	}
	public void SubmitCharacterStaticsCallBack(System.Collections.Hashtable ret){
		ServerMessage message = ret["message"]as ServerMessage;
		if(message.Code.Equals("1")){
			characterStatisticsTable.Clear();
		}else{
			return;
		}
	}

	public void ClearAbilityStatistics(){
		abilityStatisticsTable.Clear();
	}
	public void SubmitAbilityStatistics(){
		List<AbilityStatistics> listStatistics = new List<AbilityStatistics>();
		foreach(DictionaryEntry de in abilityStatisticsTable){
			listStatistics.Add((AbilityStatistics)de.Value);
		}
		if(listStatistics.Count > 0){
			StartCoroutine(dataRequestAPIImp.saveAbilityStatistics(listStatistics,this.gameObject,"SubmitAbilityStaticsCallBack"));
		}
	}
	public void SubmitAbilityStaticsCallBack(System.Collections.Hashtable ret){
		ServerMessage message = ret["message"]as ServerMessage;
		if(message.Code.Equals("1")){
			ClearAbilityStatistics();
		}else{
			return;
		}
	}

	/// <summary>
	/// Replaces both tables with new ones and zeroes the start marks and the character timer.
	/// </summary>
	public void ResetStatistics(){
		characterStatisticsTable = new Hashtable();
		abilityStatisticsTable = new Hashtable();
		abilityStartTime = 0f;
		characterStartTime = 0f;
		characterTime = 0f;
	}
	/// <summary>
	/// Selects which CharacterStatistics field AddCharacterStatistics changes; only answerTime uses
	/// the time argument.
	/// </summary>
	public enum CharacterCountType{
		studyCount,answerCount,rightCount,answerTime
	};
	public enum AbilityCountType{
		time,answerCount,rightCount
	};

	public void AddCharacterStatistics(CharacterCountType type,Character character,float time){
		// A Hashtable indexer yields null for an absent key. So the first event for a character
		// creates its entry with a count of 1 (or the given time), and later events add to it: two
		// studyCount calls give StudyCount 2.
		object ob = null;
		switch (type) {
				case CharacterCountType.studyCount:
						ob = characterStatisticsTable [character.Id];
						if (ob == null) {
								CharacterStatistics statistics = new CharacterStatistics ();
								statistics.Id = character.Id;
								statistics.StudyCount = 1;
								characterStatisticsTable.Add (character.Id, statistics);
						} else {
								CharacterStatistics statistics = (CharacterStatistics)ob;
								statistics.StudyCount += 1;
								characterStatisticsTable [character.Id] = statistics;
						}
						break;
				case CharacterCountType.answerCount:
						ob = characterStatisticsTable [character.Id];
						if (ob == null) {
								CharacterStatistics statistics = new CharacterStatistics ();
								statistics.Id = character.Id;
								statistics.AnswerCount = 1;
								characterStatisticsTable.Add (character.Id, statistics);
						} else {
								CharacterStatistics statistics = (CharacterStatistics)ob;
								statistics.AnswerCount += 1;
								characterStatisticsTable [character.Id] = statistics;
						}
						break;
				case CharacterCountType.rightCount:
						ob = characterStatisticsTable [character.Id];
						if (ob == null) {
								CharacterStatistics statistics = new CharacterStatistics ();
								statistics.Id = character.Id;
								statistics.RightCount = 1;
								characterStatisticsTable.Add (character.Id, statistics);
						} else {
								CharacterStatistics statistics = (CharacterStatistics)ob;
								statistics.RightCount += 1;
								characterStatisticsTable [character.Id] = statistics;
						}
						break;
				case CharacterCountType.answerTime:
						ob = characterStatisticsTable [character.Id];
						if (ob == null) {
								CharacterStatistics statistics = new CharacterStatistics ();
								statistics.Id = character.Id;
								statistics.AnswerTime = time;
								characterStatisticsTable.Add (character.Id, statistics);
						} else {
								CharacterStatistics statistics = (CharacterStatistics)ob;
								// Time accumulates: answers of 1.5 s and 2 s leave AnswerTime at
								// 3.5.
								statistics.AnswerTime += time;
								characterStatisticsTable [character.Id] = statistics;
						}
						break;
				default:
						break;

				}

	}
	public void AddCharacterScore(){
		// Scores are written into each entry as it is copied into a new table, which then replaces
		// the old one.
		Hashtable copy = new Hashtable();
		foreach(DictionaryEntry de in characterStatisticsTable){
			string id = (string)de.Key;
			CharacterStatistics statistics = (CharacterStatistics)de.Value;
			Debug.Log(CalculateScore(statistics.AnswerCount,statistics.RightCount));
			statistics.Score = CalculateScore(statistics.AnswerCount,statistics.RightCount);
			copy.Add(id,statistics);
		}
		characterStatisticsTable = copy;
	}
	private int CalculateScore(int answer,int right){
		// The score is the percentage of right answers, rounded up: 2 right out of 3 answers gives
		// 66.67, which is stored as 67.
		int score = Mathf.CeilToInt(float.Parse(right.ToString())/float.Parse(answer.ToString())*100);
		if(score<0){
			score = 0;
		}
		return score;
	}
	public void StartAbilityCountTime(){
		abilityStartTime = Time.time;
	}
	/// <summary>
	/// Returns seconds since StartAbilityCountTime; the start mark stays.
	/// </summary>
	public float EndAbilityTime(){
		abilityTime = Time.time-abilityStartTime;
		return abilityTime;


	}
	public void StartCharacterTime(){
		characterStartTime = Time.time ;
	}
	/// <summary>
	/// Like EndAbilityTime, this reports the seconds since StartCharacterTime and keeps the start
	/// mark, so repeated calls measure from the same start.
	/// </summary>
	public float EndCharacterTime (){
		characterTime =  Time.time-characterStartTime;
		return characterTime;

	}
	/// <summary>
	/// Entries are keyed by the game type's name. A time entry overwrites GameTime rather than
	/// adding to it, while the two counts start at 1 and then increment.
	/// </summary>
	public void AddAbilityStatistics(AbilityCountType type,MiniGameMainContral.Type gameType){
		object ob = null;
		switch (type) {
						case AbilityCountType.time:
								ob = abilityStatisticsTable [gameType.ToString()];
								if (ob == null) {
										AbilityStatistics statistics = new AbilityStatistics ();
										statistics.AbilityType = gameType.ToString();
										// Gives the elapsed seconds since StartAbilityCountTime:
										// started at 10 s and recorded at 25 s, GameTime is 15.
										statistics.GameTime = Time.time-abilityStartTime;
										abilityStatisticsTable.Add (gameType.ToString(), statistics);
								} else {
										AbilityStatistics statistics = (AbilityStatistics)ob;
							statistics.GameTime = Time.time-abilityStartTime;
							abilityStatisticsTable [gameType.ToString()] = statistics;
								}
				// The start mark returns to 0, so a later time entry without a new
				// StartAbilityCountTime records the whole Time.time value.
				abilityStartTime = 0f;
								break;
				
						case AbilityCountType.answerCount:
								ob = abilityStatisticsTable [gameType.ToString()];
								if (ob == null) {
										AbilityStatistics statistics = new AbilityStatistics ();
										statistics.AbilityType = gameType.ToString();
										statistics.AnswerCount =1;
										abilityStatisticsTable.Add (gameType.ToString(), statistics);
								} else {
										AbilityStatistics statistics = (AbilityStatistics)ob;
										statistics.AnswerCount += 1;
										abilityStatisticsTable [gameType.ToString()] = statistics;
								}
								break;
						case AbilityCountType.rightCount:
								ob = abilityStatisticsTable [gameType.ToString()];
								if (ob == null) {
										AbilityStatistics statistics = new AbilityStatistics ();
										statistics.AbilityType = gameType.ToString();
										statistics.RightCount = 1;
										abilityStatisticsTable.Add (gameType.ToString(), statistics);
								} else {
										AbilityStatistics statistics = (AbilityStatistics)ob;
										statistics.RightCount += 1;
										abilityStatisticsTable [gameType.ToString()] = statistics;
								}
								break;
				default:
								break;
				
				}
	}
	public CharacterStatistics GetCharacterStatistics(string id){
		return null;
	}
	public AbilityStatistics GetAbilityStatistics(MiniGameMainContral.Type gameType){
		return null;
	}
	// Use this for initialization
	void Start () {
		// The tables must exist before any Add or Submit call reaches them.
		ResetStatistics();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
