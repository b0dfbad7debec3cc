/*
 * Fills a scrolling grid with vehicle capture thumbnails, taken either from tweets matching a
 * hashtag or from locally saved vehicles. SetupScreen and SetLoadOption set the mode before Show,
 * which starts the chosen fetch and the LoadIntoSprites coroutine. The fetch reports completion
 * through OnFinishedLoadingCaptures, while the coroutine decodes any fetched tweet images into
 * captures and spawns one pooled UIPreset per converted capture, one per frame. Update turns the
 * image count and the two loading flags into status text and scrollbar visibility, and OnDisable
 * cancels both fetches and returns every spawned preset to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIScreenLoadVehicles : UIScreen
{

    public GridLayoutGroup m_GridLayout;
    public UIPreset m_ImagePrefab;
    public ScrollRect m_ScrollRect;
    public float m_ScrollSpeed = 0.1f;
    /// <summary>
    /// Rebuilt on each Show and filtered by the next game mode's load-vehicle mode, sub-mode and
    /// user-data restrictions.
    /// </summary>
    public ManScreenshot.DecodedCapCollection m_LoadedCaptures;
    public Text m_LoadingInfo;
    public Scrollbar m_Scrollbar;

    /// <summary>
    /// Set only when LoadIntoSprites exits; Update uses it to switch from a loading message to the
    /// not-found message.
    /// </summary>
    private bool m_FinishedLoadingCaptures = false;
    /// <summary>
    /// Set by the fetch callback and reset in OnEnable; LoadIntoSprites keeps polling until it is
    /// true.
    /// </summary>
    private bool m_FinishedFetchingVehicles = false;
    private bool m_IsSumo;
    private bool m_IsSumoRanked;
    private string m_Hashtag;
    private bool m_LoadFromTwitter;
    /// <summary>
    /// Shared with the Twitter fetch, so its m_Links list is read under m_Lock.
    /// </summary>
    private TwitterAPI.TweetWithMediaDataThreaded m_FetchedTweets;
    /// <summary>
    /// Entry i matches AllConverted element i, because LoadIntoSprites adds one preset per
    /// converted capture in order.
    /// </summary>
    private List<UIPreset> m_MyImages = new List<UIPreset>();

    public override void Show()
    {
        base.Show();

        m_Scrollbar.gameObject.SetActive(false);
        // Normalized (0,0) puts the view at the bottom-left of the content.
        m_ScrollRect.normalizedPosition = Vector2.zero;

        m_LoadedCaptures = new ManScreenshot.DecodedCapCollection(Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_LoadVehicleModeRestriction, Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_LoadVehicleSubModeRestriction, Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_LoadVehicleUserDataRestriction);
        // Created in both modes so LoadIntoSprites can read m_Links.Count even when loading local
        // vehicles, where the list stays empty.
        m_FetchedTweets = new TwitterAPI.TweetWithMediaDataThreaded();

        if (m_LoadFromTwitter)
        {
            Singleton.Manager<TwitterAPI>.inst.GetCapturesFromTweets(m_Hashtag, false, m_FetchedTweets, OnFinishedLoadingCaptures);
        }
        else
        {
            Singleton.Manager<ManScreenshot>.inst.CollectSavedVehicles(m_LoadedCaptures, OnFinishedLoadingCaptures);
        }

        StartCoroutine(LoadIntoSprites());
    }

    /// <summary>
    /// The sumo flags are passed to every preset's SetData; the hashtag is used only when loading
    /// from Twitter.
    /// </summary>
    public void SetupScreen(bool isSumo, bool isSumoRanked, string hashtag)
    {
        m_IsSumo = isSumo;
        m_Hashtag = hashtag;
        m_IsSumoRanked = isSumoRanked;
    }
    public void SetLoadOption(bool loadFromTwitter)
    {
        m_LoadFromTwitter = loadFromTwitter;
    }

    void OnFinishedLoadingCaptures()
    {
        m_FinishedFetchingVehicles = true;
    }

    /// <summary>
    /// Keeps running while the fetch is unfinished, fetched tweets remain unconverted, or converted
    /// captures lack a preset. For example, with the fetch done, 3 links, currentTweet 3, 5
    /// converted captures and currentCapture 5, every condition is false and the loop exits.
    /// </summary>
    IEnumerator LoadIntoSprites()
    {
        int currentCapture = 0;
        int currentTweet = 0;
        while (!m_FinishedFetchingVehicles || (m_FetchedTweets.m_Links.Count > 0 && currentTweet != m_FetchedTweets.m_Links.Count) || currentCapture != m_LoadedCaptures.AllConverted.Count())
        {
            // No loop condition: the bound is checked inside the lock, because the link list may
            // grow while this runs.
            for (int i = currentTweet; ; i++)
            {
                TwitterAPI.TweetWithMedia tm;
                lock (m_FetchedTweets.m_Lock)
                {
                    if (i >= m_FetchedTweets.m_Links.Count())
                    {
                        break;
                    }
                    tm = m_FetchedTweets.m_Links[i];
                }
                // The 4x4 size is only a starting size; LoadImage resizes the texture to the
                // decoded image.
                Texture2D image = new Texture2D(4, 4);
                image.LoadImage(tm.ImageArray);
                // AddImage returns the new capture, and the tweet's author, profile image and ID
                // are attached to it.
                var capture = m_LoadedCaptures.AddImage(image);
                capture.creator = tm.ScreenName;
                capture.profileImageUrl = tm.ProfileImageUrl;
                capture.tweetID = tm.TweetID;
                currentTweet++;
                // Yielding after each tweet spreads image decoding over frames.
                yield return null;
            }

            // AllConverted.Count() is re-evaluated each pass, so captures added above or by the
            // local fetch are picked up.
            for (int i = currentCapture; i < m_LoadedCaptures.AllConverted.Count(); i++)
            {
                var preset = m_ImagePrefab.Spawn();
                preset.transform.SetParent(m_GridLayout.transform, false);

                m_MyImages.Add(preset);
                // Indexing by i works because m_MyImages.Count equals currentCapture before each
                // Add, so i is the preset just added.
                m_MyImages[i].transform.localScale = Vector3.one;

                var cap = m_LoadedCaptures.AllConverted.ElementAt(i);

                m_MyImages[i].SetData(cap, m_IsSumo, m_IsSumoRanked);
                currentCapture++;
                yield return null;
            }
            yield return null;
        }
        // Reached only after fetching has finished and every tweet and capture has been processed.
        m_FinishedLoadingCaptures = true;
    }

    private void StopLoadingVehicles()
    {
        // Both sources are cancelled whichever one was actually used.
        Singleton.Manager<TwitterAPI>.inst.Cancel();
        Singleton.Manager<ManScreenshot>.inst.StopCollectingVehicles();
    }

    public void OnEnable()
    {
        // Resets the flags so a reopened screen starts out showing the loading message.
        m_FinishedFetchingVehicles = false;
        m_FinishedLoadingCaptures = false;
    }

    public void OnDisable()
    {
        StopLoadingVehicles();
        // Stops LoadIntoSprites so it cannot spawn presets into the list being cleared below.
        StopAllCoroutines();

        for (int i = m_MyImages.Count - 1; i >= 0; i--)
        {
            // Recycle returns each preset to the pool created in Awake.
            m_MyImages[i].Recycle(true);
            m_MyImages.RemoveAt(i);
        }
        m_MyImages.Clear();
    }
    void Awake()
    {
        // The pool must exist before LoadIntoSprites calls Spawn.
        m_ImagePrefab.CreatePool(10);
    }

    void Update()
    {
        // With nothing shown yet, the message depends on the source and on whether loading has
        // finished.
        if (m_MyImages.Count == 0)
        {
            if (m_Scrollbar.gameObject.activeInHierarchy)
            {
                m_Scrollbar.gameObject.SetActive(false);
            }
            if (m_LoadFromTwitter)
            {
                if (m_FinishedLoadingCaptures)
                {
                    m_LoadingInfo.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, (int)LocalisationEnums.MenuMain.menuLoadingNotFound);
                }
                else
                {
                    m_LoadingInfo.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, (int)LocalisationEnums.MenuMain.menuLoadingFromTwitter);
                }
            }
            else
            {
                if (m_FinishedLoadingCaptures)
                {
                    m_LoadingInfo.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, (int)LocalisationEnums.MenuMain.menuLoadingNotFound);
                }
                else
                {
                    m_LoadingInfo.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, (int)LocalisationEnums.MenuMain.menuLoadingVehicles);
                }
            }
        }
        else
        {
            if (!m_Scrollbar.gameObject.activeInHierarchy)
            {
                m_Scrollbar.gameObject.SetActive(true);
            }
            m_LoadingInfo.text = string.Empty;
        }
    }

    public void OnScroll(BaseEventData scrollEvent)
    {
        if (scrollEvent is PointerEventData)
        {
            PointerEventData ped = scrollEvent as PointerEventData;
            // Unscaled time keeps scrolling working while the game is paused. For example,
            // scrollDelta.y 1 with a frame of 0.016 s and speed 0.1 moves the view by 0.0016.
            m_ScrollRect.verticalNormalizedPosition += ped.scrollDelta.y * Time.unscaledDeltaTime * m_ScrollSpeed;
        }
    }
}
