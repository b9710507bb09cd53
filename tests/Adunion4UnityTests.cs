using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Adunion4UnityTests
{
	private static readonly string startLog;

	static Adunion4UnityTests()
	{
		startLog = Capture(() => { _ = Adunion4Unity.Instance; });
	}

	private static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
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
		Assert.Contains("UnityApiAbsent showVideoIcon: gem_icon 21", Capture(() => { callBack.ShowDelayIcon(AdVedioCallBack.IconType.gem); GameObject.RunFrame(); }));
		Assert.DoesNotContain("showVideoIcon", Capture(() => { callBack.ShowDelayIcon(AdVedioCallBack.IconType.goldCoin); callBack.CancelShowDelayIcon(); GameObject.RunFrame(); }));
	}
}
