/*
 * Static helpers shared across the client. encryptDES and decryptDES wrap DES with a key and IV
 * cut or padded to eight characters. objectToForm runs encryptDES over both the name and the value
 * of each property, so the receiver needs the same key and IV to read the form. The remaining
 * helpers convert JSON with Newtonsoft, write numbers in Chinese, format seconds and Unix
 * timestamps, shuffle lists, and shift or measure NGUI depths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;
/// <summary>
/// Shared helpers: DES of the server protocol and of stored columns, JSON, forms, time and depth.
/// </summary>
public class Util
{
    private static DES CreateDES(string key, string iv)
    {
        DES des = DES.Create();
        // PadRight then Substring gives exactly eight characters: "abc" gets five trailing spaces,
        // and a ten-character key loses its last two. Only ASCII text yields the eight bytes DES
        // accepts.
        des.Key = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
        des.IV = Encoding.UTF8.GetBytes(iv.PadRight(8).Substring(0, 8));
        return des;
    }

    //DES加密，返回Base64
    public static string encryptDES(string key, string iv, string text)
    {
        // Null text is treated as empty, which still encrypts to one padded block.
        byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
        using (DES des = CreateDES(key, iv))
        {
            return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }
    }

    //DES解密，失败时返回原文
    public static string decryptDES(string key, string iv, string text)
    {
        try
        {
            // Bad Base64, a bad padding or any other failure lands in the catch and returns the
            // input, so callers cannot tell a failed decrypt from plain text.
            byte[] data = Convert.FromBase64String(text);
            using (DES des = CreateDES(key, iv))
            {
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
        catch (Exception)
        {
            return text;
        }
    }

    public static T JsonToObject<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    public static string ObjectToJson(object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }

    //对象的每个属性加密后加入表单
    public static void objectToForm(WWWForm form, object obj, string key, string iv)
    {
        if (obj == null)
        {
            return;
        }
        // Null-valued properties are skipped. Values go through ToString, so an int 5 is sent as
        // the encrypted text "5".
        foreach (PropertyInfo p in obj.GetType().GetProperties())
        {
            object value = p.GetValue(obj, null);
            if (value != null)
            {
                form.AddField(encryptDES(key, iv, p.Name), encryptDES(key, iv, value.ToString()));
            }
        }
    }

    public static int GetTimeStamp()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    //1:iOS 2:Android 3:PC 4:Mac
    public static string getSystemType()
    {
        // The macOS editor and player both map to 4. Every other platform, the Windows editor
        // included, gets 3.
        switch (Application.platform)
        {
            case RuntimePlatform.Android: return "2";
            case RuntimePlatform.IPhonePlayer: return "1";
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXEditor: return "4";
            default: return "3";
        }
    }

    public static string GetPlatform()
    {
        switch (getSystemType())
        {
            case "2": return "Android";
            case "1": return "iOS";
            case "4": return "Mac";
            default: return "PC";
        }
    }

    //数字转中文，如 12 为 十二
    public static string CmycurD(double num)
    {
        string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        string[] units = { "", "十", "百", "千" };
        int n = (int)num;
        if (n == 0)
        {
            return digits[0];
        }
        string s = n.ToString();
        StringBuilder sb = new StringBuilder();
        bool zero = false;
        // Trace of 105: 一百 is written, the 0 only sets the flag, and 5 adds 零五, giving 一百零五.
        // Trailing zeros only set the flag, so 100 stays 一百.
        for (int i = 0; i < s.Length; i++)
        {
            int d = s[i] - '0';
            int unit = s.Length - 1 - i;
            if (d == 0)
            {
                zero = true;
                continue;
            }
            if (zero && sb.Length > 0)
            {
                sb.Append(digits[0]);
            }
            zero = false;
            // A leading one in the tens place drops its digit: 12 gives 十二, but 112 gives 一百一十二.
            if (!(d == 1 && unit == 1 && sb.Length == 0))
            {
                sb.Append(digits[d]);
            }
            sb.Append(units[unit % 4]);
        }
        return sb.ToString();
    }

    //秒数显示为 时:分:秒
    public static string ChangeSecondShow(int seconds)
    {
        // Hours are not capped at 24: 90061 seconds gives 25:01:01.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    //时间戳(秒)按格式显示
    public static string GetDateDisplay(string timestamp, string format)
    {
        long seconds;
        // Text that is not a whole number of seconds, such as empty or already formatted text, is
        // returned as given.
        if (!long.TryParse(timestamp, out seconds))
        {
            return timestamp;
        }
        return DateTimeOffset.FromUnixTimeSeconds(seconds).ToLocalTime().ToString(format);
    }

    public static string GetTimeDisplay(string timestamp, string format)
    {
        return GetDateDisplay(timestamp, format);
    }

    public static List<T> randomList<T>(List<T> list)
    {
        // Fisher–Yates over a copy, so the caller's list keeps its order. Range excludes its int
        // maximum, hence i + 1, which lets an item stay in place.
        List<T> result = new List<T>(list);
        for (int i = result.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T temp = result[i];
            result[i] = result[j];
            result[j] = temp;
        }
        return result;
    }

    //子物体所有控件与面板的深度加上depth
    public static void AddDepth(GameObject obj, int depth)
    {
        // The true argument includes inactive children, so hidden widgets shift too and keep their
        // order relative to the rest.
        foreach (UIWidget widget in obj.GetComponentsInChildren<UIWidget>(true))
        {
            widget.depth += depth;
        }
        foreach (UIPanel panel in obj.GetComponentsInChildren<UIPanel>(true))
        {
            panel.depth += depth;
        }
    }

    public static int MaxDepth(GameObject obj)
    {
        // Starting at 0 means an empty object gives 0, and all-negative depths such as -5 and -2
        // also give 0.
        int max = 0;
        foreach (UIWidget widget in obj.GetComponentsInChildren<UIWidget>(true))
        {
            max = Mathf.Max(max, widget.depth);
        }
        return max;
    }

    public static int MinDepth(GameObject obj)
    {
        UIWidget[] widgets = obj.GetComponentsInChildren<UIWidget>(true);
        // Starting at int.MaxValue lets the first widget set the minimum. With no widgets, 0 is
        // returned instead.
        int min = widgets.Length == 0 ? 0 : int.MaxValue;
        foreach (UIWidget widget in widgets)
        {
            min = Mathf.Min(min, widget.depth);
        }
        return min;
    }

    public static void LogDebug(object obj)
    {
        Debug.Log(obj);
    }

    public static string getFileNameFromUrl(string url)
    {
        // The query is cut first: a/b/file.unity3d?v=3 gives file.unity3d.
        return Path.GetFileName(url.Split('?')[0]);
    }

    public static string UrlEncode(string str)
    {
        return WWW.EscapeURL(str);
    }
}
