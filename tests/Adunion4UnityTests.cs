/*
 * Tests the Adunion4Unity plug-in against the stubbed engine and SDKs, reading what it did from
 * console text collected by Capture. The plug-in is a singleton first reached in the static
 * constructor, so its start-up log is kept once in startLog. All tests share that instance, its
 * GameObjects and the static PlayerPrefs, and they set the keys they depend on themselves. Touches
 * are fed by holding one for a single frame and running it.
 */
using System;
using System.IO;
using UnityEngine;
using pay.unity;
using Xunit;

public class Adunion4UnityTests
{
	/// <summary>
	/// Console text written by the first access to Instance, since start-up cannot be observed
	/// again later.
	/// </summary>
	private static readonly string startLog;

	static Adunion4UnityTests()
	{
		startLog = Capture(() => { _ = Adunion4Unity.Instance; });
	}

	/// <summary>
	/// Points Console at a fresh writer and returns what the action wrote; the writer stays in
	/// place afterwards, so later output goes to it until the next Capture.
	/// </summary>
	private static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	/// <summary>
	/// The touch lasts one frame: RunFrame calls every LateUpdate and then calls Input.Hold() with
	/// no touches, which clears them.
	/// </summary>
	private static void TouchFrame(float x, float y)
	{
		Input.Hold(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
		GameObject.RunFrame();
	}

	[Fact]
	public void StartUpCreatesCallbacksAndReachesAdSdk()
	{
		Assert.Contains("UnityApiAbsent init", startLog);
		Assert.Contains("UnityApiAbsent setHandleName: AdVedioCallBack", startLog);
		Assert.Same(AdVedioCallBack.Instance, GameObject.Find("AdVedioCallBack").GetComponents<AdVedioCallBack>()[0]);
		Assert.Same(AdPayCallback.Instance, GameObject.Find("PayCallback").GetComponents<AdPayCallback>()[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("ratedGame", 0));
	}

	[Fact]
	public void ShowDelayIconShowsTheTypesIconAfterAFrameUnlessCancelled()
	{
		AdVedioCallBack callBack = AdVedioCallBack.Instance;
		// The icon appears only after RunFrame steps the delayed coroutine, and gem is expected to
		// map to image gem_icon at position 21.
		Assert.Contains("UnityApiAbsent showVideoIcon: gem_icon 21", Capture(() => { callBack.ShowDelayIcon(AdVedioCallBack.IconType.gem); GameObject.RunFrame(); }));
		// Cancelling before the frame runs removes the coroutine, so no icon is shown.
		Assert.DoesNotContain("showVideoIcon", Capture(() => { callBack.ShowDelayIcon(AdVedioCallBack.IconType.goldCoin); callBack.CancelShowDelayIcon(); GameObject.RunFrame(); }));
	}

	[Fact]
	public void FullScreenAdIsShownUnlessNoAds()
	{
		PlayerPrefs.SetInt("NoAds", 0);
		Assert.Contains("UnityApiAbsent showFullAd: 11", Capture(() => Adunion4Unity.Instance.ShowFullScreenAd("11")));
		Assert.Contains("UnityApiAbsent showFullAd: 12", Capture(() => AdVedioCallBack.Instance.ShowDelayFullScreen("12")));
		PlayerPrefs.SetInt("NoAds", 1);
		Assert.DoesNotContain("showFullAd", Capture(() => Adunion4Unity.Instance.ShowFullScreenAd("11")));
	}

	[Fact]
	public void VideoRewardsOnlyAWatchedVideo()
	{
		int rewards = 0;
		AdVedioCallBack.Instance.SetCallback(() => rewards++);
		// The video stub answers "1" once, and the later "0" and "" must not reward, so the count
		// stays at 1.
		Adunion4Unity.Instance.ShowVideoAd("3");
		AdVedioCallBack.Instance.handleResult("0");
		AdVedioCallBack.Instance.handleResult("");
		Assert.Equal(1, rewards);
	}

	[Fact]
	public void VideoIconTouchedInsidePlaysTheRewardVideo()
	{
		int rewards = 0;
		AdVedioCallBack.Instance.SetCallback(() => rewards++);
		Adunion4Unity.Instance.ShowVideoIcon("gem_icon", "21", 50, 50, 300, 200, false);
		// The icon area (50, 50, 300, 200) spans x 50 to 350 and y 50 to 250, so (100, 100) is
		// inside and the stub plays the video.
		TouchFrame(100, 100);
		Assert.Equal(1, rewards);
		// At x 10 the touch lies left of 50, so there is no reward.
		TouchFrame(10, 100);
		Adunion4Unity.Instance.HiddenVideoIcon();
		// Hiding the icon makes the stub clear its area, so the same inside touch no longer
		// rewards.
		TouchFrame(100, 100);
		Assert.Equal(1, rewards);
	}

	[Fact]
	public void HeroPopShowsTheNextFreeHero()
	{
		AdVedioCallBack callBack = AdVedioCallBack.Instance;
		// The next hero is read from hero01 and then hero02: hero01 at 4 gives hero01_pop4, hero01
		// at 5 moves on to hero02, whose 9 gives hero02_pop9, and hero02 at 10 leaves no icon.
		callBack.hero01 = 4;
		Assert.Contains("UnityApiAbsent showLargeIcon: hero01_pop4 26", Capture(callBack.ShowGetHeroIcon));
		callBack.hero01 = 5;
		callBack.hero02 = 9;
		Assert.Contains("UnityApiAbsent showLargeIcon: hero02_pop9 26", Capture(callBack.ShowGetHeroIcon));
		callBack.hero02 = 10;
		Assert.DoesNotContain("showLargeIcon", Capture(callBack.ShowGetHeroIcon));
		Assert.Contains("UnityApiAbsent hiddenLargeIcon", Capture(Adunion4Unity.Instance.HiddenLargeIcon));
	}

	[Fact]
	public void PurchaseRemovesAdsOnlyWhenPaid()
	{
		int paidCalls = 0;
		PlayerPrefs.SetInt("NoAds", 0);
		AdPayCallback.Instance.SetCallback(() => paidCalls++);
		// With paid false the pay stub answers "0,2,gems", which is logged but must neither set
		// NoAds nor call back.
		Assert.Contains("+++AdPayCallback handleResult: 0,2,gems", Capture(() => Adunion4Unity.Instance.Pay(2, "gems")));
		Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));
		Assert.Equal(0, paidCalls);
		UnityPayAbsent.paid = true;
		Adunion4Unity.Instance.Pay(2, "gems");
		Adunion4Unity.Instance.Pay(2);
		// Both charges were paid, yet the test expects one callback; resetting paid keeps later
		// charges unpaid.
		UnityPayAbsent.paid = false;
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds", 0));
		Assert.Equal(1, paidCalls);
		Assert.DoesNotContain("showFullAd", Capture(() => Adunion4Unity.Instance.ShowFullScreenAd("11")));
	}

	[Fact]
	public void DialogsReachTheAdSdkWithTheirText()
	{
		string log = Capture(() => { Adunion4Unity.Instance.ExitGame(); Adunion4Unity.Instance.Toast("saved"); Adunion4Unity.Instance.ShareFB(); });
		Assert.Contains("UnityApiAbsent showExitDialog: Are you sure exit game?", log);
		Assert.Contains("UnityApiAbsent showAlertDialog: saved", log);
		Assert.Contains("UnityApiAbsent shareFb", log);
	}

	[Fact]
	public void DailyBonusIsDueADayAfterItWasTaken()
	{
		Adunion4Unity plugin = Adunion4Unity.Instance;
		// A stored 0 lies far in the past, so the bonus counts as due.
		PlayerPrefs.SetInt("LastBonusTimeTicks", 0);
		Assert.True(plugin.IsBoundNewDay());
		// Values are in seconds: server time minus 86,400 and 60 more puts the last bonus just
		// over a day back.
		PlayerPrefs.SetInt("LastBonusTimeTicks", (int)plugin.GetFakeServerTime() - 24 * 60 * 60 - 60);
		Assert.True(plugin.IsBoundNewDay());
		// Storing the current time makes the bonus not due again until a day has passed.
		plugin.SetBonusDay();
		Assert.False(plugin.IsBoundNewDay());
	}

	[Fact]
	public void WaveCoinsRiseEveryTenWavesAfterTwenty()
	{
		// Expected coins: 500 at wave 20, 700 at 21 and 900 at 31, a 200 step for each band of ten
		// waves beyond 20.
		Assert.Equal(500, Adunion4Unity.Instance.GetNowWaveCoins(20));
		Assert.Equal(700, Adunion4Unity.Instance.GetNowWaveCoins(21));
		Assert.Equal(900, Adunion4Unity.Instance.GetNowWaveCoins(31));
	}

	[Fact]
	public void LogHelpersListComponentsAndChilds()
	{
		GameObject go = GameObject.Find("AdVedioCallBack");
		// Transform comes first because the GameObject constructor adds it before the callback
		// component.
		Assert.Contains("\nUnityEngine.Transform\nAdVedioCallBack", Capture(() => Adunion4Unity.Instance.LogComponentsName(go)));
		Assert.Contains("has childs as follow: \nAdVedioCallBack", Capture(() => Adunion4Unity.Instance.LogGOsChildsName(go)));
	}
}
