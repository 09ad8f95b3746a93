// Stand-in for the ad service's SDK (FuseSDK, FuseMisc), not rebuilt: the first scene holds its object,
// whose Start begins the ad session; a preload answers that an ad is there, and showing one prints a line
// and closes it.
using System;
using System.Collections.Generic;
using FuseMisc;
using UnityEngine;

namespace FuseMisc {

	public enum FuseError { NONE }
}

public class FuseSDK : MonoBehaviour {
	public static event Action SessionStartReceived;
	public static event Action<FuseError> SessionLoginError;
	public static event Action<bool, FuseError> AdAvailabilityResponse;
	public static event Action AdWillClose;

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void Start() {
		SessionStartReceived?.Invoke();
	}

	public static void PreloadAdForZoneID(string zoneId) {
		Debug.Log("FuseSDK.PreloadAdForZoneID: " + zoneId);
		AdAvailabilityResponse?.Invoke(true, FuseError.NONE);
	}

	public static void ShowAdForZoneID(string zoneId, Dictionary<string, string> options) {
		Debug.Log("FuseSDK.ShowAdForZoneID: " + zoneId);
		AdWillClose?.Invoke();
	}
}
