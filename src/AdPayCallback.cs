/*
 * Receives purchase results as a comma-separated string, sets the ad-removal flag in PlayerPrefs
 * and fires a one-shot success callback; Awake publishes the single instance that Adunion4Unity
 * creates during its setup.
 */
using UnityEngine;

public class AdPayCallback : MonoBehaviour
{
	public delegate void PaySuccessCallBack();
	private PaySuccessCallBack callback;
	// Use this for initialization

	void Awake()
	{
		Debug.Log("+++AdPayCallback Awake: ");
		mInstance = this;  //订阅唯一实例  
		DontDestroyOnLoad(gameObject);  //防止自身销毁  
	}

	private static AdPayCallback mInstance;

	public static AdPayCallback Instance{
		get{
			return mInstance;
		}
	}

	public void handleResult(string result)
	{
		Debug.Log("+++AdPayCallback handleResult: " + result);
		if (!string.IsNullOrEmpty(result)) {
			// Expects fields as status,payid,payStr: for "1,5,x" it parses 5 and stores NoAds.
			string[] results = result.Split (',');
			if (results[0].Equals("1")) {
				Debug.Log("+++AdPayCallback payid : " +results[1]); 
				Debug.Log("+++AdPayCallback payStr : " +results[2]);
				CheckADFree(int.Parse(results[1])); 
				
				// Cleared after one call, so each purchase needs a new SetCallback.
				if(null != callback){
					callback();
					callback = null;
				}
			}
		}
	}

	public void SetCallback(PaySuccessCallBack action)
	{
		callback = action;
	}

	public void CheckADFree(int payID){
		PlayerPrefs.SetInt ("NoAds", 1);
	}
	
}
