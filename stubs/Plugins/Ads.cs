// Stand-ins for the AdMob plug-in's AdvertisementHandler and the AdmobUIManagerNEW ad manager.
// They show nothing: they keep and print whether ads are enabled, and no ad is ever loaded here.
using UnityEngine;

public static class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum LevelOfDebug { NONE }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { BOTTOM, CENTER_HORIZONTAL }
	public enum AnimationInType { NO_ANIMATION }
	public enum AnimationOutType { NO_ANIMATION }

	public static bool adsEnabled;

	public static void Instantiate(string publisherId, AdvSize size, AdvOrientation orientation, Position positionOne, Position positionTwo, bool isTesting, string testDeviceId, AnimationInType animationInType, AnimationOutType animationOutType, LevelOfDebug levelOfDebug)
	{
		Debug.Log("ads: set up");
	}

	public static void EnableAds()
	{
		adsEnabled = true;
		Debug.Log("ads: enabled");
	}

	public static void DisableAds()
	{
		adsEnabled = false;
		Debug.Log("ads: disabled");
	}
}

public class AdmobUIManagerNEW : MonoBehaviour
{
	public string level;

	public bool isAdsShow() { return false; }
	public void ShowAds() { Debug.Log("ads: none loaded"); }
}
