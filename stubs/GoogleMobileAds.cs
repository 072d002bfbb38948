/*
 * Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network here. A request
 * is answered on a later frame, never inside LoadAd, after AnswerSeconds of game time: loaded when
 * the device is online, else failed with a message. Show raises OnAdOpening, then OnAdClosed.
 * Each prints what it shows.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		/// <summary>How long the stand-in's ad network takes to answer a request.</summary>
		public static float AnswerSeconds = 0.5f;

		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}

		internal static bool Online => Application.internetReachability != NetworkReachability.NotReachable;
	}

	public class BannerView
	{
		bool destroyed;
		AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) { this.position = position; }

		public void LoadAd (AdRequest request) => Engine.Later (AdRequest.AnswerSeconds, () => {
			if (!destroyed) Engine.Print (AdRequest.Online ? "banner shown at " + position : "banner failed to load: no network");
		});

		public void Destroy ()
		{
			destroyed = true;
			Engine.Print ("banner removed");
		}
	}

	public class InterstitialAd
	{
		bool loaded, destroyed;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) => Engine.Later (AdRequest.AnswerSeconds, () => {
			if (destroyed) return;
			loaded = AdRequest.Online;
			Engine.Print (loaded ? "interstitial loaded" : "interstitial failed to load: no network");
			if (loaded) OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "no network" });
		});

		public bool IsLoaded () => loaded && !destroyed;

		public void Show ()
		{
			if (!IsLoaded ()) return;
			loaded = false;
			Engine.Print ("interstitial shown");
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy () => destroyed = true;
	}
}
