using UnityEngine;
using Prime31;
using FuseMisc;

/// <summary>
/// Persistent singleton for analytics, leaderboards, achievements and ads. It survives scene loads.
/// </summary>
public class nonGameStuff : MonoBehaviour 
{

	
	// singleton
	static nonGameStuff _instance;
	public static nonGameStuff Instance { 
		get { return _instance; }
	}
	public void Awake()
	{
		// Instance always points to the most recently awoken copy.
		_instance = this;
		myAwake();
	}
	
	private void myAwake() 
	{
		
		DontDestroyOnLoad(this);
		
		bGCGPinit = false;
		bStatsinit = false;
		bAdsInit = false;
		
		// bAdsInit is only set by the session start callback, so ads wait for a Fuse session.
		FuseSDK.SessionStartReceived += FuseSDK_SessionStartReceived;
		FuseSDK.SessionLoginError += FuseSDK_SessionLoginError;
		FuseSDK.AdAvailabilityResponse += FuseSDK_AdAvailabilityResponse;
		FuseSDK.AdWillClose += FuseSDK_AdWillClose;
		
	}
	
	// Game center and google play leaderboard IDs
	static string LEAD_BEST_SCORES = "YOUR_LEADERBOARD_ID";
	
	// bool to know if login has been successful
	private bool bGCGPinit;
	private bool bStatsinit;
	private bool bAdsInit;
	
	// zones
	string adsZone_MainMenu = "YOUR_AD_ZONE_ID";

	
	// Use this for initialization
	void Start () {
		
		initStatsSystem();
		initGameCenterGooglePlay();
		
	}
	
	// destroy to singleton
	public virtual void OnDestroy()
	{
		_instance = null;
		onDestroy();
	}
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	private void onDestroy()
	{
		FuseSDK.SessionStartReceived -= FuseSDK_SessionStartReceived;
		FuseSDK.SessionLoginError -= FuseSDK_SessionLoginError;
		FuseSDK.AdAvailabilityResponse -= FuseSDK_AdAvailabilityResponse;
		FuseSDK.AdWillClose -= FuseSDK_AdWillClose;
	}
	
	private void PreloadAds () 
	{
		FuseSDK.PreloadAdForZoneID(adsZone_MainMenu);
	}
	
	
	#region Event Callbacks
	void FuseSDK_AdAvailabilityResponse (bool adAvailable, FuseMisc.FuseError error) 
	{ 
		if (adAvailable) 
		{ 
		}
		else
		{ 
			print(error); 
		} 
	} 
	
	void FuseSDK_SessionStartReceived () 
	{ 
		PreloadAds(); 
		// Until this runs, showAdsMainMenu does nothing.
		bAdsInit = true;
	} 
	
	void FuseSDK_SessionLoginError (FuseError obj) 
	{ 
		print(obj); 
	} 
	
	void FuseSDK_AdWillClose () 
	{ 
	} 
	
	#endregion
	
	// Update is called once per frame
	void Update () {
	}
	
	// initialize the google play service
	// login to google games
	bool initGameCenterGooglePlay() 
	{
		
		// login
		PlayGameServices.authenticate();
		// Set as soon as authenticate is called, whatever the login result. The retry checks below
		// therefore only ever call it once.
		bGCGPinit = true;
		
		return bGCGPinit;
	}
	
	// let's initialize our stats system
	bool initStatsSystem() 
	{
		
		// yes
		bStatsinit = true;

		return bStatsinit;
		
	}
	
	// methods
	#region methods
	
	// gather stat
	public void sendStat(string eventName, float value = 0.0f) 
	{
		
		// A value of 0 is sent as a plain event. A game over with score 0 is therefore logged
		// without a value.
		if (value != 0.0) 
		{
			GameAnalytics.NewDesignEvent(eventName, value);
		}
		else 
		{
			GameAnalytics.NewDesignEvent(eventName);
		}
		
	}
	
	// send score google
	public void sendScore(int score) 
	{
		// Lazily starts the login if it has not been started yet.
		if (!bGCGPinit) 
		{
			initGameCenterGooglePlay();
		}
		
		if (bGCGPinit) 
		{
			PlayGameServices.submitScore(LEAD_BEST_SCORES, score, string.Empty);
		}
	}
	
	// show ad main menu
	public void showAdsMainMenu() 
	{
		if (bAdsInit) 
		{
			FuseSDK.ShowAdForZoneID(adsZone_MainMenu, null);
		}
	}
	
	// show achievements system gc
	public void showGCGPAch() 
	{
		
		if (!bGCGPinit) 
		{
			initGameCenterGooglePlay();
		}
		
		if (bGCGPinit)
		{
			PlayGameServices.showAchievements();
		}
		
	}
	
	// hight score google
	public void showGCGPHighScore() 
	{
		
		if (!bGCGPinit)
		{
			initGameCenterGooglePlay();
		}
		
		if (bGCGPinit) 
		{
			PlayGameServices.showLeaderboard(LEAD_BEST_SCORES);
		}
		
	}
	#endregion
	
}
