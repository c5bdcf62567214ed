using UnityEngine;
using ChartboostSDK;

public class AdScript : MonoBehaviour {

	bool ageGate = false,
		activeAgeGate = false, autocache = true, ShowInterstitial = true;
	// Use this for initialization
	void Start () {
		// Turns on automatic caching so an ad is already loaded when showInterstitial is called.
		Chartboost.setAutoCacheAds (autocache);
	}
	
	// Update is called once per frame
	void Update () {

	}
	void showInterstitial(){
		Debug.Log("ShowInterstitial Called");
		// Uses the default location; ads cached for other locations are not shown here.
		Chartboost.showInterstitial(CBLocation.Default);
	}
}
