/*
 * Implements the AdNetwork contract for video ads, reporting to callers that no ad is available or
 * shown for any scene.
 */
using UnityEngine;
using System;

class CAHeyzapVideo : AdNetwork {

	public CAHeyzapVideo() {
	}

	public override void initialize(string gameObjectName, string uniqueDeviceID) {
		try{
		} catch (Exception e) {
			// Failures are logged with message and stack trace, not rethrown.
			CALogManager.Instance.LogError("Heyzap Exception: "+e.Message+" "+e.StackTrace);
		}
	}

	public override bool showAd(int sceneID){
		return false;
	}

	public override bool IsAdAvailable(int sceneID) {
		return false;
	}

	public override void requestAd(){
	}
}
