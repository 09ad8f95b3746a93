#define INLUDE_GCG
using UnityEngine;
#if INLUDE_GCG
using Prime31;
#endif

public class AchManager : MonoBehaviour {
	private int[] achCounters;
	private static AchManager _instance = null;

	private enum AchCounterTypes { ACH_COUNTER_DEATHS, ACH_COUNTER_OXY, NUM_ACH_COUNTER };

	private enum AchTypes { ACH_DIED_20_TIMES, 
							ACH_DIED_50_TIMES, 
							ACH_DIED_100_TIMES, 
							ACH_PICKED_OXY_20_TIMES, 
							ACH_PICKED_OXY_50_TIMES, 
							ACH_PICKED_OXY_100_TIMES, 
							ACH_SURVIVE_10_SECS, 
							ACH_SURVIVE_20_SECS, 
							ACH_SURVIVE_60_SECS, 
							ACH_SURVIVE_120_SECS,
							ACH_FLY_AHEAD,
							ACH_FLY_BACK,
							NUM_ACH };

	private string[] achNames = new string[] { "ACH_DIED_20_TIMES", 
				 							    "ACH_DIED_50_TIMES", 
												"ACH_DIED_100_TIMES", 
												"ACH_PICKED_OXY_20_TIMES", 
												"ACH_PICKED_OXY_50_TIMES", 
												"ACH_PICKED_OXY_100_TIMES", 
												"ACH_SURVIVE_10_SECS", 
												"ACH_SURVIVE_20_SECS", 
												"ACH_SURVIVE_60_SECS", 
												"ACH_SURVIVE_120_SECS",
												"ACH_FLY_AHEAD",
												"ACH_FLY_BACK" };

	private int[] achTargets = new int[] {20, 50, 100, 20, 50, 100, 10, 20, 60, 120, 0, 0 };
	
	private bool bGCGPinit=false;
	private bool bStatsinit = false;

	private static string[] achIDs = new string[] { "ACHIEVEMENT_ID_01",
													"ACHIEVEMENT_ID_02",
													"ACHIEVEMENT_ID_03",
													"ACHIEVEMENT_ID_04",
													"ACHIEVEMENT_ID_05",
													"ACHIEVEMENT_ID_06",
													"ACHIEVEMENT_ID_07",
													"ACHIEVEMENT_ID_08",
													"ACHIEVEMENT_ID_09",
													"ACHIEVEMENT_ID_10",
													"ACHIEVEMENT_ID_11",
													"ACHIEVEMENT_ID_12" };
	

	public static AchManager Instance {

			get {
				return _instance;
			}
	}
		
	public void Awake() {
		_instance = this;

		myAwake();
	}

	public virtual void OnDestroy() {
		_instance=null;
	}

	void OnApplicationQuit() {
		_instance=null;
	}

	private void myAwake() {
		DontDestroyOnLoad(this);
	}

	void Start () {
		achCounters = new int[(int)AchCounterTypes.NUM_ACH_COUNTER];
		achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS] = PlayerPrefs.GetInt("NUM_DEATHS");
		achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY] = PlayerPrefs.GetInt("NUM_OXYGEN");	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void saveCounters() {
		PlayerPrefs.SetInt("NUM_DEATHS", achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS]);
		PlayerPrefs.SetInt("NUM_OXYGEN", achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY]);
	}

	public void died(int score) {

		achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS]++;

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS] >= achTargets[(int)AchTypes.ACH_DIED_20_TIMES])
			registerAch(AchTypes.ACH_DIED_20_TIMES);

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS] >= achTargets[(int)AchTypes.ACH_DIED_50_TIMES])
			registerAch(AchTypes.ACH_DIED_50_TIMES);

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_DEATHS] >= achTargets[(int)AchTypes.ACH_DIED_100_TIMES])
			registerAch(AchTypes.ACH_DIED_100_TIMES);

		if(score > achTargets[(int)AchTypes.ACH_SURVIVE_10_SECS])
			registerAch(AchTypes.ACH_SURVIVE_10_SECS);

		if(score > achTargets[(int)AchTypes.ACH_SURVIVE_20_SECS])
			registerAch(AchTypes.ACH_SURVIVE_20_SECS);

		if(score > achTargets[(int)AchTypes.ACH_SURVIVE_60_SECS])
			registerAch(AchTypes.ACH_SURVIVE_60_SECS);

		if(score > achTargets[(int)AchTypes.ACH_SURVIVE_120_SECS])
			registerAch(AchTypes.ACH_SURVIVE_120_SECS);

		saveCounters();
	}

	public void pickedUpOxygen() {

		achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY]++;

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY] >= achTargets[(int)AchTypes.ACH_PICKED_OXY_20_TIMES])
			registerAch(AchTypes.ACH_PICKED_OXY_20_TIMES);

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY] >= achTargets[(int)AchTypes.ACH_PICKED_OXY_50_TIMES])
			registerAch(AchTypes.ACH_PICKED_OXY_50_TIMES);

		if(achCounters[(int)AchCounterTypes.ACH_COUNTER_OXY] >= achTargets[(int)AchTypes.ACH_PICKED_OXY_100_TIMES])
			registerAch(AchTypes.ACH_PICKED_OXY_100_TIMES);
	}

	public void survivedFromTheLeft() {
		registerAch(AchTypes.ACH_FLY_BACK);
	}

	public void movedAhead() {
		registerAch(AchTypes.ACH_FLY_AHEAD);
	}

	void registerAch(AchTypes ach) {

		nonGameStuff.Instance.sendStat(achNames[(int)ach],0);

		PlayGameServices.unlockAchievement(achIDs[(int)ach], true); 
	}
}
