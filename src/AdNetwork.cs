/// <summary>
/// An ad network's adapter, such as CAHeyzapVideo and CAHeyzapInterstitial.
/// </summary>
public abstract class AdNetwork {
	public abstract void initialize(string gameObjectName, string uniqueDeviceID);
	public abstract bool showAd(int sceneID);
	public abstract bool IsAdAvailable(int sceneID);
	public abstract void requestAd();
}
