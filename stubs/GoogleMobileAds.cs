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

	/// <summary>A blank placeholder ad of either kind.</summary>
	public class Ad
	{
		static int shown;
		readonly string kind;
		bool loaded;

		protected Ad(string kind)
		{
			this.kind = kind;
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
			Console.WriteLine("Ad shown: " + kind + " (" + ++shown + " ads shown)");
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("Ad destroyed: " + kind);
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("interstitial " + adUnitId)
		{
		}
	}

	public class NativeExpressAdView : Ad
	{
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition adPosition) : base("banner " + adSize.width + "x" + adSize.height + " at " + adPosition + " " + adUnitId)
		{
		}
	}
}
