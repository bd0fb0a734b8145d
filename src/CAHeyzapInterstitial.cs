/*
 * Implements the AdNetwork contract for interstitials; for every scene it reports that no ad is
 * available and none was shown.
 */
using UnityEngine;
using System;

class CAHeyzapInterstitial : AdNetwork {

	public CAHeyzapInterstitial() {
	}

	public override void initialize(string gameObjectName, string uniqueDeviceID) {
		try{
		} catch (Exception e) {
			CALogManager.Instance.LogError("Heyzap Exception: "+e.Message+" "+e.StackTrace);
		}
	}

	public override bool showAd(int sceneID){
		// Returning false tells the caller no ad was displayed.
		return false;
	}

	public override bool IsAdAvailable(int sceneID) {
		return false;
	}

	public override void requestAd(){
	}
}
