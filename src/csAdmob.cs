/*
 * Holds one interstitial ad and relays its closing as OnCloseEvent; the first instance to wake
 * becomes the static Instance. prepareAd creates the ad and its closing hookup once, then requests
 * a fresh ad on every call. ShowAd shows the ad only when it is already loaded.
 */
using UnityEngine;
using System.Collections;

public class csAdmob : MonoBehaviour {

	public static csAdmob Instance;

	GoogleMobileAds.Api.InterstitialAd interstitial;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		}

		prepareAd ();
	}

	public delegate void onCloseAd();
	public event onCloseAd OnCloseEvent;


	public void prepareAd(){
		if (interstitial == null) {
			interstitial = new GoogleMobileAds.Api.InterstitialAd ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
			interstitial.AdClosing += onClose;
		}
		
		GoogleMobileAds.Api.AdRequest request = 
			new GoogleMobileAds.Api.AdRequest.Builder()
				.Build(); 

		interstitial.LoadAd(request);
	}

	public void ShowAd() {
		if (interstitial.IsLoaded ()) {		
			StartCoroutine (checkLoad(interstitial));
		}
	}

	public bool getLoaded(){
		return interstitial.IsLoaded ();
	}

	IEnumerator checkLoad(GoogleMobileAds.Api.InterstitialAd interstitial) {
		// Load Complete
		while (!interstitial.IsLoaded ()) {
			yield return new WaitForEndOfFrame ();
		}
		
		// Show AD
		interstitial.Show ();

		yield return null;
	}

	void onClose (object sender, System.EventArgs args) {
		// With no subscribers, the close is dropped.
		if (OnCloseEvent != null) {
			OnCloseEvent();
		}
	}
}
