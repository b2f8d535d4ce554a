/*
 * Shows an interstitial ad when this object is enabled, choosing the case from the inspector-set
 * CallTypeName, and does nothing while the "RemoveAds" PlayerPrefs integer is nonzero. Awake
 * requests Chartboost ads for four locations, and OnEnable walks a chain of providers (Chartboost,
 * AppLovin, AdMob, Unity Ads, Vungle), showing the first one that is ready. The order of that
 * chain differs per case. The static flags are shared by every instance and outlive scene loads,
 * so what a MainMenu or Selection enable shows depends on what earlier enables did.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;

public class ChartBoostGeneric : MonoBehaviour
{
    public enum CallType
    {
        MainMenu,
        Selection,
        Pause,
        GameEnd
    }

    /// <summary>
    /// Picks the OnEnable branch for this instance; it is a serialized public field, so each scene
    /// object can set its own case.
    /// </summary>
    public ChartBoostGeneric.CallType CallTypeName;

    /// <summary>
    /// Cleared by every MainMenu enable and set by the first Selection enable after it; while set,
    /// Selection-type enables run GameEnd instead.
    /// </summary>
    public static bool ending;

    /// <summary>
    /// Static, so it stays false for the rest of the app session once the first MainMenu enable has
    /// run.
    /// </summary>
    private static bool firstTimeOnMainMenu = true;

    private static bool firstEnd = true;

    /// <summary>
    /// Seconds that the first main-menu ad waits before MainMenuDelay runs.
    /// </summary>
    private float delay = 3f;

    /// <summary>
    /// Awake runs before OnEnable on the same object, so these requests are already made when the
    /// first ad check happens; a location that already has a ready ad is skipped.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!Chartboost.hasInterstitial(CBLocation.MainMenuStart))
            {
                Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
            }

            if (!Chartboost.hasInterstitial(CBLocation.Static))
            {
                Chartboost.cacheInterstitial(CBLocation.Static);
            }

            if (!Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
            {
                Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
            }

            if (!Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
            {
                Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
            }
        }
    }

    /// <summary>
    /// Runs through Invoke, by name. If no MainMenuStart ad is ready, it only requests one and
    /// tries no other provider.
    /// </summary>
    private void MainMenuDelay()
    {
        if (Chartboost.hasInterstitial(CBLocation.MainMenuStart))
        {
            Chartboost.showInterstitial(CBLocation.MainMenuStart);
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
        }
    }
    

    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            switch (this.CallTypeName)
            {
                case ChartBoostGeneric.CallType.MainMenu:
                    ChartBoostGeneric.ending = false;
                    Debug.Log("I'm from MainMenu");
                    // Only visits after the first reach this branch; the first visit takes the
                    // delayed path below.
                    if (!ChartBoostGeneric.firstTimeOnMainMenu)
                    {
                        if (Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
                        {
                            Chartboost.showInterstitial(CBLocation.MainMenuEnd);
                        }
                        else
                        {
                            // Requests a MainMenuEnd ad for the next visit, then falls back in
                            // this order: AppLovin, AdMob, Unity Ads, Vungle.
                            Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
                            if (AppLovin.HasPreloadedInterstitial())
                            {
                                AppLovin.ShowInterstitial();
                            }
                            else
                            {
                                // The AppLovin preload is requested only when nothing is
                                // preloaded, so a later enable can show it.
                                AppLovin.PreloadInterstitial();
                                if (AdMob.IsInterstitialReady())
                                {
                                    AdMob.ShowInterstitial();
                                }
                                else
                                {
                                    if (Advertisement.IsReady() == true)
                                    {
                                        Advertisement.Show();
                                    }
                                    else
                                    {
                                        // When no provider is ready, nothing is shown on this
                                        // visit.
                                        if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                        {
                                            Vungle.playAd(VungleScript.vunglePlacementID);
                                            // Vungle has no pause of its own here, so the game is
                                            // frozen and muted; VungleScript restores time scale
                                            // and volume when the ad ends.
                                            Time.timeScale = 0;
                                            AudioListener.volume = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Invoke looks up the method by its string name, so renaming MainMenuDelay
                        // would stop this ad without any compile error.
                        base.Invoke("MainMenuDelay", this.delay);
                        ChartBoostGeneric.firstTimeOnMainMenu = false;
                    }
                    break;
                case ChartBoostGeneric.CallType.Selection:
                    // Example: MainMenu enable clears ending; the next Selection enable shows the
                    // Static ad and sets ending; a second Selection enable before the menu returns
                    // runs GameEnd.
                    if (!ChartBoostGeneric.ending)
                    {
                        this.Selection();
                        ChartBoostGeneric.ending = true;
                    }
                    else
                    {
                        this.GameEnd();
                    }
                    break;
                case ChartBoostGeneric.CallType.Pause:
                    // Pause skips Chartboost and starts with AppLovin, then AdMob, Unity Ads and
                    // Vungle.
                    if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                    }
                    else
                    {
                        AppLovin.PreloadInterstitial();
                        if (AdMob.IsInterstitialReady())
                        {
                            AdMob.ShowInterstitial();
                        }
                        else
                        {
                            if (Advertisement.IsReady() == true)
                            {
                                Advertisement.Show();
                            }
                            else
                            {
                                if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                {
                                    Vungle.playAd(VungleScript.vunglePlacementID);
                                    // The game is frozen and muted here in the same way as in the
                                    // MainMenu branch.
                                    Time.timeScale = 0;
                                    AudioListener.volume = 0;
                                }
                            }
                        }
                    }
                    break;
                case ChartBoostGeneric.CallType.GameEnd:
                    this.GameEnd();
                    break;
                default:
                    break;
            }
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Order here is Chartboost (Static), AdMob, AppLovin, Unity Ads, Vungle; AdMob comes before
    /// AppLovin, unlike in MainMenu and Pause.
    /// </summary>
    private void Selection()
    {
        Debug.Log("I'm from Selection");
        if (Chartboost.hasInterstitial(CBLocation.Static))
        {
            Chartboost.showInterstitial(CBLocation.Static);
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.Static);
            if (AdMob.IsInterstitialReady())
            {
                AdMob.ShowInterstitial();
            }
            else
            {
                if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
                else
                {
                    AppLovin.PreloadInterstitial();
                    if (Advertisement.IsReady() == true)
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                        {
                            Vungle.playAd(VungleScript.vunglePlacementID);
                            Time.timeScale = 0;
                            AudioListener.volume = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Follows the same chain as Selection, but with the Chartboost GameLoopEnd location.
    /// </summary>
    private void GameEnd()
    {
        Debug.Log("I'm from GameEnd");
        if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
        {
            Chartboost.showInterstitial(CBLocation.GameLoopEnd);
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
            if (AdMob.IsInterstitialReady())
            {
                AdMob.ShowInterstitial();
            }
            else
            {
                if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }
                else
                {
                    AppLovin.PreloadInterstitial();
                    if (Advertisement.IsReady() == true)
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                        {
                            Vungle.playAd(VungleScript.vunglePlacementID);
                            Time.timeScale = 0;
                            AudioListener.volume = 0;
                        }
                    }
                }
            }
        }
    }
}
