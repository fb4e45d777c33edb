/*
 * Keeps a single persistent ad object that loads an interstitial ad at start. When asked, it shows
 * the ad unless DBHandler.instance.iap is set. After the ad is closed or fails to load, it
 * destroys the ad and requests a new one, so a fresh ad is always being loaded.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
	public static AdManager instance = null;

	private InterstitialAd mInterstitial;

	/// <summary>
	/// The first instance becomes the shared one; any later copy destroys its own game object.
	/// </summary>
	private void Awake ()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		RequestInterstitial ();
	}

	private void RequestInterstitial ()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		mInterstitial = new InterstitialAd (adUnitId);

		AdRequest request = new AdRequest.Builder ().AddTestDevice ("TEST_DEVICE_ID").Build ();
		mInterstitial.LoadAd (request);
		// The handlers are attached to each newly created ad, because every reload replaces
		// mInterstitial.
		mInterstitial.AdClosed += HandleAdClosed;
		mInterstitial.AdFailedToLoad += HandleAdFailedToLoad;
	}

	public void ShowAD ()
	{

		if (DBHandler.instance.iap)
		{
			return;
		}

		// If the ad is not loaded yet, nothing is shown on this call; the stale ad is discarded
		// and a new request begins.
		if (mInterstitial.IsLoaded ())
		{
			mInterstitial.Show ();
		}
		else
		{
			mInterstitial.Destroy ();
			RequestInterstitial ();
		}
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("HandleAdFailedToLoad");
		mInterstitial.Destroy ();
		RequestInterstitial ();
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		Debug.Log ("HandleAdClosed");

		mInterstitial.Destroy ();
		RequestInterstitial ();
	}
}
