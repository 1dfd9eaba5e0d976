// Stand-ins for the ad SDKs (CytarenSdk, SochoSdk and the GoogleMobileAds.Api types that the game's
// ad interfaces name). Nothing is shown: interstitials are counted, and a rewarded video reports at
// once that it was watched to the end.
using System;

public class CytarenSdk
{
	public static readonly CytarenSdk Instance = new CytarenSdk();
	public int InterstitialsShown;
	public int VideosPlayed;

	public void ShowInterstitial() { InterstitialsShown++; }

	public static void PlayVideo(Action onWatched)
	{
		Instance.VideosPlayed++;
		onWatched();
	}
}

public class SochoSdk
{
	public static readonly SochoSdk Instance = new SochoSdk();
	public int InterstitialsShown;

	public void ShowInterstitial() { InterstitialsShown++; }
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize
	{
		public int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
