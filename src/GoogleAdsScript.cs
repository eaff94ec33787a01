using System;

using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads one banner at the top of the screen on Start. The banner handlers here only log ad events.
/// </summary>
public class GoogleAdsScript : MonoBehaviour {
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	void Start(){
		var adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN"; 
		// SmartBanner sizes the banner to the screen width.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Called when an ad request has successfully loaded.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		// Called when an ad request failed to load.
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		// Called when an ad is clicked.
		this.bannerView.AdOpened += this.HandleAdOpened;
		// Called when the user is about to return to the application after clicking on an ad.
		this.bannerView.AdClosing += this.HandleAdClosing;
		// Called when the user returned from the app after an ad click.
		this.bannerView.AdClosed += this.HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
	}
	
	/// <summary>
	/// Empty request with no targeting options set.
	/// </summary>
	private AdRequest createAdRequest(){
		
		return new AdRequest.Builder().Build();
	}
	
	private void ShowInterstitial(){
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	public void HandleAdLoaded(object sender, EventArgs args){
		print("HandleAdLoaded event received.");
	}
	
	/// <summary>
	/// args.Message carries the failure reason. Nothing here retries the banner load.
	/// </summary>
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args){
		print("HandleAdOpened event received");
	}
	
	private void HandleAdClosing(object sender, System.EventArgs args){
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args){
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args){
		print("HandleAdLeftApplication event received");
	}


	
	public void HandleInterstitialLoaded(object sender, EventArgs args){
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args){
		print("HandleInterstitialOpened event received");
	}
	
	private void HandleInterstitialClosing(object sender, System.EventArgs args){
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args){
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args){
		print("HandleInterstitialLeftApplication event received");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
