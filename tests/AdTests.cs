/*
 * Checks the ad manager and score reporting by loading scenes on top of the main menu the Play
 * constructor opens, and by counting printed lines with Count; Shows reports whether one call
 * printed a new interstitial.
 */
using UnityEngine;
using Xunit;

public class AdTests : Play
{
	[Fact]
	public void OneAdManagerLivesAcrossSceneLoads()
	{
		GameObject kept = GameObject.Find("AdManager");
		Load("GameScene");
		Load("MainMenu");
		Assert.Same(kept, GameObject.Find("AdManager"));
		Assert.Single(Object.FindObjectsOfType<AdManager>());
	}

	[Fact]
	public void EachGameSceneShowsOneBannerThatTheMenuRemoves()
	{
		// Drops the constructor's menu load from the output so that the banner counts start at
		// zero.
		output.GetStringBuilder().Clear();
		Load("GameScene");
		// The second game scene removes the first banner, so two are shown but only one is
		// destroyed until the menu loads.
		Load("GameScene");
		Assert.Equal(2, Count("Ad shown: banner 320x80 at Bottom"));
		Assert.Equal(1, Count("Ad destroyed: banner"));
		Load("MainMenu");
		Assert.Equal(2, Count("Ad destroyed: banner"));
		Engine.Quit();
		Assert.Contains("Ad destroyed: interstitial", output.ToString());
	}

	[Fact]
	public void EveryOtherInterstitialCallShowsAnAdAndAFallCallsIt()
	{
		Load("GameScene");
		AdManager ads = Find<AdManager>("AdManager");
		// Which call shows an ad depends on calls made in earlier tests, so only the alternation
		// is checked; the extra call under the if shifts the count so that the call made by Fall
		// is a showing one.
		bool first = Shows(ads.ShowInterstitial);
		Assert.NotEqual(first, Shows(ads.ShowInterstitial));
		Assert.Equal(first, Shows(ads.ShowInterstitial));
		if (Shows(ads.ShowInterstitial))
		{
			ads.ShowInterstitial();
		}
		Assert.True(Shows(Fall));
	}

	[Fact]
	public void ABetterScoreIsSavedAndReportedAndTheLeaderboardShowsIt()
	{
		PlayerPrefs.SetInt("HighScore", 0);
		Load("GameScene");
		// Landing on the second platform adds one point, giving 100; the reloaded game scores
		// less, so no second report follows.
		SoundSC.currentScore = 99;
		PutPlayerOn(GameObject.Find("AllPlatforms").transform.GetChild(1));
		Frames(1);
		Fall();
		Assert.Equal(100, PlayerPrefs.GetInt("HighScore", 0));
		Assert.Equal(1, Count("score submission successful"));
		Load("GameScene");
		Fall();
		Assert.Equal(1, Count("score submission successful"));
		Load("MainMenu");
		Object.FindObjectsOfType<MainMenu>()[0].ShowLeaderboard();
		Assert.Single(Find<AudioSource>("Menu").played);
		Assert.Contains("YOUR_LEADERBOARD_ID best 100", output.ToString());
	}

	bool Shows(System.Action call)
	{
		int before = Count("Ad shown: interstitial");
		call();
		return Count("Ad shown: interstitial") > before;
	}
}
