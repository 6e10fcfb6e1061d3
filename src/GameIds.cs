/*
 * Keeps ad network identifiers together as static members readable without an instance: the
 * banner, interstitial and Unity Ads IDs are settable fields, and the Chartboost ID and signature
 * pairs are per-platform constants.
 */
using UnityEngine;

public class GameIds : MonoBehaviour {

	public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    public static string admobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string unityId = "YOUR_UNITY_ADS_GAME_ID";


	public const string ChartbostAppIdAndroid = "YOUR_CHARTBOOST_APP_ID_ANDROID";
	public const string ChartboostAppSignatureAndroid = "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";


	public const string ChartboostAppIdIOS = "YOUR_CHARTBOOST_APP_ID_IOS";
	public const string ChartboostAppSignatureIOS = "YOUR_CHARTBOOST_APP_SIGNATURE_IOS";

	
	// Use this for initialization
	void Start () {
	    
	}
}
