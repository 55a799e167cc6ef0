/*
 * Checks the main menu that the Play constructor has loaded and run for one frame: sign-in, the
 * ninja animation, the tutorial, the store link and the start button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void OpensOnMainMenuSignedInWithTheNinjaMovingEveryTenFrames()
	{
		MainMenu menu = Object.FindObjectsOfType<MainMenu>()[0];
		SpriteRenderer ninja = Find<SpriteRenderer>("ninja");
		Assert.Contains("Authenticated", output.ToString());
		// Counting the load's frame, nine frames leave no sprite; the tenth frame sets the first
		// sprite, and ten more frames set the second.
		Frames(8);
		Assert.Null(ninja.sprite);
		Frames(1);
		Assert.Same(menu.ninjaSprites[0], ninja.sprite);
		Frames(10);
		Assert.Same(menu.ninjaSprites[1], ninja.sprite);
	}

	[Fact]
	public void TutorialOpensWithOneClickAndClosesWithAnother()
	{
		MainMenu menu = Object.FindObjectsOfType<MainMenu>()[0];
		AudioSource click = menu.GetComponent<AudioSource>();
		menu.ShowTutorial();
		// A second open leaves the tutorial shown and plays no second click.
		menu.ShowTutorial();
		Assert.True(menu.tutorialImage.activeSelf);
		Assert.Single(click.played);
		menu.TutorialOkPressed();
		Assert.False(menu.tutorialImage.activeSelf);
		Assert.Equal(2, click.played.Count);
	}

	[Fact]
	public void RateusOpensTheStorePage()
	{
		Object.FindObjectsOfType<MainMenu>()[0].Rateus("com.example.game");
		Assert.Contains("https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
	}

	[Fact]
	public void StartGameLoadsTheGameSceneAndRunsIt()
	{
		Object.FindObjectsOfType<MainMenu>()[0].StartGame();
		Frames(30);
		Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
		// The menu's ninja is gone once the game scene runs.
		Assert.Null(GameObject.Find("ninja"));
		Assert.Equal(6, GameObject.Find("AllPlatforms").transform.childCount);
		Assert.Equal(-5.5f, GameObject.Find("PlayerSprite").transform.position.y, 2);
	}
}
