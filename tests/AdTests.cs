using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
    /// <summary>Readies exactly these ads, enables the ad object again and returns what it logged.</summary>
    string Enable(GameObject ads, params string[] ready)
    {
        Ads.ready.Clear();
        Ads.ready.UnionWith(ready);
        ads.SetActive(false);
        // The result of this Log call is dropped, so only what the re-enabling logs is returned.
        Log();
        ads.SetActive(true);
        return Log();
    }

    /// <summary>
    /// ChartBoostGeneric's statics last for the process, so its cases run here, in order.
    /// </summary>
    [Fact]
    public void ChartBoostGeneric_shows_the_first_ready_network_in_each_call_types_order()
    {
        Make().AddComponent<VungleScript>().gameObject.SetActive(true);
        // With RemoveAds at 1, enabling a Pause object must show nothing and leave the AppLovin ad
        // ready.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Ads.ready.Add("AppLovin");
        GameObject paid = Make();
        paid.AddComponent<ChartBoostGeneric>().CallTypeName = ChartBoostGeneric.CallType.Pause;
        paid.SetActive(true);
        Assert.Equal(new[] { "AppLovin" }, Ads.ready);
        Assert.DoesNotContain("Ad shown", Log());
        PlayerPrefs.SetInt("RemoveAds", 0);

        GameObject ads = Make();
        ChartBoostGeneric generic = ads.AddComponent<ChartBoostGeneric>();
        ads.SetActive(true);
        // Nothing after 2.9 s but an ad by 3.1 s: the first ad comes in that window, at
        // MainMenuStart when CallTypeName is left unset.
        Engine.Run(2.9f);
        Assert.DoesNotContain("Ad shown", Log());
        Engine.Run(0.2f);
        Assert.Contains("Ad shown: Chartboost MainMenuStart", Log());

        string vungle = "Vungle " + VungleScript.vunglePlacementID;
        var orders = new (ChartBoostGeneric.CallType, string[])[]
        {
            (ChartBoostGeneric.CallType.MainMenu, new[] { "Chartboost MainMenuEnd", "AppLovin", "AdMob", "UnityAds", vungle }),
            (ChartBoostGeneric.CallType.Selection, new[] { "Chartboost Static", "AdMob", "AppLovin", "UnityAds", vungle }),
            (ChartBoostGeneric.CallType.Pause, new[] { "AppLovin", "AdMob", "UnityAds", vungle }),
            (ChartBoostGeneric.CallType.GameEnd, new[] { "Chartboost GameLoopEnd", "AdMob", "AppLovin", "UnityAds", vungle }),
        };
        foreach (var (callType, order) in orders)
        {
            generic.CallTypeName = callType;
            // Each pass readies the order from position first on, so each network in turn is the
            // first one ready. For example, with Pause and first 2, only UnityAds and the Vungle
            // placement are ready, and UnityAds must be shown.
            for (int first = 0; first < order.Length; first++)
            {
                ChartBoostGeneric.ending = false;
                Assert.Contains("Ad shown: " + order[first], Enable(ads, order.Skip(first).ToArray()));
            }
            // The last pass showed the Vungle ad; time scale and volume must stay 0 until CloseAd
            // raises onAdEnd, which VungleScript answers.
            Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
            Vungle.CloseAd(VungleScript.vunglePlacementID);
            Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        }

        generic.CallTypeName = ChartBoostGeneric.CallType.Selection;
        ChartBoostGeneric.ending = false;
        string[] chartboost = { "Chartboost Static", "Chartboost GameLoopEnd" };
        Assert.Contains("Ad shown: Chartboost Static", Enable(ads, chartboost));
        // Static is ready again here, yet this second enabling must show GameLoopEnd.
        Assert.Contains("Ad shown: Chartboost GameLoopEnd", Enable(ads, chartboost));
    }
}
