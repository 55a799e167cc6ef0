// Stand-in for the mobile ad service's Unity plug-in (GoogleMobileAds.Api): no network; an ad loads
// at once as a blank placeholder, and showing one prints a line.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		internal readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition
	{
		Bottom
	}

	public class InterstitialAd
	{
		static int shown;
		protected string kind = "interstitial";
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("Ad shown: " + kind + " " + adUnitId + " (" + ++shown + " ads shown)");
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("Ad destroyed: " + kind + " " + adUnitId);
		}
	}

	public class NativeExpressAdView : InterstitialAd
	{
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition adPosition) : base(adUnitId)
		{
			kind = "banner " + adSize.width + "x" + adSize.height + " at " + adPosition;
		}
	}
}
