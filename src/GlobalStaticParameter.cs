/*
 * Holds shared names as constants, so every lookup must use the same string: global object names
 * for GlobalParameterDict.getGameObjectValue, data keys for setValue and getValue, cache table
 * names, and scene names for ScenesManager. Only the server address and the version path are
 * static fields that code can reassign at run time; everything else is fixed at compile time.
 */
using UnityEngine;
/// <summary>
/// Keys, table and scene names, product codes and version. The server address and version path are
/// settings: the player and the tests point them at the server they start.
/// </summary>
public class GlobalStaticParameter
{
    //服务器地址与接口路径
    public static string GLOBAL_LOGINSERVERIP = "127.0.0.1:8080";
    public static string GLOBAL_VERSION_PATH = "/api";
    /// <summary>
    /// The key's value equals its name, as with every scene name below.
    /// </summary>
    public const string GLOBAL_APIURL = "GLOBAL_APIURL";
    //本地加密
    public const string GLOBAL_KEY = "YOUR_DES_KEY";
    /// <summary>
    /// Key and IV are compile-time constants, so every build uses the same pair.
    /// </summary>
    public const string GLOBAL_IV = "YOUR_DES_IV";
    //产品
    public const string GLOBAL_PRODUCTCODE = "SZ";
    public const string GLOBAL_PRODUCT_VIPCODE = "VIP";
    public const string GLOBAL_VERSION = "1.0.0";
    /// <summary>
    /// The width and height are 1024 by 768, a 4:3 ratio.
    /// </summary>
    public const int GLOBAL_RESOLUTION_WIDTH = 1024;
    public const int GLOBAL_RESOLUTION_HEIGHT = 768;
    //全局对象
    public const string GLOBAL_GAMEOBJECT_DBMANAGER = "DBManager";
    public const string GLOBAL_GAMEOBJECT_ASSETBUNDLE = "AssetBundleManager";
    public const string GLOBAL_GAMEOBJECT_SCENES = "ScenesManager";
    public const string GLOBAL_GAMEOBJECT_STUDENTINFO = "StudentInfoManager";
    public const string GLOBAL_GAMEOBJECT_DATAREQUESTAPI = "DataRequestAPIImp";
    public const string GLOBAL_GAMEOBJECT_MESSAGE = "MessageCenter";
    public const string GLOBAL_GAMEOBJECT_MISSION = "MissionManager";
    public const string GLOBAL_GAMEOBJECT_STATISTICSMANAGER = "StudentStatisticsManager";
    public const string GLOBAL_GAMEOBJECT_JAVADATA = "JavaData";
    public const string GLOBAL_GAMEOBJECT_TIMECENTER = "TimeCenter";
    //全局数据
    public const string GLOBAL_NOWDAY = "NowDay";
    public const string GLOBAL_NOWGAMES = "NowGames";
    public const string GLOBAL_NOWPINYINDAY = "NowPinyinDay";
    public const string GLOBAL_NOWREADID = "NowReadId";
    public const string GLOBAL_NOWREADPAGE = "NowReadPage";
    public const string GLOBAL_NOWREADDOWNLOAD = "NowReadDownload";
    //本地缓存表
    public const string TABLE_DAY = "Day";
    public const string TABLE_BOOK_CHARACTER = "DictCharacter";
    public const string TABLE_READ = "Read";
    public const string TABLE_VERSION = "ProductVersion";
    public const string TABLE_PRODUCT_INFO = "ProductInfo";
    public const string TABLE_PRODUCT_SHOW = "ProductShow";
    public const string TABLE_POEM_SREAD = "Poem";
    public const string TABLE_SYSTEM_MESSAGE = "SystemMessage";
    public const string TABLE_ACHIEVEMENT = "Achievement";
    public const string TABLE_PINYIN = "Pinyin";
    public const string TABLE_PINYIN_DAY = "PinyinDay";
    //场景
    public const string SCENE_MAIN = "SCENE_MAIN";
    public const string SCENE_STUDY_CARD = "SCENE_STUDY_CARD";
    public const string SCENE_ASSOCIATE_CARD = "SCENE_ASSOCIATE_CARD";
    public const string SCENE_STRUCTURE_CARD = "SCENE_STRUCTURE_CARD";
    public const string SCENE_SITUATION_CARD = "SCENE_SITUATION_CARD";
    public const string SCENE_GAME = "SCENE_GAME";
    public const string SCENE_INTELLECT_GAME = "SCENE_INTELLECT_GAME";
    public const string SCENE_CHARACTERVOICE_GAME = "SCENE_CHARACTERVOICE_GAME";
    public const string SCENE_PHRASEVOICE_GAME = "SCENE_PHRASEVOICE_GAME";
    public const string SCENE_SENTENCECHOICE_GAME = "SCENE_SENTENCECHOICE_GAME";
    public const string SCENE_READ = "SCENE_READ";
    public const string SCENE_PINYIN = "SCENE_PINYIN";
}
