/*
 * Wraps static calls into the Android ad and pay classes, built lazily on the first Instance
 * access. Init binds the current activity and initializes both native sides. It then creates the
 * two receiver GameObjects and registers their names, so results come back to AdVedioCallBack and
 * AdPayCallback. The other methods forward ad, icon and payment requests to the native classes and
 * keep small state in PlayerPrefs: the NoAds flag and the last bonus time.
 */
using UnityEngine;

public class Adunion4Unity {

	private readonly string AndroidAdClassName = "com.sdkUnity.UnityApiAbsent";
	private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
	private readonly string AndroidPayClassName = "pay.unity.UnityPayAbsent";

	private static Adunion4Unity mInstance;

	public static Adunion4Unity Instance {
		get {
			// Init runs once, on the first access; every method that touches mAndroidAdClass
			// relies on it.
			if (mInstance == null) {  
				mInstance = new Adunion4Unity ();  
				mInstance.Init ();
			}  
			return mInstance; 
		}
	}

	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidPayClass;
	private AndroidJavaObject mActivity;

	private void Init()
	{
		if (null == mAndroidAdClass)
		{
			mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
		}
		if (null == mAndroidPayClass)
		{
			mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
		}
		if (null == mActivity) 
		{
			// The class handle is disposed once currentActivity is read; the activity object
			// itself stays held.
			AndroidJavaClass jc = new AndroidJavaClass (UnityPlayerName);
			try{
				mActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			}finally{
				if(jc != null) jc.Dispose();
			}
		}

		if (mAndroidAdClass != null && mActivity != null) 
		{
			mAndroidAdClass.CallStatic ("init", mActivity);
		}

		if (mAndroidPayClass != null && mActivity != null) 
		{
			mAndroidPayClass.CallStatic ("onCreate", mActivity);
		}

		// Each name passed to native code matches the GameObject holding the receiver, and
		// AddComponent runs Awake at once, setting that receiver's Instance.
		GameObject go = new GameObject();
		go.name = "AdVedioCallBack";
		SetHandleName(go.name);
		go.AddComponent<AdVedioCallBack>();
		
		GameObject goo = new GameObject();
		goo.name = "PayCallback";
		if (mAndroidPayClass != null)
		{
			mAndroidPayClass.CallStatic("setHandleName", goo.name);
		}
		goo.AddComponent<AdPayCallback>();
	}

	private void SetHandleName(string name)
	{
		mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
	}

	public void ShowBanner(string position)
	{

	}

	public void CloseBanner()
	{
		Debug.Log("+++ CloseBanner: ");
	}

	public void ShowFullScreenAd(string type)
	{
		// NoAds is set by AdPayCallback after a successful purchase; any non-zero value suppresses
		// the ad.
		int noAds = PlayerPrefs.GetInt ("NoAds", 0);
		if (noAds != 0) {
			return;
		}
		Debug.Log("+++ ShowFullScreenAd: " + type);
		mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
	}

	public void ShowVideoAd(string type)
	{
		Debug.Log("+++ ShowVideoAd: " + type);
		mAndroidAdClass.CallStatic("showVideo", mActivity, type);
	}

	public void MoreGame()
	{
		Debug.Log("+++ MoreGame: ");
	}

	public void ExitGame()
	{
		if(null != mAndroidAdClass) {
			Debug.Log("+++ ExitGame: ");
			mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
		}
	}

	public void Toast(string msg)
	{
		Debug.Log("+++ Show Toast:"+msg);
		mAndroidAdClass.CallStatic("showAlertDialog", msg);
	}

	public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
	{
		Debug.Log("+++ ShowVideoIcon(): "+imgName);
		// Enables the touch check in CheckInVideoIconArea until HiddenVideoIcon clears it.
		isShowVideoIcon = true;
		mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
	}

	public void ShowVideoPop(string imgName, string position, int x, int y, int w, int h)
	{
		Debug.Log("+++ ShowVideoPop(): "+imgName);
		mAndroidAdClass.CallStatic("showLargeIcon", imgName, position, x, y, w, h);
	}

	public void ShowLargeIcon(string imgName, string position, int x, int y, int w, int h)
	{
		Debug.Log("+++ ShowLargeIcon(): "+imgName);
		mAndroidAdClass.CallStatic("showLargeIcon", imgName, position, x, y, w, h);
	}

	public void HiddenLargeIcon()
	{
		Debug.Log("+++ HiddenLargeIcon(): ");
		mAndroidAdClass.CallStatic("hiddenLargeIcon");
	}

	public void HiddenVideoIcon()
	{
		Debug.Log("+++ HiddenVideoIcon()");
		// Also stops a pending delayed icon so it cannot appear after being hidden.
		AdVedioCallBack.Instance.CancelShowDelayIcon ();
		isShowVideoIcon = false;
		mAndroidAdClass.CallStatic("hiddenVideoIcon");
	}

	bool isShowVideoIcon = false;

	public bool IsBoundNewDay()
	{
		// True when more than 86400 seconds have passed since SetBonusDay; with no stored value
		// the subtraction uses 0, so it is true.
		return (Instance.GetFakeServerTime() - PlayerPrefs.GetInt ("LastBonusTimeTicks", 0))>(24*60*60);
	}
	public long GetFakeServerTime(){
		System.DateTime startTime = new System.DateTime(1970, 1, 1);
		// Seconds since 1970 measured from local time, so it follows the device clock.
		return (System.DateTime.Now - startTime).Ticks / System.TimeSpan.TicksPerSecond;
	}
	public void SetBonusDay(){
		// Stored as int because PlayerPrefs has no long setter.
		PlayerPrefs.SetInt ("LastBonusTimeTicks", (int)Instance.GetFakeServerTime());
	}

	//返回值是是否点击到图标
	public bool CheckInVideoIconArea()  
	{
		if (!isShowVideoIcon) return false;	
		// Only the first touch in its Began phase counts; native code decides whether that point
		// hits the icon.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ) { 
			float x = Input.GetTouch (0).position.x;
			float y = Input.GetTouch (0).position.y;
			bool flag = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick", x, y);
			Debug.Log ("+++ CheckInVideoIconArea : x: "+x+ " y: "+y+"flag: "+flag);
			return flag;
		}
		return false;
	} 

	public void ShareFB(){
		Debug.Log("+++ ShareFB");
		mAndroidAdClass.CallStatic("shareFb", mActivity);
	}

	public static void Log(object msg){
		Debug.Log (msg);
	}

	public void LogComponentsName(GameObject go){
		Component[] ArrayComponents = go.GetComponents<Component> ();
		string str = "+++ GameObject " + go.name + " has components as follow: ";
		foreach(Component item in ArrayComponents){
			str += "\n" + item.GetType();
		}
		Debug.Log (str);
	}

	public void LogGOsChildsName(GameObject go){
		Transform[] ArrayTransforms = go.GetComponentsInChildren<Transform> ();
		string str = "+++ GameObject " + go.name + " has childs as follow: ";
		foreach (Transform item in ArrayTransforms) {
			str += "\n" + item.name;		
		}
		Debug.Log (str);
	}

	public void Pay(int payid) 
	{
		// Without the pay class the request is dropped with no log.
		if (mAndroidPayClass != null) 
		{
			Debug.Log("+++ pay id: "+ payid);
			mAndroidPayClass.CallStatic("doCharge", payid);
		}
	}

	public void Pay(int payid, string payStr) 
	{
		if (mAndroidPayClass != null) 
		{
			Debug.Log("+++ pay id: "+ payid);
			Debug.Log("+++ pay Str: "+ payStr);
			mAndroidPayClass.CallStatic("doCharge", payid, payStr);
		}
	}

	public void ShowVideoIcon()
	{
		ShowVideoIcon("doublereward_icon","14",0,0,0,0,true);
	}

	public void getReferenceName()//Reference is me
	{
		System.Diagnostics.StackTrace ss =new System.Diagnostics.StackTrace();//创建堆栈类
		// Frame 0 is this method and frame 1 its caller, so frame 2 is the caller's caller, whose
		// class and method name are logged.
		System.Diagnostics.StackFrame sf= ss.GetFrame(2);//创建堆栈类帧类
		System.Reflection.MethodBase mb= sf.GetMethod();
		
		string ClassName= mb.ReflectedType.Name;//通过“ss.GetFrame(2);”来创建资源（堆栈行对应的调用方法），然后用资源取调用方法资源的反射类类型名称，这样就得到了引用类的名称
		Debug.Log ("+++ ClassName:"+ClassName+"\nMethodName:"+mb.Name);
	}

	public int GetNowWaveCoins(int wave)
	{
		Debug.Log ("+++ GetNowWaveCoins : " + wave);
		int coin = 500;
		if (wave <= 20)
			return coin;
		// Integer division steps the bonus every 10 waves: waves 21 to 29 give 700, and waves 30
		// to 39 give 900.
		coin = coin + (((wave - 20)/10)+1)*200;
		return coin;
	}

}
