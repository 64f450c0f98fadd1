using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetBundleManager: MonoBehaviour {

    public enum Type
    {
        Anim,
        Card,
        Sound,
        Sound1,
        Sound2,
        Sound3,
        Sound4
    }

    public float process = 0;

    private bool isMultiple = false;
    private float multipleNum = 0;
    private float multipleComplete = 0;
    
    /// <summary>
    /// Holds the latest WWW request and is shared by all three loaders, so process tracks the last
    /// one started.
    /// </summary>
    private WWW bundle;
    private Dictionary<string, AssetBundle> assetBundleDic;

    public void addAssetBundle(string path, AssetBundle ab)
    {
        if (assetBundleDic == null)
        {
            assetBundleDic = new Dictionary<string, AssetBundle>();
        }

        // A second bundle under the same key replaces the old one. The old bundle is unloaded with
        // Unload(true), which also destroys objects loaded from it; a failed load (null) or a
        // bundle already unloaded by removeAssetBundleByKey has nothing to unload.
        if (!assetBundleDic.ContainsKey(path))
        {
            assetBundleDic.Add(path, ab);
        }
        else
        {
            AssetBundle oldAB = getAssetBundle(path);
            if (oldAB != null)
            {
                oldAB.Unload(true);
            }
            assetBundleDic.Remove(path);
            assetBundleDic.Add(path, ab);
        }
    }

    /// <summary>
    /// Returns null both for a missing key and for a key stored with a null bundle, so loaders
    /// download again in either case.
    /// </summary>
    public AssetBundle getAssetBundle(string path)
    {
        if (assetBundleDic == null)
        {
            return null;
        }

        AssetBundle ab;
        if (assetBundleDic.TryGetValue(path, out ab))
        {
            return ab;
        }

        return null;
    }

    /// <summary>
    /// Unload(false) keeps objects already loaded from the bundle, and the dictionary entry stays
    /// in place.
    /// </summary>
    public void removeUnusedAssetBundleByKey(string key)
    {
        AssetBundle ab = getAssetBundle(key);
        if (ab == null)
        {
            return;
        }

        ab.Unload(false);
    }

    public void removeAssetBundleByKey(string key)
    {
		if (key == null) {
			return;
		}
        AssetBundle ab = getAssetBundle(key);
        if (ab == null)
        {
            return;
        }

        // The entry stays in the dictionary after unloading; removeAllDic is what clears it.
        ab.Unload(true);
    }

    private void removeAllDic()
    {
        // Copies the keys to an array first, because removing entries while enumerating Keys would
        // throw.
        string[] keys = new string[assetBundleDic.Keys.Count];
        int i = 0;
        foreach (string key in assetBundleDic.Keys)
        {
            keys[i] = key;
            i++;
        }

        foreach (string key in keys)
        {
            assetBundleDic.Remove(key);
        }
    }


    public AsyncOperation removeAllUnusedAssetBundle()
    {
        //卸载所有资源
        return Resources.UnloadUnusedAssets();
    }

    public AsyncOperation removeAllAssetBundle()
    {
        if (assetBundleDic == null)
        {
            return null;
        }
        // Unloading leaves the dictionary unchanged, so enumerating Keys here does not throw.
        foreach (string key in assetBundleDic.Keys)
        {
            removeAssetBundleByKey(key);
        }
        removeAllDic();
        // Returns the async operation so a caller can yield on it until the unused assets are
        // freed.
        return Resources.UnloadUnusedAssets();
    }



    public IEnumerator loadCharacterAssetBundle(Character character,string path)
    {
        // path is appended directly after "pc" with no separator, so it must begin with its own
        // slash.
        string pathUrl = "file://" + Application.dataPath + "/StreamingAssets/pc" + path;
        // The cache is keyed by the full URL, so the same path loaded by different loaders shares
        // one entry.
        AssetBundle abOld = getAssetBundle(pathUrl);
        if (abOld == null)
        {
            bundle = new WWW(pathUrl);
            yield return bundle;
            // An error is only logged. The result is still cached, and because a null bundle reads
            // as missing, the next call downloads it again.
            if (bundle.error != null)
            {
                Debug.Log(bundle.error);
            }
            abOld = bundle.assetBundle;

            addAssetBundle(pathUrl, abOld);
        }
    }

    public IEnumerator loadPhraseAssetBundle(Phrase phrase, string path)
    {
        string pathUrl = "file://" + Application.dataPath + "/StreamingAssets/pc" + path;
        AssetBundle abOld = getAssetBundle(pathUrl);
        if (abOld == null)
        {
            bundle = new WWW(pathUrl);
            yield return bundle;
            if (bundle.error != null)
            {
                Debug.Log(bundle.error);
            }
            abOld = bundle.assetBundle;

            addAssetBundle(pathUrl, abOld);
        }
    }

    public IEnumerator loadSentenceAssetBundle(Sentence sentence,string path)
    {
        string pathUrl = "file://" + Application.dataPath + "/StreamingAssets/pc" + path;
		AssetBundle abOld = getAssetBundle(pathUrl);
        if (abOld == null)
        {
            bundle = new WWW(pathUrl);
            yield return bundle;
            if (bundle.error != null)
            {
                Debug.Log(bundle.error);
            }
            abOld = bundle.assetBundle;

            addAssetBundle(pathUrl, abOld);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        //进度收集
        if (bundle != null)
        {
            if (!isMultiple)
            {
                process = bundle.progress;
            }
            else
            {
                // With several loads, completed parts plus the current share add up. For example,
                // 2 of 4 done with the current at 0.5 gives 2/4 + 0.5/4 = 0.625.
                process = multipleComplete / multipleNum + bundle.progress / multipleNum;
            }
        }
	}

}
