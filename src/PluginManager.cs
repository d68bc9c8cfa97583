/*
 * Runs the game's monetization and cloud services from one object that survives scene loads: oil
 * purchases, AdMob and Unity Ads, Google Play Games sign-in and saved games, analytics, and local
 * binary saves of the player data. Awake makes the first instance the static manager and disables
 * any later copy, and most callbacks act only when manager is this object. Update waits until the
 * main menu has loaded player data, then sets up ads, and sets them up again when the internet
 * comes back. A purchase goes from Buy* through the billing callbacks to HandleSKUPurchase, which
 * consumes the item; onProductConsumed then grants oil and saves. SavePlayerData writes the local
 * file and may then upload a cloud snapshot, at most once per interval and only if the cloud copy
 * has no more played time.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

#endregion

public class PluginManager : MonoBehaviour
{
    #region Private Variables

    /// <summary>
    /// Shared player state that purchases, ad rewards and multiplayer costs change; a cloud restore
    /// in HandleGameLoaded replaces this reference with a new object.
    /// </summary>
    public PlayerData playerdata;
    public PlayerDataMultiplayer playerDataMultiplayer;


    /// <summary>
    /// Mirrors the Google Play Games connection state as reported to HandleStatusChangedEvent;
    /// cloud saves, achievements and leaderboards only run while it is true.
    /// </summary>
    private bool isConnected;

    private InterstitialAd skippableVideoAd;
    private InterstitialAd interstitialAd;
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Set to true when a rewarded load starts, and cleared by the loaded, failed, rewarded and
    /// closed handlers.
    /// </summary>
    private bool adLoadInProgress;
    /// <summary>
    /// True only between a successful rewarded-video load and its reward or close; ShowRewardedAd
    /// uses it to decide whether the AdMob fallback can be shown.
    /// </summary>
    private bool rewardedAdLoaded;
    private float lastAdLoadTimeStamp;

    private string bannerAdUnitId;
    private string skippableVideoAdUnitId;
    private string interstitialAdUnitId;
    private string rewardedVideoAdUnitId;

    private AdRequest interstitialRequest;
    private AdRequest skippableVideoRequest;

    /// <summary>
    /// Counts level completions since the last level-complete ad; an ad is tried once it reaches 2
    /// and it is reset only when an ad actually shows.
    /// </summary>
    private int levelCompleteAdCounter;
    /// <summary>
    /// Raised by the AdMob reward callback and consumed in Update once the app has focus again, so
    /// popup and label updates run in the game loop.
    /// </summary>
    private bool shouldRewardPlayer;
    private int mpOilCost;
    private bool pluginsStarted;

    /// <summary>
    /// Stays true until Update first sees the menu's loaded data; the switch to false sets up ads
    /// once and starts counting gameTime.
    /// </summary>
    private bool isMainMenu = true;
    /// <summary>
    /// SKU of the most recent purchase request, reused when billing answers that the item is
    /// already owned and so gives no purchase record to read.
    /// </summary>
    private string billingResponse = string.Empty;
    /// <summary>
    /// Starts far enough back that the first cloud-save throttle check passes: -120 + 30 = -90,
    /// which is below any game time.
    /// </summary>
    private float lastTimeSaved = -120f;
    /// <summary>
    /// Positive values are an oil amount to grant; ShowRewardedAdForRepair stores -1, which makes
    /// the reward and popup code take the repair branch.
    /// </summary>
    private int adRewardAmount = 100;
    /// <summary>
    /// Makes the rewarded-video handlers attach only once, even though InitializeAds runs again
    /// after each reconnect.
    /// </summary>
    private bool registerRewardedVideoEvents = true;
    /// <summary>
    /// Starts as reachable, so the first poll only records the current state; a later poll that
    /// sees a change from NotReachable to reachable triggers InitializeAds.
    /// </summary>
    private NetworkReachability prevNetworkReachabilityState = NetworkReachability.ReachableViaCarrierDataNetwork;
    /// <summary>
    /// Seconds between reachability polls; with timeSinceLastInternetCheck at 10 the first poll
    /// happens once unscaled time passes 20.
    /// </summary>
    private float checkInternetRate = 10f;
    private float timeSinceLastInternetCheck = 10f;
    private bool isApplicationFocused = true;

    private static string videoPlacementId = "video";
    private static string rewardedVideoPlacementId = "rewardedVideo";

    /// <summary>
    /// Google Play Billing's "item already owned" response code, compared with
    /// BillingResult.Response in MyOnProductPurchased.
    /// </summary>
    private const int ItemAlreadyOwnedResponse = 7;

    #endregion

    #region Public Variables

    /// <summary>
    /// Copied from MainMenuControl once its data has loaded; read on quit and on focus loss to find
    /// the last owned location.
    /// </summary>
    public StratLocParameters[] stratLocParameters;
    /// <summary>
    /// Kept in PlayerPrefs under the same key, and loaded in Start by the singleton only.
    /// </summary>
    public int NotificationClickCounter = 0;
 
    /// <summary>
    /// Product SKUs; the switch statements in HandleSKUPurchase and onProductConsumed match on
    /// these exact values.
    /// </summary>
    public const string drumsOfOil = "com.ixnelix.enemywaters.dumsofoil";
    public const string tankerOfOil = "com.ixnelix.enemywaters.tankerofoil";
    public const string containerOfOil = "com.ixnelix.enemywaters.containerofoil";

    [Header("nofication relative sec")]
    public int NofId1 = 60;
    public int NofId2 = 120;
    public int NofId3 = 180;

    public Texture2D snapShotImage;

    #endregion

    #region Static Variables

    /// <summary>
    /// The single live instance chosen in Awake; other scripts reach the manager through it.
    /// </summary>
    public static PluginManager manager;
    /// <summary>
    /// Set to the signed-in Play Games player each time the connection reports STATE_CONNECTED.
    /// </summary>
    public static GooglePlayerTemplate currentPlayer;

    #endregion

    public bool screenShrinkFlag = true;

    /// <summary>
    /// Minimum seconds between cloud snapshot checks started from OnNetworkConnect.
    /// </summary>
    private float minTimeIntervalForCloudSave = 30f;

    private PluginManager()
    {
    }

    /// <summary>
    /// Only the singleton loads the counter; when the key is missing it writes 0 and saves it, so
    /// later reads find a stored value.
    /// </summary>
    private void Start()
    {
        if (manager == this)
        {
            if (!PlayerPrefs.HasKey("NotificationClickCounter"))
            {
                NotificationClickCounter = 0;
                PlayerPrefs.SetInt("NotificationClickCounter", 0);
                PlayerPrefs.Save();
            }else
            {
                NotificationClickCounter = PlayerPrefs.GetInt("NotificationClickCounter");
            }
        }

    }

    /// <summary>
    /// The first instance claims the static slot, survives scene loads and keeps the screen from
    /// sleeping; a later duplicate only disables itself, so its Update no longer runs while the
    /// object stays in the scene.
    /// </summary>
    private void Awake()
    {
        if (manager == null)
        {
            screenShrinkFlag = true;
            manager = this;
            DontDestroyOnLoad(gameObject);
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
            enabled = false;
        }
    }

    private void Update()
    {
        if (manager == this)
        {
            // Runs once, on the first frame where the menu reports its player data loaded;
            // isMainMenu then becomes false, which also stops this branch from running again.
            if (isMainMenu && MainMenuControl.control != null && MainMenuControl.control.loadingofplayerDataDone)
            {
                stratLocParameters = MainMenuControl.control.stratLocParameters;
                isMainMenu = false;
                InitializeAds();
            }

            if (!isMainMenu)
            {
                // gameTime grows by unscaled seconds, so it keeps counting while timeScale is
                // zero; the cloud code treats it as played time when comparing with saved
                // snapshots.
                playerdata.gameTime += Time.unscaledDeltaTime;
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AndroidNativeUtility.HidePreloader();
            }

            // Polls reachability every checkInternetRate seconds; for example, a poll at 20 s sees
            // NotReachable and the one at 30 s sees Wi-Fi, so ads are set up again.
            if (Time.unscaledTime > timeSinceLastInternetCheck + checkInternetRate)
            {
                timeSinceLastInternetCheck = Time.unscaledTime;
                if (prevNetworkReachabilityState == NetworkReachability.NotReachable && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    InitializeAds();
                }
                prevNetworkReachabilityState = Application.internetReachability;
            }

            // Finishes an AdMob reward after focus returns: an oil reward closes the
            // not-enough-oil popup and refreshes the labels, while a repair reward closes the
            // not-enough-money popup.
            if (shouldRewardPlayer && isApplicationFocused && MainMenuControl.control != null)
            {
                shouldRewardPlayer = false;
                if (adRewardAmount > 0)
                {
                    if (MainMenuControl.control.PopUpdontHaveEnoughtOil.activeInHierarchy)
                    {
                        MainMenuControl.control.OkButtonDontHaveEnoughtOil();
                    }
                    MainMenuControl.control.UpdateOilAndMoneyLabel();
                }
                else
                {
                    if (MainMenuControl.control.PopUpDontHaveEnoghtMoney.activeInHierarchy)
                    {
                        MainMenuControl.control.OkButtondontHaveEnoughtMoney();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first call schedules InitializePlugins 1.5 s later; later calls only retry the Play
    /// Games connection for players past progress 14 who are not connected.
    /// </summary>
    public void StartPluginManager()
    {
        if (!pluginsStarted)
        {
            pluginsStarted = true;
            Invoke("InitializePlugins", 1.5f);
        }
        else if (playerdata != null && playerdata.playerProgress > 14 && !isConnected)
        {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
        }
    }

    /// <summary>
    /// Subscribes to the connection, conflict and billing events before calling Connect, so their
    /// first results reach these handlers; Play Games sign-in is attempted only past progress 14.
    /// </summary>
    private void InitializePlugins()
    {
        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResultReceived;
        GooglePlayConnection.ActionConnectionStateChanged += HandleStatusChangedEvent;
        GooglePlaySavedGamesManager.ActionConflict += OnHandlePendingConflict;

        if (playerdata != null && playerdata.playerProgress > 14)
        {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
        }

        AndroidInAppPurchaseManager.ActionBillingSetupFinished += StoreConnected;
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += CheckNotConsumed;
        AndroidInAppPurchaseManager.ActionProductPurchased += MyOnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += onProductConsumed;
        AndroidInAppPurchaseManager.Client.Connect();
    }

    /// <summary>
    /// Starts a purchase when billing is connected and remembers the SKU; otherwise it only
    /// reconnects, and the player has to tap again to buy.
    /// </summary>
    public void BuyDrumsOfOil()
    {
        if (AndroidInAppPurchaseManager._Client.IsConnected)
        {
            LogEvent("BuyDrumsOfOil Button Clicked");
            billingResponse = drumsOfOil;
            AndroidInAppPurchaseManager.Client.Purchase(drumsOfOil);
        }
        else
        {
            AndroidInAppPurchaseManager.Client.Connect();
        }
    }

    public void BuyTankerOfOil()
    {
        if (AndroidInAppPurchaseManager._Client.IsConnected)
        {
            LogEvent("BuyTankerOfOil Button Clicked");
            billingResponse = tankerOfOil;
            AndroidInAppPurchaseManager.Client.Purchase(tankerOfOil);
        }
        else
        {

            AndroidInAppPurchaseManager.Client.Connect();
        }
    }

    public void BuyContainerOfOil()
    {
        if (AndroidInAppPurchaseManager._Client.IsConnected)
        {
            LogEvent("BuyContainerOfOil Button Clicked");
            billingResponse = containerOfOil;
            AndroidInAppPurchaseManager.Client.Purchase(containerOfOil);
        }
        else
        {
            AndroidInAppPurchaseManager.Client.Connect();
        }
    }

    /// <summary>
    /// On success, asks for product details, whose result reaches CheckNotConsumed; it unsubscribes
    /// itself after the first setup result, whether it succeeded or not, so reconnects from Buy* do
    /// not query again.
    /// </summary>
    private void StoreConnected(BillingResult result)
    {
        if (result.IsSuccess)
        {
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();


        }

        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= StoreConnected;
    }

    /// <summary>
    /// Grants goods only after consumption completes: drums add 5000 oil and 50000 gameTime, tanker
    /// 15000 and 150000, container 50000 and 500000. Any of them turns ads off. ResetLastSavedTime
    /// runs before the save so the cloud upload is not throttled. An unknown SKU changes nothing.
    /// </summary>
    private void onProductConsumed(BillingResult result)
    {
        switch (result.Purchase.SKU)
        {
            case drumsOfOil:
                playerdata.oil += 5000;
                playerdata.gameTime += 50000;
                DisableAds();
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                ResetLastSavedTime();
                SavePlayerData();
                LogEvent("DrumsOfOil Product Consumed");
                break;
            case tankerOfOil:
                playerdata.oil += 15000;
                playerdata.gameTime += 150000;
                DisableAds();
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                ResetLastSavedTime();
                SavePlayerData();
                LogEvent("TankerOfOil Product Consumed");
                break;
            case containerOfOil:
                playerdata.oil += 50000;
                playerdata.gameTime += 500000;
                DisableAds();
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                ResetLastSavedTime();
                SavePlayerData();
                LogEvent("ContainerOfOil Product Consumed");
                break;
        }
    }

    /// <summary>
    /// A success consumes the purchased SKU; an "already owned" failure consumes the remembered SKU
    /// instead, if there is one; every other failure is ignored.
    /// </summary>
    private void MyOnProductPurchased(BillingResult result)
    {
        if (result.IsSuccess)
            HandleSKUPurchase(result.Purchase.SKU);
        else
        {
            if(result.Response == ItemAlreadyOwnedResponse)
            {
                if (billingResponse != string.Empty)
                {
                    HandleSKUPurchase(billingResponse);
                }
            }
        }

    }

    /// <summary>
    /// Passes each purchase still in the inventory to HandleSKUPurchase, so purchases left
    /// unconsumed earlier get consumed and granted now.
    /// </summary>
    private void CheckNotConsumed(BillingResult result)
    {
        if (result.IsSuccess && AndroidInAppPurchaseManager.Client.IsInventoryLoaded)
        {
            int productCount = AndroidInAppPurchaseManager.Client.Inventory.Purchases.Count;
            for (int i = 0; i < productCount; i++)
            {
                string ownedSku = AndroidInAppPurchaseManager.Client.Inventory.Purchases[i].SKU;
                HandleSKUPurchase(ownedSku);
            }
        }
    }

    /// <summary>
    /// Only starts consumption of known SKUs; the oil arrives later in onProductConsumed, so the
    /// label refreshed here still shows the old amount. Other SKUs are ignored.
    /// </summary>
    private void HandleSKUPurchase(string sku)
    {
        switch (sku)
        {
            case drumsOfOil:
                AndroidInAppPurchaseManager.Client.Consume(sku);
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                LogEvent("DrumsOfOil Purchased");
                break;
            case tankerOfOil:
                AndroidInAppPurchaseManager.Client.Consume(sku);
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                LogEvent("TankerOfOil Purchased");
                break;
            case containerOfOil:
                AndroidInAppPurchaseManager.Client.Consume(sku);
                MainMenuControl.control.UpdateOilAndMoneyLabel();
                LogEvent("ContainerOfOil Purchased");
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Keeps whichever snapshot has more total played time; on a tie the local one wins.
    /// </summary>
    private void OnHandlePendingConflict(GP_SnapshotConflict result)
    {
        GP_Snapshot local = result.Snapshot;
        GP_Snapshot remote = result.ConflictingSnapshot;


        GP_Snapshot resolved = local;

        if (local.meta.TotalPlayedTime < remote.meta.TotalPlayedTime)
        {
            resolved = remote;
        }
        result.Resolve(resolved);
    }

    #region Ads

    /// <summary>
    /// Rewarded-video events attach once. Banner and interstitials are created only while ads are
    /// enabled, and each call creates new ad objects. A rewarded load is always requested, because
    /// reward videos stay available after ads are turned off.
    /// </summary>
    private void InitializeAds()
    {
        bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
        skippableVideoAdUnitId = "YOUR_SKIPPABLE_VIDEO_AD_UNIT_ID";
        interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        rewardedVideoAdUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        if (registerRewardedVideoEvents)
        {
            registerRewardedVideoEvents = false;
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        }

        if (!playerdata.adsDisabled)
        {
            RequestBannerAd();

            skippableVideoRequest = new AdRequest.Builder().Build();
            skippableVideoAd = new InterstitialAd(skippableVideoAdUnitId);
            skippableVideoAd.OnAdClosed += HandleOnSkippableVideoAdClosed;
            RequestSkipableVideoAd();

            interstitialRequest = new AdRequest.Builder().Build();
            interstitialAd = new InterstitialAd(interstitialAdUnitId);
            interstitialAd.OnAdClosed += HandleOnInterstitialAdClosed;
            RequestInterstitialAd();
        }

        LoadRewardedAd();
    }

    /// <summary>
    /// Does nothing until InitializeAds has set rewardBasedVideo; otherwise it marks a load in
    /// progress and clears the loaded flag until a handler reports back.
    /// </summary>
    private void LoadRewardedAd()
    {
        if (rewardBasedVideo != null)
        {
            lastAdLoadTimeStamp = Time.unscaledTime;
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, rewardedVideoAdUnitId);
            adLoadInProgress = true;
            rewardedAdLoaded = false;
        }
    }

    /// <summary>
    /// The smart banner sits at the bottom; HandleOnBannerAdLoaded hides it as soon as it loads,
    /// and ToggleBannerAd(true) is what shows it.
    /// </summary>
    public void RequestBannerAd()
    {
        bannerView = new BannerView(bannerAdUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .AddTestDevice("TEST_DEVICE_ID_3")
            .Build();
        bannerView.OnAdLoaded += HandleOnBannerAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedToLoad;
        bannerView.LoadAd(request);
    }

    public void RequestSkipableVideoAd()
    {
        skippableVideoAd.LoadAd(skippableVideoRequest);
    }

    public void RequestInterstitialAd()
    {
        interstitialAd.LoadAd(interstitialRequest);
    }

    private void HandleOnBannerAdLoaded(object sender, EventArgs args)
    {
        ToggleBannerAd(false);
    }

    private void HandleOnBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    /// <summary>
    /// Reloads 0.5 s after closing so the next show finds a loaded ad; the null check stops the
    /// reload after DisableAds has destroyed the ad.
    /// </summary>
    public void HandleOnSkippableVideoAdClosed(object sender, EventArgs args)
    {
        if (skippableVideoAd != null)
        {
            Invoke("RequestSkipableVideoAd", 0.5f);
        }
    }

    public void HandleOnInterstitialAdClosed(object sender, EventArgs args)
    {
        if (interstitialAd != null)
        {
            Invoke("RequestInterstitialAd", 0.5f);
        }
    }

    /// <summary>
    /// Enables the menu's video button when a menu exists; a menu opened later has to ask
    /// IsVideoAdAvailable instead.
    /// </summary>
    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        rewardedAdLoaded = true;
        adLoadInProgress = false;
        if (MainMenuControl.control)
        {
            MainMenuControl.control.UpdateVideoAdButton(true);
        }
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        rewardedAdLoaded = false;
        adLoadInProgress = false;
        if (MainMenuControl.control)
        {
            MainMenuControl.control.UpdateVideoAdButton(false);
        }
    }

    private void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Grants the reward at once and also sets shouldRewardPlayer, so Update closes popups and
    /// refreshes labels once the app has focus.
    /// </summary>
    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        rewardedAdLoaded = false;
        adLoadInProgress = false;
        shouldRewardPlayer = true;
        GiveAdReward();
    }

    /// <summary>
    /// Closing the video closes any not-enough popup and starts loading the next rewarded video.
    /// </summary>
    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        rewardedAdLoaded = false;
        adLoadInProgress = false;
        CloseNotEnoughPopup();
        LoadRewardedAd();
    }

    /// <summary>
    /// An oil reward goes to the menu's player data when a menu exists, otherwise to this manager's
    /// own reference; a repair reward needs the menu and is dropped without it.
    /// </summary>
    private void GiveAdReward()
    {
        if (adRewardAmount > 0)
        {
            if (MainMenuControl.control)
            {
                MainMenuControl.control.playerData.oil += adRewardAmount;
            }
            else
            {
                playerdata.oil += adRewardAmount;
            }
        }
        else if (MainMenuControl.control)
        {
            MainMenuControl.control.RepairVesselForRewardedVideoView();
        }
    }

    /// <summary>
    /// Uses the same sign rule as GiveAdReward to choose which "not enough" popup to close.
    /// </summary>
    private void CloseNotEnoughPopup()
    {
        if (MainMenuControl.control == null)
        {
            return;
        }
        if (adRewardAmount > 0)
        {
            if (MainMenuControl.control.PopUpdontHaveEnoughtOil.activeInHierarchy)
            {
                MainMenuControl.control.OkButtonDontHaveEnoughtOil();
            }
        }
        else if (MainMenuControl.control.PopUpDontHaveEnoghtMoney.activeInHierarchy)
        {
            MainMenuControl.control.OkButtondontHaveEnoughtMoney();
        }
    }

    public void ShowInterstitialAd()
    {
        if (interstitialAd != null && interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }

    /// <summary>
    /// The counter adds 1, or 2 when countTwice is true; for example, two normal completions reach
    /// 2, while one doubled completion reaches it at once. The order between Unity Ads and AdMob is
    /// a 50/50 coin flip, and so is the order of the two AdMob formats. If nothing is ready the
    /// counter is not reset, so the next completion tries again. A null skippable ad, as after
    /// DisableAds, stops everything.
    /// </summary>
    public void ShowLevelCompleteAd(bool countTwice)
    {
        Debug.Log("Inside ShowLevelCompleteAd function");
        if (skippableVideoAd == null)
        {
            return;
        }

        levelCompleteAdCounter += countTwice ? 2 : 1;
        if (levelCompleteAdCounter < 2)
        {
            return;
        }

        bool unityAdsFirst = UnityEngine.Random.Range(0f, 1f) < 0.5f;
        bool skippableFirst = UnityEngine.Random.Range(0f, 1f) < 0.5f;

        if (unityAdsFirst)
        {
            if (TryShowUnityVideoAd())
            {
                return;
            }
            TryShowAdMobInterstitial(skippableFirst);
        }
        else
        {
            if (TryShowAdMobInterstitial(skippableFirst))
            {
                return;
            }
            TryShowUnityVideoAd();
        }
    }

    /// <summary>
    /// Resets the counter only when the Unity video actually shows.
    /// </summary>
    private bool TryShowUnityVideoAd()
    {
        if (!Advertisement.IsReady(videoPlacementId))
        {
            return false;
        }
        levelCompleteAdCounter = 0;
        Advertisement.Show(videoPlacementId);
        return true;
    }

    /// <summary>
    /// Tries the chosen format first and falls back to the other; the result is true if either one
    /// showed.
    /// </summary>
    private bool TryShowAdMobInterstitial(bool skippableFirst)
    {
        InterstitialAd first = skippableFirst ? skippableVideoAd : interstitialAd;
        InterstitialAd second = skippableFirst ? interstitialAd : skippableVideoAd;
        return TryShowInterstitial(first) || TryShowInterstitial(second);
    }

    private bool TryShowInterstitial(InterstitialAd ad)
    {
        if (ad == null || !ad.IsLoaded())
        {
            return false;
        }
        levelCompleteAdCounter = 0;
        ad.Show();
        return true;
    }

    public void ShowRewardedAdForOil(int oilAmount)
    {
        ShowRewardedAd(oilAmount);
    }

    public void ShowRewardedAdForRepair()
    {
        ShowRewardedAd(-1);
    }

    /// <summary>
    /// Prefers the Unity rewarded placement and falls back to a loaded AdMob rewarded video;
    /// adRewardAmount changes only when an ad is shown, and nothing happens if neither is ready.
    /// </summary>
    private void ShowRewardedAd(int rewardAmount)
    {
        if (Advertisement.IsReady(rewardedVideoPlacementId))
        {
            adRewardAmount = rewardAmount;
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewardedVideoPlacementId, options);
        }
        else if (rewardedAdLoaded)
        {
            adRewardAmount = rewardAmount;
            rewardBasedVideo.Show();
        }
    }

    /// <summary>
    /// Unity Ads results: Finished grants the reward at once, without the deferred Update step;
    /// Skipped only closes the popup and gives nothing; Failed only logs.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GiveAdReward();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                CloseNotEnoughPopup();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// True when either the AdMob rewarded video is loaded or the Unity rewarded placement is
    /// ready.
    /// </summary>
    public bool IsVideoAdAvailable()
    {
        if (rewardedAdLoaded)
        {
            return true;
        }
        return Advertisement.IsReady(rewardedVideoPlacementId);
    }

    /// <summary>
    /// Does nothing until a banner exists. On iPhone, a request to show is turned into a hide while
    /// player progress is below 5.
    /// </summary>
    public void ToggleBannerAd(bool status)
    {
        if (bannerView != null)
        {
            if (status)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer && playerdata.playerProgress < 5)
                {
                    bannerView.Hide();
                }
                else
                {
                    bannerView.Show();
                }
            }
            else
            {
                bannerView.Hide();
            }
        }
    }

    /// <summary>
    /// Sets the persistent adsDisabled flag and destroys and clears the banner and both
    /// interstitials; the rewarded video stays. Saving the flag is left to the caller, as
    /// onProductConsumed does.
    /// </summary>
    private void DisableAds()
    {
        playerdata.adsDisabled = true;
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
        if (skippableVideoAd != null)
        {
            skippableVideoAd.Destroy();
            skippableVideoAd = null;
        }
        if (interstitialAd != null)
        {
            interstitialAd.Destroy();
            interstitialAd = null;
        }
        if (GameManager.manager != null)
        {
            GameManager.manager.ToggleDisableAdsButtons(false);
        }
    }

    #endregion

    #region Multiplayer oil

    public int GetMPOilCost()
    {
        return mpOilCost;
    }

    public void UpdateMPOilCost(int cost)
    {
        mpOilCost = cost;
    }

    /// <summary>
    /// Oil is clamped at zero; for example, 30 oil against a cost of 50 ends at 0.
    /// </summary>
    public void MPGameStartOilReduce()
    {
        playerdata.oil -= mpOilCost;
        if (playerdata.oil < 0)
        {
            playerdata.oil = 0;
        }
        SavePlayerData();
    }

    /// <summary>
    /// Pays back 1.5 times the stored cost, rounded by Mathf.RoundToInt: a cost of 50 gives 75, and
    /// 75 gives 112, because a .5 rounds to the even integer.
    /// </summary>
    public void MPGameCompleteOilReward()
    {
        playerdata.oil += Mathf.RoundToInt(mpOilCost * 1.5f);
        SavePlayerData();
    }

    #endregion

    #region Analytics

    public void LogEvent(string eventName)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, null);
    }

    public void LogEvent(string eventName, Dictionary<string, object> eventData)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Sends the level's location id, type and variant as string parameters under the given event
    /// name.
    /// </summary>
    public void LogLevel(string eventName, GameLevelData levelData)
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Level Island", levelData.stratLocId.ToString());
        eventData.Add("Level Type", levelData.levelType.ToString());
        eventData.Add("Level Variant", levelData.variant.ToString());
        LogEvent(eventName, eventData);
    }

    public void LogVesselChange(string eventName, VesselClass vesselClass)
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Vessel Class", vesselClass.ToString());
        LogEvent(eventName, eventData);
    }

    #endregion

    /// <summary>
    /// Only the singleton acts; it passes the dollarDuration of the last owned location to
    /// SavePlayerdata, and does nothing if no location is owned.
    /// </summary>
    void OnApplicationQuit()
    {
        if (manager != this)
        {
            return;
        }

        StratLocParameters tempStratLocParameters = getLastSelectedStratLocParameter();

        if (tempStratLocParameters != null)
        {
            SavePlayerdata(tempStratLocParameters.dollarDuration);
        }
    }

    /// <param name="isFocus"></param>
    void OnApplicationFocus(bool isFocus)
    {
        // Only the singleton acts. It records focus for the deferred reward in Update; on losing
        // focus it saves in the same way OnApplicationQuit does.
        if (manager != this)
        {
            return;
        }

        isApplicationFocused = isFocus;
        if (isFocus)
        {
            OnApplicationComeBackOnFocus();
        }
        else
        {
            StratLocParameters tempStratLocParameters = getLastSelectedStratLocParameter();

            if (tempStratLocParameters != null)
            {
                SavePlayerdata(tempStratLocParameters.dollarDuration);
            }
        }
    }

    void OnApplicationComeBackOnFocus()
    {
    }

    void SavePlayerdata(int tempDollarDuration)
    {
    }

    /// <summary>
    /// Returns the last entry, in array order, whose id the player owns; for example, with ids
    /// [1,2,3] and owned {1,3} it returns the entry for 3. It returns null when the array is
    /// missing or no entry is owned.
    /// </summary>
    private StratLocParameters getLastSelectedStratLocParameter()
    {
        if (stratLocParameters == null)
        {
            return null;
        }

        StratLocParameters lastOwned = null;
        for (int i = 0; i < stratLocParameters.Length; i++)
        {
            if (IsStratLocOwned(stratLocParameters[i].stratLocId))
            {
                lastOwned = stratLocParameters[i];
            }
        }
        return lastOwned;
    }

    /// <summary>
    /// Linear scan of the player's owned locations, matching on stratLocId.
    /// </summary>
    private bool IsStratLocOwned(int stratLocId)
    {
        int count = playerdata.playerStratLocs.Count;
        for (int i = 0; i < count; i++)
        {
            if (stratLocId == playerdata.playerStratLocs[i].stratLocId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Overwrites PlayerDataMultiplayerInfo.dat in the persistent data folder with the serialized
    /// multiplayer data.
    /// </summary>
    public void SavePlayerMultiplayerData()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataMultiplayerInfo.dat");
        bf.Serialize(file, playerDataMultiplayer);
        file.Close();
    }

    /// <summary>
    /// it collects and saves and save the related data for the game figures.
    /// </summary>
    public void SavePlayerData()
    {
        if (playerdata.saveCounter < long.MaxValue)
        {
            playerdata.saveCounter++;
        }
       
        BinaryFormatter bf = new BinaryFormatter();

        FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
        bf.Serialize(file, playerdata);
        file.Close();
        OnNetworkConnect();
    }

    /// <summary>
    /// Unsubscribes at once, because each restore subscribes again. On success it deserializes the
    /// snapshot bytes with SaveFileBinder and points playerdata, GameGlobals and the menu at the
    /// new object; this does not write the restored data to the local file.
    /// </summary>
    void HandleGameLoaded(GP_SpanshotLoadResult result)
    {
        AndroidNativeUtility.HidePreloader();
        GooglePlaySavedGamesManager.ActionGameSaveLoaded -= HandleGameLoaded;

        if (result.IsSucceeded)
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveFileBinder();
            memoryStream.Write(result.Snapshot.bytes, 0, result.Snapshot.bytes.Length);
            memoryStream.Seek(0, SeekOrigin.Begin);
            playerdata = (PlayerData)formatter.Deserialize(memoryStream);
            GameGlobals.activePlayerData = playerdata;
            if (MainMenuControl.control != null)
            {
                MainMenuControl.control.playerData = playerdata;
            }
            MainMenuControl.control.RefreshScene();
        }
    }

    /// <summary>
    /// When not signed in it shows a toast and starts sign-in, and the player has to retry;
    /// otherwise it lists the cloud saves and shows a preloader until
    /// ActionAvailableGameSavesLoaded runs.
    /// </summary>
    public void CheckIfCloudDataIsLatest()
    {
        if (!isConnected)
        {
            ShowToastMessage("Login to Google Play Game Services to use Google Cloud Save Games");
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
            return;
        }
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
        SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.LoadAvailableSavedGames();
        AndroidNativeUtility.ShowPreloader("Please Wait", "Connecting to Cloud ...");
    }

    /// <summary>
    /// Compares the first listed save's played time with gameTime converted to a whole number;
    /// either way the player is asked, and only the wording warns when the cloud copy has no more
    /// played time.
    /// </summary>
    void ActionAvailableGameSavesLoaded(GooglePlayResult result)
    {

        AndroidNativeUtility.HidePreloader();
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;

        if (result.IsSucceeded)
        {

            if (SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves.Count > 0)
            {
                if (SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves[0].TotalPlayedTime > Convert.ToInt64(playerdata.gameTime))
                {
                    AndroidDialog dialog = AndroidDialog.Create("Restore Data", "Would you like to restore game data from google cloud?", "yes", "no");
                    dialog.ActionComplete += RestoreDataDialogClose;
                }
                else
                {
                    AndroidDialog dialog = AndroidDialog.Create("Restore Data", "Your data on the cloud is older the data on the device. Are you sure you want to restore?", "yes", "no");
                    dialog.ActionComplete += RestoreDataDialogClose;
                }
            }
            else
            {
                AndroidToast.ShowToastNotification("No Saved Games Found", AndroidToast.LENGTH_SHORT);
            }


        }
        else
        {
            AndroidToast.ShowToastNotification("Network Error!", AndroidToast.LENGTH_SHORT);
        }
    }
    /// <summary>
    /// On "yes" it restores the first listed save by its title, and HandleGameLoaded finishes the
    /// restore; "no" does nothing.
    /// </summary>
    public void RestoreDataDialogClose(AndroidDialogResult result)
    {
        if (result == AndroidDialogResult.YES)
        {
            if (SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves != null &&
              SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves.Count > 0)
            {

                GooglePlaySavedGamesManager.ActionGameSaveLoaded += HandleGameLoaded;
                SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.
                Instance.LoadSpanshotByName(SA.Common.Pattern.
                Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves[0].Title);
                AndroidNativeUtility.ShowPreloader("Please Wait ...", "Restoring Player Data");
            }
            else
            {
                AndroidToast.ShowToastNotification("No Saved Games Found", AndroidToast.LENGTH_SHORT);
            }
        }
    }

    /// <summary>
    /// To avoid any recurring save, we reset time stamp so it will save current data on stat time stamp
    /// </summary>
    public void AvoidSaveToCloudUsingTime()
    {
        lastTimeSaved = Time.unscaledTime;
    }

    /// <summary>
    /// to reset lastsavedtime, so that a save can be called immediatly
    /// </summary>
    public void ResetLastSavedTime()
    {
        lastTimeSaved = -minTimeIntervalForCloudSave;
    }


    #region public functions

    /// <summary>
    /// Any state other than connected, including connecting, counts as disconnected.
    /// </summary>
    void HandleStatusChangedEvent(GPConnectionState status)
    {
        if (status == GPConnectionState.STATE_CONNECTED)
        {
            isConnected = true;
            currentPlayer = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player;
        }
        else
        {
            isConnected = false;
        }
    }

    void OnConnectionResultReceived(GooglePlayConnectionResult result)
    {
    }

    /// <summary>
    /// returns if connected to google play game services
    /// </summary>
    /// <returns></returns>
    public bool IsConnectedToGP()
    {
        return isConnected;
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// calculates if avaliable data is latest is request the loaded data over network
    /// requests on a time based interval
    /// </summary>
    void OnNetworkConnect()
    {
        if (isConnected)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (Time.time < lastTimeSaved + minTimeIntervalForCloudSave)
                {
                    return;
                }
                lastTimeSaved = Time.unscaledTime;
                GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += updateOnHasNewer;
                SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.LoadAvailableSavedGames();
            }
        }
    }

    /// <summary>
    /// Skips the upload when the first cloud save has more played time than the device, so newer
    /// cloud data is not overwritten; if listing failed or no saves exist, it still uploads while
    /// connected and online.
    /// </summary>
    void updateOnHasNewer(GooglePlayResult result)
    {
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= updateOnHasNewer;
        if (result.IsSucceeded)
        {
            int noOfSaves = SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves.Count;
            if (noOfSaves > 0)
            {
                Int64 latestTimeStamp = SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves[0].TotalPlayedTime;
                if (latestTimeStamp > Convert.ToInt64(playerdata.gameTime))
                {
                    return;
                }
            }
        }
        if (isConnected)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                SaveState();
            }
        }
    }

    /// <summary>
    /// Save game state and game progress to the Play Game Servics and store it in the google drive
    /// </summary>
    void SaveState()
    {
        string description =
                        "Modified at: " + System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");

        // Serialization In Proceess
        BinaryFormatter formatter = new BinaryFormatter();

        MemoryStream memoryStream = new MemoryStream();
        formatter.Serialize(memoryStream, playerdata);
        byte[] data = memoryStream.ToArray();
        GooglePlaySavedGamesManager.ActionGameSaveResult += HandleGameSaveResult;

        SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot(
            "EnemyWatersSavedGame",
            description,
           snapShotImage,
            data,
            Convert.ToInt64(playerdata.gameTime)
            );
    }

    /// <summary>
    /// Only unsubscribes, because SaveState subscribes again for each upload.
    /// </summary>
    void HandleGameSaveResult(GP_SpanshotLoadResult result)
    {
        GooglePlaySavedGamesManager.ActionGameSaveResult -= HandleGameSaveResult;
    }

    #endregion

    #region Quick Messagaes support

    /// <summary>
    /// Show toas message
    /// </summary>
    /// <param name="message">message</param>
    public void InformPlayer(string funcName, string message)
    {
        // Shows the message as a short toast.
        AndroidToast.ShowToastNotification(message, AndroidToast.LENGTH_SHORT);
    }

    public void ShowToastMessage(string message)
    {
        AndroidToast.ShowToastNotification(message, AndroidToast.LENGTH_SHORT);
    }
    #endregion



    #region Play staff

    public void ShowAchievements()
    {
        // When not signed in it only starts sign-in; the player has to tap again to see the
        // achievements.
        if (isConnected)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
        }
        else
        {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
        }
    }

    public void ShowLeaderBoards()
    {
        // Works the same way as ShowAchievements, but for the leaderboards UI.
        if (isConnected)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        }
        else
        {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
        }
    }

    #endregion play stuff
}
