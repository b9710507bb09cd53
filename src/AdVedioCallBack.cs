/*
 * Receives rewarded-video results and runs the registered reward callback. It also schedules
 * full-screen ads and video icons through Adunion4Unity, using coroutines started by name so the
 * matching Cancel methods can stop them. Awake publishes the instance that Adunion4Unity.Init
 * creates, and later calls reach it through Instance. The hero pop-up choice reads two counters
 * kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class AdVedioCallBack : MonoBehaviour
{
	public delegate void VideoRewardCallBack();
	private VideoRewardCallBack callback;

	private static AdVedioCallBack mInstance;
	
	public static AdVedioCallBack Instance { get { return mInstance; } }
	
	// Use this for initialization
	void Awake()
	{
		Debug.Log("+++AdVedioCallBack Awake: ");
		mInstance = this;  //订阅唯一实例 
		DontDestroyOnLoad(gameObject);  //防止自身销毁 
		PlayerPrefs.SetInt ("ratedGame", 1);
	}
	
	public void handleResult(string result)
	{
		Debug.Log("+++AdVedioCallBack handleResult: " + result);
		if (!string.IsNullOrEmpty(result))
		{
			// A non-empty result must parse as an integer; only code 1 runs the callback, which
			// stays set for later rewards.
			int code = int.Parse(result);
			if (code == 1)
			{
				Debug.Log("+++AdVedioCallBack");
				if(null != callback){
					callback();
				}
			}
		}
	}

	public void SetCallback(VideoRewardCallBack action)
	{
		callback = action;
	}
	
	private IEnumerator IEShowDelay(string adNumber)
	{
		float delaySecond = 0;
		Debug.Log("+++ IEnumerator IEShowDelay()");
		if(adNumber=="11"){
			delaySecond = 0;
		}else{
			delaySecond = 0;
		}
		// With delaySecond 0 the loop test fails at once, so the ad call happens on the first
		// frame the coroutine runs.
		var targetTime = Time.realtimeSinceStartup + delaySecond;
		while (Time.realtimeSinceStartup < targetTime)
		{	
			yield return 0;
		}
		
		Adunion4Unity.Instance.ShowFullScreenAd(adNumber);
		Debug.Log("+++ Show Delay Ad after "+delaySecond+" seconds");
	}
	
	public void ShowDelayFullScreen(string adNumber){
		// Stopping first keeps at most one delayed ad pending.
		CancelPauseAd ();
		Debug.Log("+++ void ShowDelayFullScreen(string adNumber)");
		StartCoroutine("IEShowDelay", adNumber);
	}
	
	public void CancelPauseAd(){
		Debug.Log("+++ void CancelPauseAd()");
		StopCoroutine("IEShowDelay");
	}
	
	public void LateUpdate()
	{
		// Polls once per frame after updates; the hit test only runs while an icon is marked
		// shown.
		if (Adunion4Unity.Instance.CheckInVideoIconArea ()) {
		}
	}
	
	public enum IconType
	{
		goldCoin,
		doubleFreeze,
		gem,
		levelUpOne,
	}
	
	public void ShowDelayIcon(IconType type){
		StartCoroutine("IEShowDelayIcon", type);
	}
	
	public void CancelShowDelayIcon(){
		StopCoroutine("IEShowDelayIcon");
	}
	
	private IEnumerator IEShowDelayIcon(IconType type){
		// Waits one frame before asking native code to draw the icon, which gives
		// CancelShowDelayIcon a frame to stop it.
		yield return null;
		switch (type)
		{
		case IconType.goldCoin:
			Adunion4Unity.Instance.ShowVideoIcon("goldCoin_icon","21",50,50,300,200,false);
			break;
		case IconType.doubleFreeze:
			Adunion4Unity.Instance.ShowVideoIcon("doubleFreeze_icon","21",50,50,300,200,false);
			break;
		case IconType.gem:
			Adunion4Unity.Instance.ShowVideoIcon("gem_icon","21",50,50,300,200,false);
			break;
		case IconType.levelUpOne:
			Adunion4Unity.Instance.ShowVideoIcon("levelUpOne_icon","21",50,50,300,200,false);
			break;
		default:
			break;
		}
	}
	
	public int hero01 
	{
		get{	
			return PlayerPrefs.GetInt("FREEHERO_HERO01", 0);
		} 
		set{ 
			PlayerPrefs.SetInt("FREEHERO_HERO01", value); 
		}
	}
	
	public int hero02 
	{
		get{	
			return PlayerPrefs.GetInt("FREEHERO_HERO02", 0);
		} 
		set{ 
			PlayerPrefs.SetInt("FREEHERO_HERO02", value); 
		}
	}
	
	public void ShowGetHeroIcon()
	{
		int w = 500;
		int h = 400;
		// hero01 at 3 gives "hero01_pop3"; from 5 on, hero02 below 10 is used instead, and past
		// both nothing shows.
		if (hero01 < 5) {
			Adunion4Unity.Instance.ShowVideoPop ("hero01_pop" + hero01, "26", 50, 50, w, h);
		} else if (hero02 < 10) {
			Adunion4Unity.Instance.ShowVideoPop ("hero02_pop" + hero02, "26", 50, 50, w, h);
		}
	}
}
