// Stand-in for the Google Mobile Ads plug-in, no network: an ad loads, and closes once shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder { public Builder AddTestDevice(string deviceId) => this; public AdRequest Build() => new(); }
	}
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; Debug.Log("Ad loaded"); }
		public bool IsLoaded() => loaded;
		public void Show() { loaded = false; Debug.Log("Ad shown"); AdClosed(this, EventArgs.Empty); }
		public void Destroy() { }
	}
}
