/*
 * Downloads resources of many categories, records them through dbManager, and loads stored asset
 * bundles, textures and audio back into memory while driving a shared loading indicator. Each
 * top-level coroutine builds per-category lists, sets totalDownloadNum, resets downloadedNum and
 * raises isDownloading. It then runs per-category workers one after another with yield return
 * StartCoroutine, clears the flag and calls SendMessage for a named method on nowTarget. Workers
 * ask dbManager whether a URL is stored at a given version, fetch it through SZUtil if not, save
 * the result and advance downloadedNum. Loaders instead read stored paths from dbManager and hand
 * bundles to assetBundleManager, and Update turns the shared counters and the live request into a
 * progress fraction each frame. On any request error ShowError reports it and toggles the
 * GameObject, which ends the coroutines running on this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class DownloadService : MonoBehaviour
{
    /// <summary>
    /// The request for the item now in progress. Every worker and loader overwrites it, and Update
    /// reads its progress to fill the gap between finished items, so it is state shared by all jobs
    /// on this component.
    /// </summary>
    public WWW downloadWWW;
    /// <summary>
    /// Receiver of the completion SendMessage calls. Start falls back to this component's own
    /// GameObject when nothing was assigned.
    /// </summary>
    public GameObject nowTarget;
    /// <summary>
    /// Progress indicator that Update drives each frame. Most workers write its processText without
    /// a null check, so it must be assigned before they run.
    /// </summary>
    public LoadingObjContral loadingObjContral = null;
    /// <summary>
    /// Store of download records and local paths. It is asked before each fetch whether a URL is
    /// stored at a version, told after each fetch to save it, and asked for the local file path
    /// when a bundle is loaded.
    /// </summary>
    public DBManager dbManager = null;
    /// <summary>
    /// Cache of loaded bundles keyed by URL. loadAssetbundleByUrl skips URLs it already holds and
    /// adds newly loaded bundles to it.
    /// </summary>
    public AssetBundleManager assetBundleManager = null;
    /// <summary>
    /// True while a job runs. Update shows the download indicator only while it is set, and
    /// ShowError and Stop clear it so the indicator can hide on the next frame.
    /// </summary>
    public bool isDownloading = false;
    /// <summary>
    /// Item count of the current job, set by each top-level coroutine from its list counts before
    /// any worker starts. It is a float, so the ratio in Update is float division.
    /// </summary>
    public float totalDownloadNum = 0;
    /// <summary>
    /// Items finished in the current job. Each top-level coroutine resets it to 0, and it rises by
    /// one per item whether the item was fetched now or found already stored.
    /// </summary>
    public float downloadedNum = 0;
    /// <summary>
    /// Category key passed to dbManager and SZUtil on every check, fetch and save. A record is
    /// looked up under the same category and version it was saved with, so each worker keeps the
    /// two consistent.
    /// </summary>
    public enum DownloadType { character, characterEx, characterWrite, phrase, sentence, game, read, texture, poem, pinyin, pinyinDay, poemRecord, situation, productShow }

    // Use this for initialization
    void Start()
    {
        // Only replaces a missing receiver, so a target set in the inspector or by a caller before
        // Start is kept.
        if (nowTarget == null)
        {
            nowTarget = this.gameObject;
        }

        // Looks each manager up through the global registry only when the field is still empty and
        // the registry entry exists. If the entry is missing, the field stays null and later calls
        // on it fail.
        if (dbManager == null && GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER) != null)
        {
            dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        }
        if (assetBundleManager == null && GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE) != null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
    }

    /// <summary>
    /// Runs on the first activation and on every re-activation, including the off-on toggle in
    /// ShowError and Stop. Any manager reference that was still missing is therefore looked up
    /// again.
    /// </summary>
    void OnEnable()
    {
        //初始化参数
        ParamInit();
    }

    /// <summary>
    /// 初始化参数
    /// </summary>
    private void ParamInit()
    {
        // Same guarded lookup as in Start. The load coroutines call this first because they use
        // assetBundleManager and dbManager immediately.
        if (dbManager == null && GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER) != null)
        {
            dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        }
        if (assetBundleManager == null && GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE) != null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
    }

    /// <summary>
    /// 显示下载异常信息
    /// </summary>
    /// <param name="msg"></param>
    private void ShowError(string msg)
    {
        // The raw error text goes only to the log.
        Debug.Log(msg);
        // The user always sees this fixed message, whatever the request reported.
        msg = "文件下载出错，请稍后再试。";
        // Requires the message object to be registered and to carry a MessageCenter, or this line
        // fails before the job is cancelled.
        MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
        messageCenter.ShowMessageError(1, msg);
        // Cleared before the toggle so Update hides the download indicator on its next frame.
        this.isDownloading = false;
        // Deactivating the GameObject stops every coroutine running on this component, including a
        // job started here that waits on the failing worker, so that job never reaches its
        // completion SendMessage. Reactivating it runs OnEnable again, leaving the component ready
        // for the next job.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 停止下载
    /// </summary>
    public void Stop()
    {
        // The same off-on toggle as in ShowError cancels any coroutine running on this component,
        // here without showing a message.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
        // Hides the indicator at once instead of waiting for Update. This needs loadingObjContral
        // to be assigned.
        loadingObjContral.IsLoading = false;
        this.isDownloading = false;
    }

    /// <summary>
    /// 更新loading参数
    /// </summary>
    void Update()
    {
        // While a job runs, the indicator is put back into download mode and shown on every frame,
        // so any other setting made meanwhile is overwritten until the flag clears.
        if (isDownloading)
        {
            if (loadingObjContral != null)
            {
                loadingObjContral.loadType = LoadingObjContral.LoadingType.Download;
                loadingObjContral.IsLoading = true;
                if (downloadWWW != null)
                {
                    // Whole finished items plus the live request's share of one item. For example,
                    // with 4 items, 1 finished and the current request at 0.5, the result is 1/4 +
                    // 0.25 × 0.5 = 0.375.
                    loadingObjContral.processNum = downloadedNum / totalDownloadNum + ((1f / totalDownloadNum) * downloadWWW.progress);
                }
                else
                {
                    // Reached only before any request has been made on this component. Later jobs
                    // keep the last request object, so the other branch is used from then on.
                    loadingObjContral.processNum = downloadedNum / totalDownloadNum;
                }
                
            }
        }
        else
        {
            if (loadingObjContral != null)
            {
                // Outside a job the indicator is hidden, unless a DataRequestAPIImp on the same
                // GameObject has an unfinished httpRequest whose own indicator has the same
                // GameObject name. In that case this indicator stays on.
                loadingObjContral.IsLoading = false;
                if (GetComponent<DataRequestAPIImp>() != null && GetComponent<DataRequestAPIImp>().httpRequest != null && !GetComponent<DataRequestAPIImp>().httpRequest.isDone)
                {
                    if (GetComponent<DataRequestAPIImp>().loadingObjContral.gameObject.name == loadingObjContral.name)
                    {
                        loadingObjContral.IsLoading = true;
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// 下载字音资源
    /// </summary>
    /// <param name="characters"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterVoices(List<Character> characters)
    {
        // Leaves totalDownloadNum and isDownloading to the calling job; this worker only sets the
        // label and advances downloadedNum.
        loadingObjContral.processText.text = "正在下载字音资源";
        foreach (Character character in characters)
        {
            string url = SZUtil.getCharacterVoiceUrl(character);
            string rawUrl = SZUtil.getCharacterVoiceRawUrl(character);
            // Fetches only when dbManager has no record for this URL under characterEx at the
            // character's AssetBundleExVersion. Otherwise the item is skipped here but still
            // counted below.
            if (!dbManager.checkIsDownload(url, DownloadType.characterEx, character.AssetBundleExVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, character.AssetBundleExVersion, DownloadType.characterEx, false);
                // Polls once per frame until the request ends, and Update reads
                // downloadWWW.progress in the meantime. Requests therefore never overlap within
                // one worker.
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    // The first failing item ends the whole worker. Items after it are neither
                    // fetched nor counted, and ShowError's toggle also stops the job that started
                    // this worker.
                    ShowError(downloadWWW.error);
                    yield break;
                }
                // Saved with the character's Source as its label and with the same URL, version
                // and category used in the check above.
                dbManager.saveDownloadResource(url, downloadWWW, character.AssetBundleExVersion, character.Source, DownloadType.characterEx);
            }
            // Counted both after a fetch and when the item was already stored. A job made entirely
            // of stored items still reaches downloadedNum equal to totalDownloadNum.
            downloadedNum += 1;
        }
        // The worker ends one frame after its last item, and the waiting job resumes only then.
        yield return null;
    }

    /// <summary>
    /// 下载语境资源
    /// </summary>
    /// <param name="characters"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterSituation(List<Character> characters)
    {
        // An empty list only sets the label; the worker then finishes on the next frame.
        loadingObjContral.processText.text = "正在下载语境资源";
        foreach (Character character in characters)
        {
            string url = SZUtil.getCharacterSituationUrl(character);
            string rawUrl = SZUtil.getCharacterSituationRawUrl(character);
            // Both URLs are logged for every item, including one whose raw URL is null and is
            // skipped below.
            Debug.Log(url);
            Debug.Log(rawUrl);
            // A null raw URL skips just this item; downloadedNum is not advanced for it.
            if (rawUrl == null)
            {
                continue;
            }
            // Checked and saved under DownloadType.situation with AssetBundleSiVersion, so this
            // record is kept separate from the voice record of the same character.
            if (!dbManager.checkIsDownload(url, DownloadType.situation, character.AssetBundleSiVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, character.AssetBundleSiVersion, DownloadType.situation, false);
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    // Logs which character's raw URL failed before ShowError cancels the job.
                    Debug.Log(character.Source + ":" + rawUrl);
                    ShowError(downloadWWW.error);
                    yield break;
                }
                dbManager.saveDownloadResource(url, downloadWWW, character.AssetBundleSiVersion, character.Source, DownloadType.situation);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// Loads one image and sends it as a Texture to function on nowTarget, fetching and saving it
    /// first if dbManager has no record. Unlike the list workers, it sets its own counters and
    /// flag, and the version is always 1 for check, fetch and save.
    /// </summary>
    public IEnumerator downloadUrlTexture(string url, string function)
    {
        // Total is fixed at 1 and the count starts again from 0.
        totalDownloadNum = 1;
        downloadedNum = 0;
        this.isDownloading = true;
        // This is the only worker that null-checks the indicator before writing its label.
        if (loadingObjContral != null)
        {
            loadingObjContral.processText.text = "正在加载图片";
        }
        if (!dbManager.checkIsDownload(url, DownloadType.texture, 1))
        {
            // The same URL is passed as both address arguments; false as the last argument marks
            // the path used when no record exists.
            downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, url, 1, DownloadType.texture, false);
            while (!downloadWWW.isDone)
            {
                yield return null;
            }
            if (downloadWWW.error != null)
            {
                ShowError(downloadWWW.error);
                yield break;
            }
            // The record's label is the file name taken from the URL.
            dbManager.saveDownloadResource(url, downloadWWW, 1, Util.getFileNameFromUrl(url), DownloadType.texture);
        }
        else
        {
            // With a record present, a request is still made, with true as the last argument and
            // no save afterwards. Either branch therefore ends with downloadWWW holding the
            // finished request.
            downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, url, 1, DownloadType.texture, true);
            while (!downloadWWW.isDone)
            {
                yield return null;
            }
            if (downloadWWW.error != null)
            {
                ShowError(downloadWWW.error);
                yield break;
            }
        }
        // The count and flag are updated before the callback, so Update stops the download display
        // from the next frame.
        downloadedNum += 1;
        this.isDownloading = false;
        // An empty response sends null instead of a texture, so the receiver must accept a null
        // argument.
        if (downloadWWW.size == 0)
        {
            nowTarget.SendMessage(function, null, SendMessageOptions.DontRequireReceiver);

        }
        else
        {
            nowTarget.SendMessage(function, downloadWWW.texture, SendMessageOptions.DontRequireReceiver);
        }
        yield return null;
    }

    /// <summary>
    /// Handles one DownloadUrl by mapping its SourceType string to a category: "7" to read, "9" to
    /// poem, "10" to pinyin, "11" to pinyinDay, "12" to poemRecord and "14" to productShow. Any
    /// other string matches no case, so nothing is fetched and downloadedNum is not advanced. The
    /// job's fraction then ends short of its total.
    /// </summary>
    public IEnumerator downloadResource(DownloadUrl downloadUrl)
    {
        switch (downloadUrl.SourceType)
        {
            // Every case runs the same steps: check Url at Version, fetch Url and RawUrl if
            // missing, poll, stop on error, save, then count. Only the label text and the
            // DownloadType differ between cases.
            case "7":
                loadingObjContral.processText.text = "正在下载资源";
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.read, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.read, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    // RefId is stored as the record's label for all of these categories.
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.read);
                }
                downloadedNum += 1;
                break;
            case "9":
                loadingObjContral.processText.text = "正在下载诗歌资源";
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.poem, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.poem, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.poem);
                }
                downloadedNum += 1;
                break;
            case "10":
                loadingObjContral.processText.text = "正在下载拼音资源";
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.pinyin, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.pinyin, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.pinyin);
                }
                downloadedNum += 1;
                break;
            case "11":
                loadingObjContral.processText.text = "正在下载拼音游戏资源";
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.pinyinDay, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.pinyinDay, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.pinyinDay);
                }
                downloadedNum += 1;
                break;
            case "12":
                loadingObjContral.processText.text = "正在下载录音资源";
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.poemRecord, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.poemRecord, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.poemRecord);
                }
                downloadedNum += 1;
                break;
            case "14":
                loadingObjContral.processText.text = "正在下载商品资源";
                // Only this case logs both URLs before the check.
                Debug.Log(downloadUrl.Url);
                Debug.Log(downloadUrl.RawUrl);
                if (!dbManager.checkIsDownload(downloadUrl.Url, DownloadType.productShow, downloadUrl.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(downloadUrl.Url, downloadUrl.RawUrl, downloadUrl.Version, DownloadType.productShow, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    dbManager.saveDownloadResource(downloadUrl.Url, downloadWWW, downloadUrl.Version, downloadUrl.RefId, DownloadType.productShow);
                }
                downloadedNum += 1;
                break;
        }

        yield return null;
    }

    /// <summary>
    /// Runs downloadResource over a list, one item at a time, with the total taken from the list
    /// count up front. The callback is sent with no argument after the last item.
    /// </summary>
    public IEnumerator downloadRead(List<DownloadUrl> downloadUrls, string function)
    {
        totalDownloadNum = downloadUrls.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        foreach (DownloadUrl downloadUrl in downloadUrls)
        {
            // Waiting on each nested coroutine keeps requests strictly one after another, so
            // downloadWWW always belongs to the item whose share Update is adding.
            yield return StartCoroutine(downloadResource(downloadUrl));
        }
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载联想
    /// </summary>
    /// <param name="characters"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterGifs(List<Character> characters)
    {
        // Same loop as downloadCharacterVoices but with its own URL builders, and character.Source
        // as the saved label.
        loadingObjContral.processText.text = "正在下载联想资源";
        foreach (Character character in characters)
        {
            String url = SZUtil.getCharacterGifsUrl(character);
            String rawUrl = SZUtil.getCharacterGifsRawUrl(character);
            // The cache check, the fetch and the saved record all use DownloadType.character and
            // AssetBundleVersion.
            if (!dbManager.checkIsDownload(url, DownloadType.character, character.AssetBundleVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, character.AssetBundleVersion, DownloadType.character, false);
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    ShowError(downloadWWW.error);
                    yield break;
                }
                dbManager.saveDownloadResource(url, downloadWWW, character.AssetBundleVersion, character.Source, DownloadType.character);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 下载描红资源
    /// </summary>
    /// <param name="characters"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterWrites(List<Character> characters)
    {
        loadingObjContral.processText.text = "正在下载结构资源";
        foreach (Character character in characters)
        {
            String url = SZUtil.getCharacterWriteUrl(character);
            String rawUrl = SZUtil.getCharacterWriteRawUrl(character);
            Debug.Log(url);
            Debug.Log(rawUrl);
            // Checked and saved under characterWrite with AssetBundleWriteVersion, so this record
            // is independent of the voice and character-category records for the same character.
            if (!dbManager.checkIsDownload(url, DownloadType.characterWrite, character.AssetBundleWriteVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, character.AssetBundleWriteVersion, DownloadType.characterWrite, false);
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    ShowError(downloadWWW.error);
                    yield break;
                }
                dbManager.saveDownloadResource(url, downloadWWW, character.AssetBundleWriteVersion, character.Source, DownloadType.characterWrite);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 下载词语资源
    /// </summary>
    /// <param name="phrases"></param>
    /// <returns></returns>
    public IEnumerator downloadPhraseVoices(List<Phrase> phrases)
    {
        loadingObjContral.processText.text = "正在下载词资源";
        foreach (Phrase phrase in phrases)
        {
            String url = SZUtil.getPhraseVoiceUrl(phrase);
            String rawUrl = SZUtil.getPhraseVoiceRawUrl(phrase);
            // Each phrase is checked at its own AssetBundleVersion, so phrases shared by several
            // characters are fetched once and only counted afterwards.
            if (!dbManager.checkIsDownload(url, DownloadType.phrase, phrase.AssetBundleVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, phrase.AssetBundleVersion, DownloadType.phrase, false);
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    ShowError(downloadWWW.error);
                    yield break;
                }
                // Phrase.Text is stored as the record's label.
                dbManager.saveDownloadResource(url, downloadWWW, phrase.AssetBundleVersion, phrase.Text, DownloadType.phrase);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 下载句子资源
    /// </summary>
    /// <param name="sentences"></param>
    /// <returns></returns>
    public IEnumerator downloadSentenceVoices(List<Sentence> sentences)
    {
        loadingObjContral.processText.text = "正在下载句子资源";
        foreach (Sentence sentence in sentences)
        {
            String url = SZUtil.getSentenceVoiceUrl(sentence);
            String rawUrl = SZUtil.getSentenceVoiceRawUrl(sentence);
            if (!dbManager.checkIsDownload(url, DownloadType.sentence, sentence.AssetBundleVersion))
            {
                downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, sentence.AssetBundleVersion, DownloadType.sentence, false);
                while (!downloadWWW.isDone)
                {
                    yield return null;
                }
                if (downloadWWW.error != null)
                {
                    ShowError(downloadWWW.error);
                    yield break;
                }
                // Sentence.Text is stored as the record's label, as with phrases.
                dbManager.saveDownloadResource(url, downloadWWW, sentence.AssetBundleVersion, sentence.Text, DownloadType.sentence);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 下载游戏资源
    /// </summary>
    /// <param name="games"></param>
    /// <returns></returns>
    public IEnumerator downloadIntellectGames(List<MiniGame> games)
    {
        loadingObjContral.processText.text = "正在下载游戏资源";
        foreach (MiniGame game in games)
        {
            String url = SZUtil.getIntellectGameUrl(game);
            // A game whose URL is null or empty is not fetched.
            if (url != null && !url.Equals(string.Empty))
            {
                // The raw URL comes straight from the game object, not from an SZUtil builder as
                // in the other workers.
                String rawUrl = game.RawUrl;
                Debug.Log(game.Type + ":" + rawUrl);
                if (!dbManager.checkIsDownload(url, DownloadType.game, game.Version))
                {
                    downloadWWW = SZUtil.downloadOrLoadAssetBundleNew(url, rawUrl, game.Version, DownloadType.game, false);
                    while (!downloadWWW.isDone)
                    {
                        yield return null;
                    }
                    if (downloadWWW.error != null)
                    {
                        Debug.Log(game.Type + ":" + rawUrl);
                        ShowError(downloadWWW.error);
                        yield break;
                    }
                    // Game Id is stored as the record's label, with game.Version as the version.
                    dbManager.saveDownloadResource(url, downloadWWW, game.Version, game.Id, DownloadType.game);
                }
            }
            // Sits outside the URL check, so a game without a URL still counts. The count stays
            // equal to the list length that callers add to their totals.
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 按日下载卡片内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <param name="studyType"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadCardStudyContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        // The setter fills the three empty lists from the day and the study type, and the total is
        // read only after it returns.
        SZUtil.setCardStudyDownloadList(dayContent, cvoiceList, pvoiceList, svoiceList, studyType);
        // Example: 2 characters, 3 phrases and 1 sentence give 6, and all three workers raise the
        // same downloadedNum from 0 towards 6.
        totalDownloadNum = cvoiceList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        // Workers run strictly in this order. A failure in any of them cancels the job through
        // ShowError before later workers start.
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        // The callback carries no argument; the receiver learns the outcome only by being called.
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 按日下载联想卡片内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <param name="studyType"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadAssociateCardStudyContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cgifsList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        SZUtil.setAssociateCardStudyDownloadList(dayContent, cvoiceList, cgifsList, pvoiceList, svoiceList, studyType);
        // The gif list is added to the three voice lists, and its worker runs second, between
        // character and phrase voices.
        totalDownloadNum = cvoiceList.Count + cgifsList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        // Gif items are checked under the character category at AssetBundleVersion, independently
        // of the voice items above.
        yield return StartCoroutine(downloadCharacterGifs(cgifsList));
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 按日下载结构卡片内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <param name="studyType"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadStructureCardStudyContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        SZUtil.setStructureCardStudyDownloadList(dayContent, cvoiceList, cwriteList, pvoiceList, svoiceList, studyType);
        // The write list counts towards the total and is downloaded between character voices and
        // phrase voices.
        totalDownloadNum = cvoiceList.Count + cwriteList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        // Write records are checked at AssetBundleWriteVersion, so a character already stored for
        // voice may still be fetched here.
        yield return StartCoroutine(downloadCharacterWrites(cwriteList));
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// Downloads character voices and then situation bundles for a day. A situation item with a
    /// null raw URL adds to the total but never to the finished count.
    /// </summary>
    public IEnumerator downloadSituationCardStudyContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> sivoiceList = new List<Character>();
        // Fills only two lists: voices and situations, both made of Character objects.
        SZUtil.setStructureSituationStudyDownloadList(dayContent, cvoiceList, sivoiceList, studyType);
        totalDownloadNum = cvoiceList.Count + sivoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        yield return StartCoroutine(downloadCharacterSituation(sivoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载字音游戏内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterVoiceGameContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        // Fills three lists, and the workers below run in the same character, phrase and sentence
        // order as the card jobs.
        SZUtil.setPhraseVoiceGameDownloadList(dayContent, cvoiceList, pvoiceList, svoiceList, studyType);
        totalDownloadNum = cvoiceList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载词语
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载词语游戏内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <returns></returns>
    public IEnumerator downloadPhraseVoiceGameContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        // The setter fills four lists, including a write list whose worker runs between character
        // voices and phrase voices.
        SZUtil.setCharacterVoiceGameDownloadList(dayContent, cvoiceList, cwriteList, pvoiceList, svoiceList, studyType);
        totalDownloadNum = cvoiceList.Count + cwriteList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载书写
        yield return StartCoroutine(downloadCharacterWrites(cwriteList));
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载句子游戏内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <returns></returns>
    public IEnumerator downloadSentenceChoiceGameContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        SZUtil.setSentenceChoiceGameDownloadList(dayContent, cvoiceList, pvoiceList, svoiceList, studyType);
        totalDownloadNum = cvoiceList.Count + cwriteList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载书写
        yield return StartCoroutine(downloadCharacterWrites(cwriteList));
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 按日下载游戏内容
    /// </summary>
    /// <param name="dayContent"></param>
    /// <param name="studyType"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadGameContent(DayContent dayContent, DayContentObjectContral.StudyType studyType, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        // Only three lists are filled here, so only three workers run, and the total covers those
        // three.
        SZUtil.setGameDownloadList(dayContent, cvoiceList, pvoiceList, svoiceList, studyType);
        totalDownloadNum = cvoiceList.Count + pvoiceList.Count + svoiceList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载词语
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载智能游戏
    /// </summary>
    /// <param name="dayContent"></param>
    /// <returns></returns>
    public IEnumerator downloadIntellectGameContent(DayContent dayContent, List<MiniGame> games, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        // This setter takes no study type. The games list comes from the caller and is downloaded
        // last by downloadIntellectGames.
        SZUtil.setIntellectGameDownloadList(dayContent, cvoiceList, pvoiceList, svoiceList);
        // Games with no URL are included in this total, which matches how downloadIntellectGames
        // counts them.
        totalDownloadNum = cvoiceList.Count + pvoiceList.Count + svoiceList.Count + games.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载词语
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        //下载游戏
        yield return StartCoroutine(downloadIntellectGames(games));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载单字全部资源
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public IEnumerator downloadCharacterAllResource(Character character, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Character> cimgList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        List<Character> siList = new List<Character>();
        // Fills six lists from one character, and a worker runs for each list in turn, with gifs
        // before writes and situations last.
        SZUtil.setCharacterAllDownloadList(character, cvoiceList, cwriteList, cimgList, pvoiceList, svoiceList, siList);
        // Example: 1 voice, 1 gif, 1 write, 3 phrases, 1 sentence and 1 situation give a total of
        // 8.
        totalDownloadNum = cvoiceList.Count + cwriteList.Count + cimgList.Count + pvoiceList.Count + svoiceList.Count + siList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载联想
        yield return StartCoroutine(downloadCharacterGifs(cimgList));
        //下载书写
        yield return StartCoroutine(downloadCharacterWrites(cwriteList));
        //下载词语
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        //下载语境
        yield return StartCoroutine(downloadCharacterSituation(siList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载所有天资源
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadDaysAllResource(DownloadObj obj, string function)
    {
        List<Character> cvoiceList = new List<Character>();
        List<Character> cwriteList = new List<Character>();
        List<Character> cimgList = new List<Character>();
        List<Phrase> pvoiceList = new List<Phrase>();
        List<Sentence> svoiceList = new List<Sentence>();
        List<Character> siList = new List<Character>();
        List<MiniGame> gameList = new List<MiniGame>();
        // Seven lists, gathered from the DownloadObj; games are downloaded after situations, at
        // the end of the sequence.
        SZUtil.setDayAllDownloadList(obj, cvoiceList, cwriteList, cimgList, pvoiceList, svoiceList, siList, gameList);
        // Every list contributes to the total, including situation items that may later be skipped
        // without being counted.
        totalDownloadNum = cvoiceList.Count + cwriteList.Count + cimgList.Count + pvoiceList.Count + svoiceList.Count + siList.Count + gameList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        //下载字音
        yield return StartCoroutine(downloadCharacterVoices(cvoiceList));
        //下载联想
        yield return StartCoroutine(downloadCharacterGifs(cimgList));
        //下载书写
        yield return StartCoroutine(downloadCharacterWrites(cwriteList));
        //下载词语
        yield return StartCoroutine(downloadPhraseVoices(pvoiceList));
        //下载例句
        yield return StartCoroutine(downloadSentenceVoices(svoiceList));
        //下载语境
        yield return StartCoroutine(downloadCharacterSituation(siList));
        //下载游戏
        yield return StartCoroutine(downloadIntellectGames(gameList));
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载拼音资源
    /// </summary>
    /// <param name="urlList"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadPinyinResource(List<DownloadUrl> urlList, string function)
    {
        totalDownloadNum = urlList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        foreach (DownloadUrl url in urlList)
        {
            // Each item's four fields are logged before it is handed to downloadResource.
            Debug.Log(url.Url);
            Debug.Log(url.RefId);
            Debug.Log(url.SourceType);
            Debug.Log(url.RawUrl);
            yield return StartCoroutine(downloadResource(url));
        }
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 下载商品资源
    /// </summary>
    /// <param name="urlList"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator downloadProductShowResource(List<DownloadUrl> urlList, string function)
    {
        // Same sequence as downloadRead; the category each item lands in depends only on its
        // SourceType.
        totalDownloadNum = urlList.Count;
        downloadedNum = 0;
        this.isDownloading = true;
        foreach (DownloadUrl url in urlList)
        {
            yield return StartCoroutine(downloadResource(url));
        }
        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }


    /// <summary>
    /// 根据路径加载assetBundle
    /// </summary>
    /// <param name="urls">路径集合</param>
    /// <returns></returns>
    public IEnumerator loadAssetbundleByUrl(List<String> urls)
    {
        // Loads stored bundles into assetBundleManager one at a time. The caller sets the totals
        // and the flag, and a URL already in the cache is passed over.
        foreach (string url in urls)
        {
            Debug.Log(url);
            // A bundle already held is skipped without advancing downloadedNum. With cached
            // bundles, the fraction shown ends below the total.
            if (assetBundleManager.getAssetBundle(url) != null)
            {
                continue;
            }
            //首先从数据库中获得列表中的文件路径
            string realPath = dbManager.getAssetPath(url);
            // After the local path is read back from dbManager under the same URL key used at save
            // time, the prefix depends on Util.getSystemType. "2" gets three slashes, "1" gets
            // two, and any other value gets two slashes and a URL-escaped path.
            if (Util.getSystemType().Equals("2"))
            {
                realPath = "file:///" + realPath;
            }
            else if (Util.getSystemType().Equals("1"))
            {
                realPath = "file://" + realPath;
            }
            else
            {
                realPath = "file://" + WWW.EscapeURL(realPath);
            }
            // A fresh request for a local file, stored in downloadWWW so Update still adds its
            // progress.
            downloadWWW = new WWW(realPath);
            while (!downloadWWW.isDone)
            {
                yield return null;
            }
            if (downloadWWW.error != null)
            {
                ShowError(downloadWWW.error);
                yield break;
            }
            // A finished request without a bundle is still counted, but nothing is added to the
            // cache.
            if (downloadWWW.assetBundle != null)
            {
                assetBundleManager.addAssetBundle(url, downloadWWW.assetBundle);
            }
            downloadedNum += 1;
        }
        yield return null;
    }

    /// <summary>
    /// 加载汉字跟读资源
    /// </summary>
    /// <param name="character">Character.</param>
    /// <param name="function">Function.</param>
    public IEnumerator loadCharacterInStudyCardMain(Character character, string function)
    {
        // Looks the managers up again because this coroutine calls assetBundleManager on its very
        // next line.
        ParamInit();

        // Unloads unused bundles and waits for the returned operation. A null result means there
        // is nothing to wait for, and loading starts at once.
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }

        List<String> cvoicePathList = new List<String>();
        List<String> pvoicePathList = new List<String>();
        List<String> svoicePathList = new List<String>();
        // One character voice URL, one URL per phrase and one sentence URL. With 3 phrases,
        // totalDownloadNum becomes 5.
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        foreach (Phrase phrase in character.Phrases)
        {
            pvoicePathList.Add(SZUtil.getPhraseVoiceUrl(phrase));
        }
        svoicePathList.Add(SZUtil.getSentenceVoiceUrl(character.Sentence));

        // The total counts URLs before loading. Any URL already cached is skipped without
        // counting, so the final fraction can stay below 1.
        totalDownloadNum = cvoicePathList.Count + pvoicePathList.Count + svoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        // Loaded in three passes in this order, each waiting for the previous one; a load error
        // cancels the rest through ShowError.
        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(pvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(svoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载汉字关联卡片
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInAssociateCardMain(Character character, string function)
    {
        ParamInit();

        // Unlike the study-card loader, this calls removeAllAssetBundle rather than
        // removeAllUnusedAssetBundle before loading.
        AsyncOperation asyncOperation = assetBundleManager.removeAllAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }

        List<String> cvoicePathList = new List<String>();
        List<String> cImgsPathList = new List<String>();
        List<String> pvoicePathList = new List<String>();
        List<String> svoicePathList = new List<String>();
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        // The gif bundle gets its own single-item list and is loaded second.
        cImgsPathList.Add(SZUtil.getCharacterGifsUrl(character));
        foreach (Phrase phrase in character.Phrases)
        {
            pvoicePathList.Add(SZUtil.getPhraseVoiceUrl(phrase));
        }
        svoicePathList.Add(SZUtil.getSentenceVoiceUrl(character.Sentence));

        totalDownloadNum = cvoicePathList.Count + cImgsPathList.Count + pvoicePathList.Count + svoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(cImgsPathList));
        yield return StartCoroutine(loadAssetbundleByUrl(pvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(svoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载汉字结构卡片
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInStructureCardMain(Character character, string function)
    {
        ParamInit();
        // Also unloads with removeAllAssetBundle, like the associate-card loader.
        AsyncOperation asyncOperation = assetBundleManager.removeAllAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> cvoicePathList = new List<String>();
        List<String> cwritePathList = new List<string>();
        List<String> pvoicePathList = new List<String>();
        List<String> svoicePathList = new List<String>();
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        // Only voice and write URLs are added, so the total here is 2.
        cwritePathList.Add(SZUtil.getCharacterWriteUrl(character));

        // Counts the four lists the same way as the other loaders.
        totalDownloadNum = cvoicePathList.Count + cwritePathList.Count + pvoicePathList.Count + svoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(cwritePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(pvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(svoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载子汉子语境卡片
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInSituationCardMain(Character character, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> cvoicePathList = new List<String>();
        List<String> sivoicePathList = new List<String>();
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        // The situation bundle is looked up with the same URL builder that
        // downloadCharacterSituation used as its record key.
        sivoicePathList.Add(SZUtil.getCharacterSituationUrl(character));

        totalDownloadNum = cvoicePathList.Count + sivoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(sivoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载全课文字音
    /// </summary>
    /// <param name="dayContent"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInFollowRead(DayContent dayContent, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> cvoicePathList = new List<String>();
        // One voice bundle per character in the day's TodayTask. An empty list sets the total to 0
        // and sends the callback with nothing loaded.
        foreach (Character character in dayContent.TodayTask)
        {
            cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        }

        totalDownloadNum = cvoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载字音游戏资源
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterVoice(Character character, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> cvoicePathList = new List<String>();
        // A single bundle, so the total is 1.
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));

        totalDownloadNum = cvoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 词音游戏
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInPhraseGame(Character character, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> cvoicePathList = new List<String>();
        List<String> pvoicePathList = new List<String>();
        cvoicePathList.Add(SZUtil.getCharacterVoiceUrl(character));
        // Uses the character's single Phrase, not its Phrases list, so the total is 2.
        pvoicePathList.Add(SZUtil.getPhraseVoiceUrl(character.Phrase));

        totalDownloadNum = cvoicePathList.Count + pvoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(cvoicePathList));
        yield return StartCoroutine(loadAssetbundleByUrl(pvoicePathList));
        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 商品程序场景
    /// </summary>
    /// <param name="data"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadProductShow(ProductShow data, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> showList = new List<String>();
        // A single product bundle whose key comes from SZUtil.getProductShowUrl.
        showList.Add(SZUtil.getProductShowUrl(data));

        totalDownloadNum = showList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(showList));

        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 句音游戏
    /// </summary>
    /// <param name="character"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadCharacterInSentenceGame(Character character, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> svoicePathList = new List<String>();
        // Only the sentence bundle is loaded here, not the character's own voice.
        svoicePathList.Add(SZUtil.getSentenceVoiceUrl(character.Sentence));

        totalDownloadNum = svoicePathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(svoicePathList));
        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 课文
    /// </summary>
    /// <param name="downloadUrl"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadRead(DownloadUrl downloadUrl, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> urls = new List<String>();
        // Uses downloadUrl.Url, the key that downloadResource saved under, not RawUrl.
        urls.Add(downloadUrl.Url);

        totalDownloadNum = urls.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(urls));
        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 小游戏
    /// </summary>
    /// <param name="game"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadMiniGame(MiniGame game, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> urls = new List<String>();
        // Same URL builder that downloadIntellectGames used as its record key. A game with no URL
        // reaches dbManager with that empty key.
        urls.Add(SZUtil.getIntellectGameUrl(game));

        totalDownloadNum = urls.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(urls));
        this.isDownloading = false;

        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载拼音资源
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadPinyinMain(Pinyin obj, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> pyPathList = new List<string>();
        // One pinyin bundle, so the total is 1.
        pyPathList.Add(SZUtil.getPinyinUrl(obj));
        totalDownloadNum = pyPathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(pyPathList));

        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 加载拼音日资源
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadPinyinDay(PinyinDay obj, string function)
    {
        ParamInit();
        AsyncOperation asyncOperation = assetBundleManager.removeAllUnusedAssetBundle();
        if (asyncOperation != null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
        }
        List<String> pyPathList = new List<string>();
        // One pinyin-day bundle, loaded the same way as in loadPinyinMain.
        pyPathList.Add(SZUtil.getPinyinDayUrl(obj));
        totalDownloadNum = pyPathList.Count;
        downloadedNum = 0;
        this.isDownloading = true;

        yield return StartCoroutine(loadAssetbundleByUrl(pyPathList));

        this.isDownloading = false;
        nowTarget.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }

    /// <summary>
    /// 根据地址加载Audioclip
    /// </summary>
    /// <param name="path"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public IEnumerator loadAudioClipByPath(string path, string function)
    {
        // Reads a local audio file rather than a bundle, with its own total of 1 and its own flag.
        totalDownloadNum = 1;
        downloadedNum = 0;
        this.isDownloading = true;

        // Writes the label without a null check, so the indicator must be assigned.
        loadingObjContral.processText.text = "正在加载录音";
        string filePath = string.Empty;
        // path is a file-system path. The same prefix rule as in loadAssetbundleByUrl turns it
        // into a file URL, escaping the path only when the system type is neither "2" nor "1".
        if (Util.getSystemType().Equals("2"))
        {
            filePath = "file:///" + path;
        }
        else if (Util.getSystemType().Equals("1"))
        {
            filePath = "file://" + path;
        }
        else
        {
            filePath = "file://" + WWW.EscapeURL(path);
        }
        downloadWWW = new WWW(filePath);

        Debug.Log(filePath);

        while (!downloadWWW.isDone)
        {
            yield return null;
        }
        if (downloadWWW.error != null)
        {
            Debug.Log(downloadWWW.error);
            ShowError(downloadWWW.error);
            yield break;
        }
        downloadedNum += 1;
        this.isDownloading = false;
        // GetAudioClip(false, true) asks for a 2D, streamed clip, which is passed as the single
        // SendMessage argument.
        nowTarget.SendMessage(function, downloadWWW.GetAudioClip(false, true), SendMessageOptions.DontRequireReceiver);
        yield return null;
    }


    /// <summary>
    /// Same local read as loadAudioClipByPath, but it leaves the label untouched and sends the raw
    /// file bytes instead of a clip.
    /// </summary>
    public IEnumerator getAudioClipDataByPath(string path, string function)
    {
        totalDownloadNum = 1;
        downloadedNum = 0;
        this.isDownloading = true;


        string filePath = string.Empty;
        if (Util.getSystemType().Equals("2"))
        {
            filePath = "file:///" + path;
        }
        else if (Util.getSystemType().Equals("1"))
        {
            filePath = "file://" + path;
        }
        else
        {
            filePath = "file://" + WWW.EscapeURL(path);
        }
        downloadWWW = new WWW(filePath);

        Debug.Log(filePath);

        while (!downloadWWW.isDone)
        {
            yield return null;
        }
        if (downloadWWW.error != null)
        {
            Debug.Log(downloadWWW.error);
            ShowError(downloadWWW.error);
            yield break;
        }
        downloadedNum += 1;
        this.isDownloading = false;
        // The byte array is the single argument, so the receiving method must take a byte array.
        nowTarget.SendMessage(function, downloadWWW.bytes, SendMessageOptions.DontRequireReceiver);
        yield return null;
    }
}
