/*
 * Static helpers that turn content records into local cache paths, platform URLs and download
 * lists. The same three-way choice on Util.getSystemType runs throughout. "2" selects the Android
 * fields and temporaryCachePath, "1" the iOS fields and temporaryCachePath, and anything else the
 * PC fields and persistentDataPath. downloadOrLoadAssetBundleNew and checkFileExistsWithUrl build
 * the same cache path for a DownloadService.DownloadType, so a file the check finds is the one the
 * loader opens. The set...DownloadList methods only append to lists the caller owns, never
 * clearing or deduplicating them. Smaller lookups map mini-game type names to ability values and
 * display names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using UnityEngine;

internal static class SZUtil {

	/// <summary>
	/// Parses remote.dayStars, a ';'-separated list of dayId:count pairs, into a Hashtable from day
	/// id string to boxed int count; for example "d1:3;d2:5" yields d1→3 and d2→5. A null remote
	/// gives null rather than an empty table. Every entry needs ':' followed by an integer, or
	/// parts is too short (IndexOutOfRangeException) or int.Parse throws. An empty string or a
	/// trailing ';' produces such an entry. A repeated day id makes Hashtable.Add throw
	/// ArgumentException.
	/// </summary>
	public static Hashtable GetDayStars (DayStarsRemote remote)
	{
		if (remote == null) {
			return null;
		}
		string[] entries = remote.dayStars.Split (new char[] { ';' });
		Hashtable stars = new Hashtable ();
		foreach (string entry in entries) {
			DayStars dayStars = new DayStars ();
			string[] parts = entry.Split (new char[] { ':' });
			dayStars.Sid = remote.sid;
			dayStars.DayId = parts [0];
			dayStars.StarCount = int.Parse (parts [1]);
			stars.Add (dayStars.DayId, dayStars.StarCount);
		}
		return stars;
	}

	/// <summary>
	/// Reports whether a recording exists at &lt;root&gt;/&lt;sid&gt;/Clips/&lt;poemId&gt;.wav. The
	/// root is temporaryCachePath for system types "2" and "1" and persistentDataPath otherwise.
	/// This is the folder downloadOrLoadAssetBundleNew uses for poemRecord; sid "s7" and poem "p3"
	/// check s7/Clips/p3.wav under the root.
	/// </summary>
	public static bool hasRecord (string sid, string poemId)
	{
		string path = string.Empty;
		if (Util.getSystemType ().Equals ("2")) {
			path = Path.Combine (Application.temporaryCachePath, sid);
		} else if (Util.getSystemType ().Equals ("1")) {
			path = Path.Combine (Application.temporaryCachePath, sid);
		} else {
			path = Path.Combine (Application.persistentDataPath, sid);
		}
		path = Path.Combine (path, "Clips");
		path = Path.Combine (path, poemId + ".wav");
		if (File.Exists (path)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Maps a mini-game type name to its ability category by case-sensitive comparison with each
	/// MiniGameMainContral.Type member's name. Several types share a category. Any unmatched or
	/// null string falls through to 观察力, so the result cannot tell an unknown type apart from
	/// CharacterJigsaw.
	/// </summary>
	public static AbilityValueObject.AbilityValueType getAbilityValueTypeByType (string type)
	{
		if (type == MiniGameMainContral.Type.CharacterJigsaw.ToString ()) {
			return AbilityValueObject.AbilityValueType.观察力;
		}
		if (type == MiniGameMainContral.Type.ColorGraphics.ToString ()) {
			return AbilityValueObject.AbilityValueType.观察力;
		}
		if (type == MiniGameMainContral.Type.Connection.ToString ()) {
			return AbilityValueObject.AbilityValueType.对应能力;
		}
		if (type == MiniGameMainContral.Type.DailySort.ToString ()) {
			return AbilityValueObject.AbilityValueType.理解能力;
		}
		if (type == MiniGameMainContral.Type.DescriptionCorrespondence.ToString ()) {
			return AbilityValueObject.AbilityValueType.分析能力;
		}
		if (type == MiniGameMainContral.Type.FindDifferent.ToString ()) {
			return AbilityValueObject.AbilityValueType.观察力;
		}
		if (type == MiniGameMainContral.Type.FindSame.ToString ()) {
			return AbilityValueObject.AbilityValueType.观察力;
		}
		if (type == MiniGameMainContral.Type.Grouping.ToString ()) {
			return AbilityValueObject.AbilityValueType.辨别能力;
		}
		if (type == MiniGameMainContral.Type.InterestingLiteracy.ToString ()) {
			return AbilityValueObject.AbilityValueType.识字能力;
		}
		if (type == MiniGameMainContral.Type.LookingShadow.ToString ()) {
			return AbilityValueObject.AbilityValueType.辨别能力;
		}
		if (type == MiniGameMainContral.Type.Memoryflop.ToString ()) {
			return AbilityValueObject.AbilityValueType.记忆力;
		}
		if (type == MiniGameMainContral.Type.MemorySort.ToString ()) {
			return AbilityValueObject.AbilityValueType.记忆力;
		}
		return AbilityValueObject.AbilityValueType.观察力;
	}

	/// <summary>
	/// Returns the display name for a mini-game type name, or string.Empty when none matches.
	/// Unlike getAbilityValueTypeByType it calls type.Equals, so a null type throws
	/// NullReferenceException instead of falling through. A new Type member needs an entry here and
	/// in getAbilityValueTypeByType.
	/// </summary>
	public static string getGameNameByType (string type)
	{
		if (type.Equals (MiniGameMainContral.Type.CharacterJigsaw.ToString ())) {
			return "汉字拼图";
		}
		if (type.Equals (MiniGameMainContral.Type.ColorGraphics.ToString ())) {
			return "按色绘图";
		}
		if (type.Equals (MiniGameMainContral.Type.Connection.ToString ())) {
			return "连一连";
		}
		if (type.Equals (MiniGameMainContral.Type.DailySort.ToString ())) {
			return "日常顺序";
		}
		if (type.Equals (MiniGameMainContral.Type.DescriptionCorrespondence.ToString ())) {
			return "描述对应";
		}
		if (type.Equals (MiniGameMainContral.Type.FindDifferent.ToString ())) {
			return "找不同";
		}
		if (type.Equals (MiniGameMainContral.Type.FindSame.ToString ())) {
			return "找相同";
		}
		if (type.Equals (MiniGameMainContral.Type.Grouping.ToString ())) {
			return "分组";
		}
		if (type.Equals (MiniGameMainContral.Type.InterestingLiteracy.ToString ())) {
			return "趣味识字";
		}
		if (type.Equals (MiniGameMainContral.Type.LookingShadow.ToString ())) {
			return "找影子";
		}
		if (type.Equals (MiniGameMainContral.Type.Memoryflop.ToString ())) {
			return "记忆力翻牌";
		}
		if (type.Equals (MiniGameMainContral.Type.MemorySort.ToString ())) {
			return "记忆力排序";
		}
		return string.Empty;
	}

	/// <summary>
	/// Reuses the object's AudioSource or adds one, then plays the clip at path under Resources.
	/// Stop before Play restarts a sound that is already playing, at the given volume. A
	/// missing resource leaves the clip null.
	/// </summary>
	public static AudioSource playSoundByResourcePath (GameObject go, string path, float volume)
	{
		AudioSource audioSource = go.GetComponent<AudioSource> ();
		if (audioSource == null) {
			audioSource = go.AddComponent<AudioSource> ();
		}
		audioSource.playOnAwake = false;
		AudioClip clip = (AudioClip)Resources.Load (path);
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Stop ();
		audioSource.Play ();
		return audioSource;
	}

	/// <summary>
	/// Returns a WWW that reads the cached file when isDownload is true, or requests rawUrl from
	/// the network when it is false. url serves only to derive the cache file name. The cache path
	/// is built exactly as in checkFileExistsWithUrl, so the two must change together.
	/// </summary>
	public static WWW downloadOrLoadAssetBundleNew (string url, string rawUrl, int version, DownloadService.DownloadType type, bool isDownload)
	{
		string fileNameFromUrl = Util.getFileNameFromUrl (url);
		string directory = string.Empty;
		// The root folder is temporaryCachePath/AssetBundle for system types "2" and "1", and
		// persistentDataPath/AssetBundle otherwise.
		if (Util.getSystemType ().Equals ("2")) {
			directory = Path.Combine (Application.temporaryCachePath, "AssetBundle");
		} else if (Util.getSystemType ().Equals ("1")) {
			directory = Path.Combine (Application.temporaryCachePath, "AssetBundle");
		} else {
			directory = Path.Combine (Application.persistentDataPath, "AssetBundle");
		}
		// Each content type gets its own numbered subfolder. poemRecord instead replaces the whole
		// path with <root>/<student sid>/Clips, the folder hasRecord checks. Any type not listed
		// keeps the bare AssetBundle folder.
		if (type == DownloadService.DownloadType.character) {
			directory = Path.Combine (directory, "0001");
		} else if (type == DownloadService.DownloadType.characterEx) {
			directory = Path.Combine (directory, "0002");
		} else if (type == DownloadService.DownloadType.characterWrite) {
			directory = Path.Combine (directory, "0003");
		} else if (type == DownloadService.DownloadType.phrase) {
			directory = Path.Combine (directory, "0004");
		} else if (type == DownloadService.DownloadType.sentence) {
			directory = Path.Combine (directory, "0005");
		} else if (type == DownloadService.DownloadType.game) {
			directory = Path.Combine (directory, "0006");
		} else if (type == DownloadService.DownloadType.read) {
			directory = Path.Combine (directory, "0007");
		} else if (type == DownloadService.DownloadType.texture) {
			directory = Path.Combine (directory, "0008");
		} else if (type == DownloadService.DownloadType.poem) {
			directory = Path.Combine (directory, "0009");
		} else if (type == DownloadService.DownloadType.pinyin) {
			directory = Path.Combine (directory, "0010");
		} else if (type == DownloadService.DownloadType.pinyinDay) {
			directory = Path.Combine (directory, "0011");
		} else if (type == DownloadService.DownloadType.poemRecord) {
			// Reads the current student's sid from the StudentInfoManager on the object
			// GlobalParameterDict holds under GLOBAL_GAMEOBJECT_STUDENTINFO.
			StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
			if (Util.getSystemType ().Equals ("2")) {
				directory = Path.Combine (Application.temporaryCachePath, studentInfoManager.Student.Sid);
			} else if (Util.getSystemType ().Equals ("1")) {
				directory = Path.Combine (Application.temporaryCachePath, studentInfoManager.Student.Sid);
			} else {
				directory = Path.Combine (Application.persistentDataPath, studentInfoManager.Student.Sid);
			}
			directory = Path.Combine (directory, "Clips");
		} else if (type == DownloadService.DownloadType.situation) {
			directory = Path.Combine (directory, "0013");
		} else if (type == DownloadService.DownloadType.productShow) {
			directory = Path.Combine (directory, "0014");
		}
		if (type == DownloadService.DownloadType.texture) {
			fileNameFromUrl = Util.UrlEncode (fileNameFromUrl);
		}
		// Cached bundles are stored without their extension: a url ending in "char01.assetbundle"
		// maps to <folder>/char01. Only the last '.' is cut, so "a.b.c" becomes "a.b". A name
		// without any '.' makes Substring throw ArgumentOutOfRangeException. This holds even for
		// poemRecord, whose full name (such as "p3.wav") replaces the result afterwards.
		string filePath = Path.Combine (directory, fileNameFromUrl.Substring (0, fileNameFromUrl.LastIndexOf (".")));
		if (type == DownloadService.DownloadType.poemRecord) {
			filePath = Path.Combine (directory, fileNameFromUrl);
		}
		// Only the branch for other system types escapes the path. On "2" and "1" the path goes
		// into the file URL as it is.
		if (isDownload) {
			string fileUrl = string.Empty;
			if (Util.getSystemType ().Equals ("2")) {
				fileUrl = "file:///" + filePath;
			} else if (Util.getSystemType ().Equals ("1")) {
				fileUrl = "file://" + filePath;
			} else {
				fileUrl = "file://" + WWW.EscapeURL (filePath);
			}
			return new WWW (fileUrl);
		}
		// For one fixed login server setting, the raw URL is requested as is, skipping the
		// Signature escaping below.
		if (GlobalStaticParameter.GLOBAL_LOGINSERVERIP == "192.168.1.6") {
			return new WWW (rawUrl);
		}
		// Only the directory after "Signature=" is escaped; the separator before it is kept. Example:
		// "a?x=1&Signature=b+c" becomes "a?x=1&Signature=b%2Bc".
		if (rawUrl.Contains ("Signature=")) {
			string[] parts = Regex.Split (rawUrl, "Signature=");
			rawUrl = parts [0] + "Signature=" + WWW.EscapeURL (parts [1]);
			return new WWW (rawUrl);
		}
		return new WWW (rawUrl);
	}

	/// <summary>
	/// Reports whether the cached file for a remote url is already on disk, using the same folder
	/// and naming rules as downloadOrLoadAssetBundleNew. Unlike that method it receives url
	/// DES-encrypted. It decrypts it with GLOBAL_KEY and GLOBAL_IV and then unescapes it before
	/// taking the file name.
	/// </summary>
	public static bool checkFileExistsWithUrl (string url, DownloadService.DownloadType type)
	{
		string directory = string.Empty;
		if (Util.getSystemType ().Equals ("2")) {
			directory = Path.Combine (Application.temporaryCachePath, "AssetBundle");
		} else if (Util.getSystemType ().Equals ("1")) {
			directory = Path.Combine (Application.temporaryCachePath, "AssetBundle");
		} else {
			directory = Path.Combine (Application.persistentDataPath, "AssetBundle");
		}
		if (type == DownloadService.DownloadType.character) {
			directory = Path.Combine (directory, "0001");
		} else if (type == DownloadService.DownloadType.characterEx) {
			directory = Path.Combine (directory, "0002");
		} else if (type == DownloadService.DownloadType.characterWrite) {
			directory = Path.Combine (directory, "0003");
		} else if (type == DownloadService.DownloadType.phrase) {
			directory = Path.Combine (directory, "0004");
		} else if (type == DownloadService.DownloadType.sentence) {
			directory = Path.Combine (directory, "0005");
		} else if (type == DownloadService.DownloadType.game) {
			directory = Path.Combine (directory, "0006");
		} else if (type == DownloadService.DownloadType.read) {
			directory = Path.Combine (directory, "0007");
		} else if (type == DownloadService.DownloadType.texture) {
			directory = Path.Combine (directory, "0008");
		} else if (type == DownloadService.DownloadType.poem) {
			directory = Path.Combine (directory, "0009");
		} else if (type == DownloadService.DownloadType.pinyin) {
			directory = Path.Combine (directory, "0010");
		} else if (type == DownloadService.DownloadType.pinyinDay) {
			directory = Path.Combine (directory, "0011");
		} else if (type == DownloadService.DownloadType.poemRecord) {
			StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
			if (Util.getSystemType ().Equals ("2")) {
				directory = Path.Combine (Application.temporaryCachePath, studentInfoManager.Student.Sid);
			} else if (Util.getSystemType ().Equals ("1")) {
				directory = Path.Combine (Application.temporaryCachePath, studentInfoManager.Student.Sid);
			} else {
				directory = Path.Combine (Application.persistentDataPath, studentInfoManager.Student.Sid);
			}
			directory = Path.Combine (directory, "Clips");
		} else if (type == DownloadService.DownloadType.situation) {
			directory = Path.Combine (directory, "0013");
		} else if (type == DownloadService.DownloadType.productShow) {
			directory = Path.Combine (directory, "0014");
		}
		url = Util.decryptDES (GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, url);
		url = WWW.UnEscapeURL (url);
		// Texture files are saved under their URL-encoded name, as downloadOrLoadAssetBundleNew does.
		string fileName = type == DownloadService.DownloadType.texture ? Util.UrlEncode (Util.getFileNameFromUrl (url)) : Util.getFileNameFromUrl (url);
		// As in the loader, the extension is dropped except for poemRecord, whose path keeps the
		// full file name. A name with no '.' throws here as well.
		string filePath = Path.Combine (directory, fileName.Substring (0, fileName.LastIndexOf (".")));
		if (type == DownloadService.DownloadType.poemRecord) {
			filePath = Path.Combine (directory, Util.getFileNameFromUrl (url));
		}
		if (!File.Exists (filePath)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each platform URL getter returns one of three fields of its record, chosen by
	/// Util.getSystemType. "2" gives the Android field, "1" the iOS field and anything else the PC
	/// field. A null record throws NullReferenceException.
	/// </summary>
	public static string getCharacterGifsUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleIOSUrl;
		}
		return character.AssetBundlePcUrl;
	}

	public static string getPinyinUrl (Pinyin obj)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return obj.AndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return obj.IosUrl;
		}
		return obj.PcUrl;
	}

	public static string getProductShowUrl (ProductShow obj)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return obj.AssetBundleAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return obj.AssetBundleIOSUrl;
		}
		return obj.AssetBundlePcUrl;
	}

	public static string getPinyinDayUrl (PinyinDay obj)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return obj.AndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return obj.IosUrl;
		}
		return obj.PcUrl;
	}

	/// <summary>
	/// Same platform choice as getCharacterGifsUrl, but over the RawUrl fields, whose PC member is
	/// spelled AssetBundlePCRawUrl.
	/// </summary>
	public static string getCharacterGifsRawUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleIOSRawUrl;
		}
		return character.AssetBundlePCRawUrl;
	}

	public static string getCharacterWriteUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleWriteAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleWriteIOSUrl;
		}
		return character.AssetBundleWritePcUrl;
	}

	public static string getCharacterWriteRawUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleWriteAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleWriteIOSRawUrl;
		}
		return character.AssetBundleWritePCRawUrl;
	}

	public static string getCharacterVoiceUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleExAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleExIOSUrl;
		}
		return character.AssetBundleExPcUrl;
	}

	public static string getCharacterSituationUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleSiAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleSiIOSUrl;
		}
		return character.AssetBundleSiPcUrl;
	}

	public static string getCharacterVoiceRawUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleExAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleExIOSRawUrl;
		}
		return character.AssetBundleExPCRawUrl;
	}

	/// <summary>
	/// setDayAllDownloadList calls this to skip situation characters that have no raw URL for the
	/// current platform.
	/// </summary>
	public static string getCharacterSituationRawUrl (Character character)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return character.AssetBundleSiAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return character.AssetBundleSiIOSRawUrl;
		}
		return character.AssetBundleSiPCRawUrl;
	}

	public static string getPhraseVoiceUrl (Phrase phrase)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return phrase.AssetBundleAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return phrase.AssetBundleIOSUrl;
		}
		return phrase.AssetBundlePcUrl;
	}

	public static string getPhraseVoiceRawUrl (Phrase phrase)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return phrase.AssetBundleAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return phrase.AssetBundleIOSRawUrl;
		}
		return phrase.AssetBundlePCRawUrl;
	}

	public static string getSentenceVoiceUrl (Sentence sentence)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return sentence.AssetBundleAndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return sentence.AssetBundleIOSUrl;
		}
		return sentence.AssetBundlePcUrl;
	}

	public static string getSentenceVoiceRawUrl (Sentence sentence)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return sentence.AssetBundleAndroidRawUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return sentence.AssetBundleIOSRawUrl;
		}
		return sentence.AssetBundlePCRawUrl;
	}

	public static string getIntellectGameUrl (MiniGame game)
	{
		if (Util.getSystemType ().Equals ("2")) {
			return game.AndroidUrl;
		}
		if (Util.getSystemType ().Equals ("1")) {
			return game.IosUrl;
		}
		return game.PcUrl;
	}

	/// <summary>
	/// Each download list builder appends to the lists the caller owns. Calling one twice, or two
	/// for the same day, adds each item again. The study-type builders do nothing unless studyType
	/// is character. This one adds each of today's characters, every phrase in its Phrases, and its
	/// Sentence.
	/// </summary>
	public static void setCardStudyDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
			foreach (Phrase phrase in character.Phrases) {
				pvoiceList.Add (phrase);
			}
			svoiceList.Add (character.Sentence);
		}
	}

	/// <summary>
	/// Same as setCardStudyDownloadList, plus each character in cgifList.
	/// </summary>
	public static void setAssociateCardStudyDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Character> cgifList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
			cgifList.Add (character);
			foreach (Phrase phrase in character.Phrases) {
				pvoiceList.Add (phrase);
			}
			svoiceList.Add (character.Sentence);
		}
	}

	/// <summary>
	/// Same as setCardStudyDownloadList, plus each character in cwriteList.
	/// </summary>
	public static void setStructureCardStudyDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Character> cwriteList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
			cwriteList.Add (character);
			foreach (Phrase phrase in character.Phrases) {
				pvoiceList.Add (phrase);
			}
			svoiceList.Add (character.Sentence);
		}
	}

	/// <summary>
	/// Adds today's characters and then the situation characters to cvoiceList, and the situation
	/// characters alone to sivoiceList. A character in both tasks appears twice in cvoiceList. The
	/// loop variable named phrase holds a Character.
	/// </summary>
	public static void setStructureSituationStudyDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Character> sivoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
		}
		foreach (Character phrase in dayContent.SituationTask) {
			cvoiceList.Add (phrase);
			sivoiceList.Add (phrase);
		}
	}

	/// <summary>
	/// Only cvoiceList is filled; cwriteList, pvoiceList and svoiceList are accepted but left
	/// unchanged.
	/// </summary>
	public static void setCharacterVoiceGameDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Character> cwriteList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
		}
	}

	/// <summary>
	/// Adds each character's single Phrase, not its Phrases list; svoiceList is left unchanged.
	/// </summary>
	public static void setPhraseVoiceGameDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
			pvoiceList.Add (character.Phrase);
		}
	}

	/// <summary>
	/// Only sentences are added; cvoiceList and pvoiceList are left unchanged.
	/// </summary>
	public static void setSentenceChoiceGameDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			svoiceList.Add (character.Sentence);
		}
	}

	/// <summary>
	/// Adds one entry to each of the three lists per character: the character itself, its single
	/// Phrase and its Sentence.
	/// </summary>
	public static void setGameDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Phrase> pvoiceList, List<Sentence> svoiceList, DayContentObjectContral.StudyType studyType)
	{
		if (studyType != DayContentObjectContral.StudyType.character) {
			return;
		}
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
			pvoiceList.Add (character.Phrase);
			svoiceList.Add (character.Sentence);
		}
	}

	/// <summary>
	/// Has no studyType parameter, so it runs for every study type, and it fills only cvoiceList.
	/// </summary>
	public static void setIntellectGameDownloadList (DayContent dayContent, List<Character> cvoiceList, List<Phrase> pvoiceList, List<Sentence> svoiceList)
	{
		foreach (Character character in dayContent.TodayTask) {
			cvoiceList.Add (character);
		}
	}

	/// <summary>
	/// Adds one character to every list, plus all its phrases. siList gets the character without
	/// the situation URL check that setDayAllDownloadList applies.
	/// </summary>
	public static void setCharacterAllDownloadList (Character character, List<Character> cvoiceList, List<Character> cwriteList, List<Character> cimgList, List<Phrase> pvoiceList, List<Sentence> svoiceList, List<Character> siList)
	{
		cvoiceList.Add (character);
		cwriteList.Add (character);
		cimgList.Add (character);
		svoiceList.Add (character.Sentence);
		siList.Add (character);
		foreach (Phrase phrase in character.Phrases) {
			pvoiceList.Add (phrase);
		}
	}

	/// <summary>
	/// Fills lists for a whole download. Each character goes to the voice, write, image and
	/// sentence lists along with all its phrases. Situation characters are added only when
	/// getCharacterSituationRawUrl gives a non-empty value for the current platform. Games are
	/// copied as given.
	/// </summary>
	public static void setDayAllDownloadList (DownloadObj obj, List<Character> cvoiceList, List<Character> cwriteList, List<Character> cimgList, List<Phrase> pvoiceList, List<Sentence> svoiceList, List<Character> siList, List<MiniGame> gameList)
	{
		Debug.Log (obj.Characters);
		Debug.Log (obj.SiCharacters);
		Debug.Log (obj.Games);
		foreach (Character character in obj.Characters) {
			cvoiceList.Add (character);
			cwriteList.Add (character);
			cimgList.Add (character);
			svoiceList.Add (character.Sentence);
			foreach (Phrase phrase in character.Phrases) {
				pvoiceList.Add (phrase);
			}
		}
		foreach (Character siCharacter in obj.SiCharacters) {
			if (SZUtil.getCharacterSituationRawUrl (siCharacter) != null && SZUtil.getCharacterSituationRawUrl (siCharacter) != string.Empty) {
				siList.Add (siCharacter);
			}
		}
		foreach (MiniGame game in obj.Games) {
			gameList.Add (game);
		}
	}
}
