// The game's server stand-in: one answer for each action that DataRequestAPIImp sends.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class GameServer
{
    JArray List(string name) { return (JArray)Data[name]; }
    JObject Find(string list, string id) { return List(list).Children<JObject>().FirstOrDefault(o => (string)o["Id"] == id); }
    JObject Student(string sid) { return List("students").Children<JObject>().FirstOrDefault(s => (string)s["Sid"] == sid); }
    static string Get(Dictionary<string, string> form, string name) { string v; return form.TryGetValue(name, out v) ? v : null; }

    /// <summary>A test's own call: gives the student the effective VIP service of the product.</summary>
    public void MakeVip(string sid)
    {
        lock (gate)
            ((JArray)Student(sid)["Services"])
                .Add(new JObject { ["Sid"] = sid, ["ProductId"] = (string)Data["product"], ["ServiceId"] = (string)Data["vipService"], ["IsEffect"] = "1" });
    }

    bool IsVip(JObject student)
    {
        return student["Services"].Any(s => (string)s["IsEffect"] == "1" && (string)s["ServiceId"] == (string)Data["vipService"]);
    }

    // Fills the bundle urls that data.json leaves out: every platform gets the same url.
    void Prepare()
    {
        string bundles = "http://" + Address + "/bundles/";
        foreach (JObject c in List("characters").Children<JObject>())
        {
            string id = (string)c["Id"];
            Urls(c, "AssetBundle", bundles + "gif/c" + id + ".unity3d");
            Urls(c, "AssetBundleEx", bundles + "voice/c" + id + ".unity3d");
            Urls(c, "AssetBundleWrite", bundles + "write/c" + id + ".unity3d");
            Urls(c, "AssetBundleSi", bundles + "situation/c" + id + ".unity3d");
            foreach (JObject phrase in c["Phrases"].Children<JObject>()) Urls(phrase, "AssetBundle", bundles + "phrase/p" + phrase["Id"] + ".unity3d");
            Urls((JObject)c["Phrase"], "AssetBundle", bundles + "phrase/p" + c["Phrase"]["Id"] + ".unity3d");
            Urls((JObject)c["Sentence"], "AssetBundle", bundles + "sentence/s" + c["Sentence"]["Id"] + ".unity3d");
        }
        foreach (JObject g in List("games").Children<JObject>())
            g["PcUrl"] = g["AndroidUrl"] = g["IosUrl"] = g["RawUrl"] = bundles + "game" + g["Type"] + "/g" + g["Id"] + ".unity3d";
        foreach (JObject p in List("pinyins").Children<JObject>())
            p["PcUrl"] = p["AndroidUrl"] = p["IosUrl"] = bundles + "pinyin/py" + p["Id"] + ".unity3d";
        foreach (JObject d in List("pinyinDays").Children<JObject>())
            d["PcUrl"] = d["AndroidUrl"] = d["IosUrl"] = bundles + "pinyinDay/pd" + d["Id"] + ".unity3d";
        foreach (JObject s in List("productShows").Children<JObject>())
            s["AssetBundlePcUrl"] = s["AssetBundleAndroidUrl"] = s["AssetBundleIOSUrl"] = bundles + "product/ps" + s["Id"] + ".unity3d";
    }

    static void Urls(JObject o, string prefix, string url)
    {
        foreach (string platform in new[] { "Pc", "Android", "IOS" }) o[prefix + platform + "Url"] = url;
        foreach (string platform in new[] { "PC", "Android", "IOS" }) o[prefix + platform + "RawUrl"] = url;
        o[prefix + "Version"] = 1;
    }

    JArray Characters(JToken ids)
    {
        return new JArray(ids.Select(id => Find("characters", (string)id)));
    }

    JObject LoginReturn(JObject student)
    {
        return new JObject
        {
            ["Student"] = new JObject { ["Sid"] = student["Sid"], ["Name"] = student["Name"] },
            ["StudentConfig"] = student["StudentConfig"],
            ["StudyTask"] = student["StudyTask"],
            ["PinyinStudyTask"] = student["PinyinStudyTask"],
            ["CharacterAmount"] = student["CharacterAmount"],
            ["StudentServiceList"] = student["Services"],
            ["TableTimestampList"] = Data["tableTimestamps"]
        };
    }

    // A finished day gives way to the next one at the next login, as a new day would.
    void StartNextDay(JObject student)
    {
        JObject task = (JObject)student["StudyTask"];
        if ((string)task["StudyState"] != "1") return;
        JObject next = List("days").Children<JObject>().FirstOrDefault(d => (int)d["Sort"] == (int)Find("days", (string)task["DayId"])["Sort"] + 1);
        if (next == null) return;
        task["DayId"] = next["Id"];
        task["TodayTask"] = string.Join("|", next["TodayTask"].Select(t => (string)t));
        task["StudyState"] = "0";
    }

    static string MoveCharacter(string list, string cid, bool add)
    {
        List<string> entries = (list ?? "").Split('|').Where(e => e.Length > 0 && e.Split(':')[0] != cid).ToList();
        if (add) entries.Add(cid + ":1");
        return string.Join("|", entries);
    }

    JObject DayStars(JObject student)
    {
        return new JObject { ["sid"] = student["Sid"], ["dayStars"] = string.Join(";", ((JObject)student["DayStars"]).Properties().Select(p => p.Name + ":" + p.Value)) };
    }

    JObject DownloadUrl(string url, int version, string refId, string sourceType)
    {
        return new JObject { ["Url"] = url, ["RawUrl"] = url, ["Version"] = version, ["RefId"] = refId, ["SourceType"] = sourceType };
    }

    object Handle(string action, Dictionary<string, string> form, byte[] file)
    {
        JObject student = Student(Get(form, "sid"));
        switch (action)
        {
            case "test": return Ok(new JObject { ["ConnectDb"] = "1", ["DoneDb"] = "1" });
            case "login":
                if (student == null) return Refuse("学号不存在");
                if ((string)student["Password"] != Get(form, "password")) return Refuse("密码错误");
                StartNextDay(student);
                return Ok(LoginReturn(student));
            case "autoRegister":
                {
                    string sid = "SZ" + (2000 + List("students").Count);
                    string password = new Random().Next(100000, 999999).ToString();
                    JObject first = List("days").Children<JObject>().OrderBy(d => (int)d["Sort"]).First();
                    List("students").Add(new JObject
                    {
                        ["Sid"] = sid, ["Password"] = password, ["Name"] = sid,
                        ["StudyTask"] = new JObject { ["Sid"] = sid, ["DayId"] = first["Id"], ["TodayTask"] = string.Join("|", first["TodayTask"].Select(t => (string)t)), ["StudyState"] = "0" },
                        ["PinyinStudyTask"] = new JObject { ["Sid"] = sid, ["DayId"] = List("pinyinDays")[0]["Id"], ["FinishTime"] = "0" },
                        ["CharacterAmount"] = new JObject { ["Learning"] = "", ["Learned"] = "", ["Reject"] = "" },
                        ["StudentConfig"] = new JObject { ["Sid"] = sid, ["StudyTime"] = "20" },
                        ["Services"] = new JArray(), ["DayStars"] = new JObject(), ["CharacterStatistics"] = new JArray(),
                        ["AbilityStatistics"] = new JArray(), ["CharacterTime"] = 0, ["AbilityTime"] = 0,
                        ["Missions"] = new JObject(), ["Achievements"] = new JArray(), ["History"] = new JArray()
                    });
                    return Ok(new JObject { ["Sid"] = sid, ["Password"] = password, ["Name"] = sid });
                }
        }
        if (student == null && form.ContainsKey("sid")) return Refuse("学号不存在");
        switch (action)
        {
            case "getDayList": return Ok(new JArray(List("days").Select(d => new JObject { ["Id"] = d["Id"], ["Name"] = d["Name"], ["Sort"] = d["Sort"], ["IsCharge"] = d["IsCharge"] })));
            case "getDayContent":
                {
                    JObject day = Find("days", Get(form, "dayId"));
                    if (day == null) return Refuse("没有这一天");
                    return Ok(new JObject { ["DayId"] = day["Id"], ["TodayTask"] = Characters(day["TodayTask"]), ["SituationTask"] = Characters(day["SituationTask"]) });
                }
            case "getDictCharacterList": return Ok(new JArray(List("dictCharacters").Where(c => (string)c["Bid"] == Get(form, "bid"))));
            case "getCharacter": return Find("characters", Get(form, "cid")) is JObject c ? Ok(c) : Refuse("没有这个字");
            case "getReadList": return Ok(List("reads"));
            case "getDownloadResource":
                {
                    string type = Get(form, "sourceType"), id = Get(form, "refId");
                    string template = type == "7" ? "read" : type == "9" ? "poem" : "product";
                    return Ok(DownloadUrl("http://" + Address + "/bundles/" + template + "/r" + type + "-" + id + ".unity3d", 1, id, type));
                }
            case "saveStudent":
                student = Student(Get(form, "Sid"));
                if (student == null) return Refuse("学号不存在");
                if (Get(form, "Name") != null) student["Name"] = Get(form, "Name");
                return Ok(new JObject { ["Sid"] = student["Sid"], ["Name"] = student["Name"] });
            case "saveStudentConfig":
                student = Student(Get(form, "Sid"));
                if (student == null) return Refuse("学号不存在");
                if (Get(form, "StudyTime") != null) student["StudentConfig"]["StudyTime"] = Get(form, "StudyTime");
                return Ok(student["StudentConfig"]);
            case "getVersionList": return Ok(List("versions"));
            case "getOrderList":
                {
                    int page = int.Parse(Get(form, "page")), limit = int.Parse(Get(form, "limit"));
                    List<JToken> orders = List("orders").Where(o => (string)o["Sid"] == (string)student["Sid"]).Reverse().ToList();
                    return Ok(new JObject
                    {
                        ["OrderRecordList"] = new JArray(orders.Skip((page - 1) * limit).Take(limit)),
                        ["Page"] = page,
                        ["Total"] = (orders.Count + limit - 1) / limit
                    });
                }
            case "setOrderShow":
                {
                    JObject order = Find("orders", Get(form, "id"));
                    if (order == null) return Refuse("没有这个订单");
                    if (Get(form, "isShow") == "0") order.Remove();
                    return Ok("");
                }
            case "getDefaultExpressAddress": return student["Address"] != null ? Ok(student["Address"]) : Refuse("没有收货地址");
            case "updateExpressAddress":
                student = Student(Get(form, "Sid"));
                if (student == null) return Refuse("学号不存在");
                student["Address"] = new JObject { ["Sid"] = student["Sid"], ["Contact"] = Get(form, "Contact"), ["Phone"] = Get(form, "Phone"), ["Address"] = Get(form, "Address") };
                return Ok("");
            case "getCacheDownloadList":
            case "getCacheDownloadListByDayId":
                {
                    if (!IsVip(student)) return Refuse("请升级VIP");
                    int from = (int)Find("days", Get(form, "dayId") ?? (string)student["StudyTask"]["DayId"])["Sort"];
                    List<JObject> days = List("days").Children<JObject>().Where(d => (int)d["Sort"] >= from && (int)d["Sort"] < from + int.Parse(Get(form, "num"))).ToList();
                    return Ok(new JObject
                    {
                        ["Characters"] = Characters(new JArray(days.SelectMany(d => d["TodayTask"]))),
                        ["SiCharacters"] = Characters(new JArray(days.SelectMany(d => d["SituationTask"]))),
                        ["Games"] = new JArray(List("games").Where(g => days.Any(d => (string)d["Id"] == (string)g["DayId"])))
                    });
                }
            case "getProductInfoList": return Ok(List("productInfos"));
            case "submitFeedback":
                ((JArray)(student["Feedback"] ?? (student["Feedback"] = new JArray()))).Add(new JObject { ["Content"] = Get(form, "Content"), ["Contact"] = Get(form, "Contact") });
                return Ok("");
            case "getProductShowList": return Ok(List("productShows"));
            case "saveOrder":
                {
                    JObject show = Find("productShows", Get(form, "showId"));
                    if (show == null) return Refuse("没有这个商品");
                    string id = (List("orders").Count + 1001).ToString();
                    List("orders").Add(new JObject
                    {
                        ["Id"] = id, ["Sid"] = student["Sid"], ["Products"] = show["Title"], ["Amount"] = show["Price"],
                        ["MarkPrice"] = show["Price"], ["State"] = "2", ["DispatchState"] = "0",
                        ["Address"] = Get(form, "Address"), ["Contact"] = Get(form, "Contact"), ["Phone"] = Get(form, "Phone"),
                        ["CreateTime"] = Util.GetTimeStamp().ToString()
                    });
                    return Ok(id);
                }
            case "getPoemList": return Ok(List("poems"));
            case "saveCharacterStatistics":
                // Each save is kept as its own dated record, as ability statistics are.
                foreach (JObject s in JArray.Parse(Get(form, "characterStatistics")).Children<JObject>())
                {
                    s["DayId"] = Get(form, "dayId");
                    s["CreateTime"] = Util.GetTimeStamp();
                    ((JArray)student["CharacterStatistics"]).Add(s);
                }
                student["CharacterTime"] = (int)student["CharacterTime"] + 1;
                return Ok(null);
            case "saveAbilityStatistics":
                foreach (JObject s in JArray.Parse(Get(form, "abilityStatistics")).Children<JObject>())
                {
                    s["Sid"] = student["Sid"];
                    s["DayId"] = int.Parse(Get(form, "dayId") ?? "0");
                    s["CreateTime"] = Util.GetTimeStamp();
                    s["GameCount"] = Math.Max(1, (int)(s["GameCount"] ?? 0));
                    ((JArray)student["AbilityStatistics"]).Add(s);
                }
                student["AbilityTime"] = (int)student["AbilityTime"] + 1;
                return Ok(null);
            case "getTableTimestamp": return Ok(Data["tableTimestamps"]);
            case "getSystemMessageList": return Ok(List("messages"));
            case "updateMission":
                {
                    string type = Get(form, "type");
                    JObject missions = (JObject)student["Missions"];
                    // Each id counts once for a mission type, however often it is sent.
                    missions[type] = new JArray(((missions[type] as JArray) ?? new JArray()).Select(i => (string)i).Union(Get(form, "id").Split(',', StringSplitOptions.RemoveEmptyEntries)));
                    JArray earned = new JArray();
                    foreach (JObject a in List("achievements").Children<JObject>())
                        if ((string)a["Mission"] == type && ((JArray)missions[type]).Count >= (int)a["Count"] && !student["Achievements"].Any(t => (string)t == (string)a["Id"]))
                        {
                            ((JArray)student["Achievements"]).Add(a["Id"]);
                            earned.Add(new JObject { ["RefId"] = a["Id"], ["Type"] = type });
                        }
                    return Ok(earned);
                }
            case "getStudentAchievement": return Ok(new JArray(student["Achievements"].Select(a => new JObject { ["Sid"] = student["Sid"], ["Aid"] = a })));
            case "getAchievementList": return Ok(List("achievements"));
            case "getDayGames": return Ok(new JArray(List("games").Where(g => (string)g["DayId"] == Get(form, "dayId"))));
            case "getPinyinDayList": return Ok(List("pinyinDays"));
            case "getPinyinList": return Ok(List("pinyins"));
            case "getPinyinResourceList":
                {
                    JArray urls = new JArray();
                    foreach (string id in Get(form, "ids").Split(','))
                        urls.Add(DownloadUrl((string)Find("pinyins", id)["PcUrl"], 1, id, "10"));
                    urls.Add(DownloadUrl((string)Find("pinyinDays", Get(form, "dayId"))["PcUrl"], 1, Get(form, "dayId"), "11"));
                    return Ok(urls);
                }
            case "updatePinyinStudyTask":
                {
                    JObject task = (JObject)student["PinyinStudyTask"];
                    JObject next = List("pinyinDays").Children<JObject>().FirstOrDefault(d => int.Parse((string)d["Id"]) == int.Parse((string)task["DayId"]) + 1);
                    if (next != null) { task["DayId"] = next["Id"]; task["FinishTime"] = "0"; }
                    else task["FinishTime"] = Util.GetTimeStamp().ToString();
                    return Ok(task);
                }
            case "updateStudyTask":
                {
                    JObject task = (JObject)student["StudyTask"];
                    if ((string)task["DayId"] == Get(form, "dayId") && (string)task["StudyState"] == "0")
                    {
                        JObject amount = (JObject)student["CharacterAmount"];
                        foreach (JToken cid in Find("days", Get(form, "dayId"))["TodayTask"])
                        {
                            amount["Learning"] = MoveCharacter((string)amount["Learning"], (string)cid, false);
                            amount["Learned"] = MoveCharacter((string)amount["Learned"], (string)cid, true);
                        }
                        ((JArray)student["History"]).Add(task.DeepClone());
                        task["StudyState"] = "1";
                        task["TodayTask"] = "";
                    }
                    return Ok(new JObject { ["StudyTask"] = task, ["CharacterAmount"] = student["CharacterAmount"] });
                }
            case "setCharacterState":
                {
                    JObject amount = (JObject)student["CharacterAmount"];
                    string cid = Get(form, "cid"), state = Get(form, "characterState");
                    foreach (string list in new[] { "Learning", "Learned", "Reject" })
                        amount[list] = MoveCharacter((string)amount[list], cid, list == state);
                    return Ok(amount);
                }
            case "getCharacterStatisticsTimestamp": return Ok(new JObject { ["Sid"] = student["Sid"], ["LastUpdateTime"] = student["CharacterTime"] });
            case "getAbilityrStatisticsTimestamp": return Ok(new JObject { ["Sid"] = student["Sid"], ["LastUpdateTime"] = student["AbilityTime"] });
            case "getCharacterStatistics":
                return Ok(new JObject
                {
                    ["Sid"] = student["Sid"],
                    ["Statistics"] = string.Join("|", student["CharacterStatistics"].GroupBy(s => (string)s["Id"]).Select(g =>
                        g.Key + ":" + g.Sum(s => (int)s["StudyCount"]) + "," + g.Sum(s => (int)s["AnswerCount"]) + "," + g.Sum(s => (int)s["RightCount"]) + "," + g.Sum(s => (int)s["Score"])))
                });
            case "getAbilityStatistics":
                return Ok(new JObject
                {
                    ["Sid"] = student["Sid"],
                    ["Statistics"] = string.Join("|", student["AbilityStatistics"].GroupBy(s => (string)s["AbilityType"]).Select(g =>
                        g.Key + ":" + g.Sum(s => (float)s["GameTime"]) + "," + g.Sum(s => (int)s["AnswerCount"]) + "," + g.Sum(s => (int)s["RightCount"]) + "," + g.Sum(s => (int)s["GameCount"])))
                });
            case "getRecentGames":
                return Ok(new JArray(student["AbilityStatistics"].Reverse().Take(int.Parse(Get(form, "limit") ?? "5"))));
            case "savePoemRecord":
                if (file == null) return Refuse("没有录音");
                if (Data["records"][(string)student["Sid"]] == null) Data["records"][(string)student["Sid"]] = new JObject();
                Data["records"][(string)student["Sid"]][Get(form, "poemId")] = Convert.ToBase64String(file);
                student["RecordVersion"] = (int)(student["RecordVersion"] ?? 0) + 1;
                return Ok(null);
            case "getPoemRecord":
                if (Data["records"][(string)student["Sid"]]?[Get(form, "poemId")] == null) return Ok(null);
                return Ok(DownloadUrl("http://" + Address + "/records/" + student["Sid"] + "/" + Get(form, "poemId") + ".wav", (int)student["RecordVersion"], Get(form, "poemId"), "12"));
            case "getAbilityStatisticByDayId":
                return Ok(new JArray(student["AbilityStatistics"].Where(s => (string)s["DayId"] == Get(form, "dayId"))));
            case "addDayStars":
                {
                    JObject stars = (JObject)student["DayStars"];
                    string day = Get(form, "dayId");
                    stars[day] = (int)(stars[day] ?? 0) + int.Parse(Get(form, "starCount"));
                    return Ok(DayStars(student));
                }
            case "getDayStars":
                return ((JObject)student["DayStars"]).Count == 0 ? Refuse("还没有星星") : Ok(DayStars(student));
            case "getStudyTaskHis":
                return Ok(new JArray(student["History"].Reverse().Take(int.Parse(Get(form, "num") ?? "7"))));
            case "getGameAndCharacterStatistics":
                {
                    int num = int.Parse(Get(form, "num") ?? "7");
                    return Ok(new JObject
                    {
                        ["AbilityStatisticsWithDayList"] = new JArray(student["AbilityStatistics"].Reverse().Take(num)),
                        ["CharacterStatisticsWithDayList"] = new JArray(student["CharacterStatistics"].Select(s => { JObject o = (JObject)s.DeepClone(); o["Sid"] = student["Sid"]; return o; })),
                        ["NowTime"] = Util.GetTimeStamp()
                    });
                }
            case "loadWrite": return Ok(null);
        }
        return Refuse("unknown action " + action);
    }
}
