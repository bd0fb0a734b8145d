/*
 * Creates both ad networks itself in Awake, starts each with its game object's name and an empty
 * device ID, and asks each for an ad at once; the other methods forward checks and show calls by
 * scene ID. boundReward holds one pending reward type, -1 meaning none.
 */
using UnityEngine;

/// <summary>
/// Serves rewarded videos and interstitials through its ad networks, which it creates itself.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;
	public CurrentScreen screen;
	public AdNetwork rewardedVideoNetwork, interstitialNetwork;
	[Tooltip("The reward type bound to the coming video, or -1")]
	public int boundReward = -1;

	void Awake()
	{
		Instance = this;
		rewardedVideoNetwork = new CAHeyzapVideo();
		interstitialNetwork = new CAHeyzapInterstitial();
		foreach (AdNetwork network in new[] { rewardedVideoNetwork, interstitialNetwork })
		{
			network.initialize(gameObject.name, "");
			network.requestAd();
		}
	}

	public bool RewardedVideoAvaible(int sceneID)
	{
		return rewardedVideoNetwork.IsAdAvailable(sceneID);
	}

	public bool InterstitialAvaible(int sceneID)
	{
		return interstitialNetwork.IsAdAvailable(sceneID);
	}

	public void ShowRewardedVideo(int sceneID)
	{
		rewardedVideoNetwork.showAd(sceneID);
	}

	public void ShowAdd1(int sceneID)
	{
		interstitialNetwork.showAd(sceneID);
	}

	public void BindReward(int rewardType)
	{
		boundReward = rewardType;
	}

	public void UnBindReward(int rewardType)
	{
		// Clears only when the type still matches, so a stale unbind leaves a newer binding alone.
		if (boundReward == rewardType)
			boundReward = -1;
	}

	public void ShowStat(string stat)
	{
		Debug.Log("Stat: " + stat);
	}
}
