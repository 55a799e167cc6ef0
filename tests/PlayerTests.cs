/*
 * Checks SoundSC on the game scene's PlayerSprite: microphone loudness against the sensitivity
 * slider, the recording loop, scoring, game over, pause and the buttons. Hear feeds a square wave
 * of loudness amplitude × 100, so 0.05 gives 5 and 0.15 gives 15.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Play
{
	readonly SoundSC sound;
	readonly Rigidbody2D body;

	public PlayerTests()
	{
		Load("GameScene");
		sound = Find<SoundSC>("PlayerSprite");
		body = sound.GetComponent<Rigidbody2D>();
	}

	[Fact]
	public void LoudnessStopsRunsOrJumpsAtTheSliderThresholds()
	{
		Slider slider = Find<Slider>("SensitivitySlider");
		// At loudness 5 the starting slider lets the player run and a slider of 0.5 stops it.
		// Loudness 15 makes it run again, 0.01 stops it, and 1 starts a jump at upward speed 5
		// that gravity lowers by the next frame.
		Hear(0.05f, 1);
		Frames(2);
		Assert.Equal(new Vector2(5, 0), body.velocity);
		slider.value = 0.5f;
		Frames(1);
		Assert.Equal(0, body.velocity.x);
		Hear(0.15f, 1);
		Frames(2);
		Assert.Equal(new Vector2(5, 0), body.velocity);
		slider.value = 0;
		Frames(1);
		// A slider set to 0 is raised to 0.01.
		Assert.Equal(0.01f, slider.value);
		Assert.Equal(0, body.velocity.x);
		slider.value = 1;
		Frames(1);
		Assert.Equal(5, body.velocity.y, 3);
		Frames(1);
		Assert.InRange(body.velocity.y, 4, 4.9f);
	}

	[Fact]
	public void RecordingRestartsAfterThreeHundredSeconds()
	{
		AudioClip first = sound.audioSource.clip;
		// The first clip must last until five frames short of 60 × 300 frames; within ten more
		// frames it is replaced and played a second time.
		Frames(60 * 300 - 5);
		Assert.Same(first, sound.audioSource.clip);
		Frames(10);
		Assert.NotSame(first, sound.audioSource.clip);
		Assert.Equal(2, sound.audioSource.played.Count);
	}

	[Fact]
	public void ANewPlatformScoresOnceAndEveryTenthPointTriggersTheFilter()
	{
		Transform platforms = GameObject.Find("AllPlatforms").transform;
		Frames(5);
		Assert.Equal(0, SoundSC.currentScore);
		// Nine points plus the second platform make ten. Going back to the first platform and then
		// to the second again adds nothing, since the second is now tagged HasCollided. The tenth
		// point fires the filter trigger once.
		SoundSC.currentScore = 9;
		PutPlayerOn(platforms.GetChild(1));
		Frames(1);
		PutPlayerOn(platforms.GetChild(0));
		Frames(1);
		PutPlayerOn(platforms.GetChild(1));
		Frames(1);
		Assert.Equal(10, SoundSC.currentScore);
		Assert.Equal("10", Find<Text>("Score").text);
		Assert.Equal("HasCollided", platforms.GetChild(1).gameObject.tag);
		Assert.Equal(new[] { "trigger" }, Find<Animator>("Filter").triggers);
	}

	[Fact]
	public void FallingEndsTheGameOnceAndStopsTheVoice()
	{
		PlayerPrefs.SetInt("HighScore", 5);
		// Reloading reads the stored best of 5, which the score of 7 beats; the voice heard after
		// the fall no longer moves the player.
		Load("GameScene");
		SoundSC game = Find<SoundSC>("PlayerSprite");
		SoundSC.currentScore = 7;
		Fall();
		Hear(0.05f, 1);
		Frames(30);
		Assert.True(game.gameOverPanel.activeSelf);
		Assert.Equal(new[] { game.gameOverSound }, game.buttonAudioSource.played);
		Assert.Equal("7", game.currentScoreText.text);
		Assert.Equal("7", game.highScoreText.text);
		Assert.Equal(7, PlayerPrefs.GetInt("HighScore", 0));
		Assert.False(game.pausebtn.activeSelf);
		Assert.Equal(0, game.GetComponent<Rigidbody2D>().velocity.x);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TouchingAnEnemyEndsTheGame(bool enemyIsSecondChild)
	{
		GameObject platform = Object.Instantiate(Find<PlatformSpawner>("PlatformSpawner").platformenemy);
		platform.transform.localPosition = new Vector3(400, -7, 0);
		Transform enemy = platform.transform.GetChild(0);
		// Re-parenting the enemy after the decor object makes it the second child, so the hit must
		// not depend on the enemy being first.
		if (enemyIsSecondChild)
		{
			new GameObject("decor").transform.SetParent(platform.transform);
			enemy.SetParent(platform.transform);
		}
		Frames(1);
		PutPlayerOn(enemy);
		Frames(1);
		Assert.True(sound.gameOverPanel.activeSelf);
		// Touching an enemy ends the game without adding a point.
		Assert.Equal(0, SoundSC.currentScore);
		Assert.Equal(new[] { "die" }, sound.GetComponent<Animator>().triggers);
		Assert.Equal(new[] { sound.gameOverSound }, sound.buttonAudioSource.played);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndNotOverAPanel()
	{
		sound.PausePressed();
		float time = Time.time;
		Frames(10);
		Assert.Equal(time, Time.time);
		Assert.False(sound.score.activeSelf);
		Assert.False(sound.pausebtn.activeSelf);
		sound.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(sound.pausePanel.activeSelf);
		Assert.True(sound.pausebtn.activeSelf && sound.slider.activeSelf && sound.score.activeSelf);
		Assert.Single(sound.buttonAudioSource.played);
		// Once the game over panel shows, a pause press changes nothing.
		Fall();
		sound.PausePressed();
		Assert.Equal(1, Time.timeScale);
		Assert.False(sound.pausePanel.activeSelf);
	}

	[Fact]
	public void RetryAndHomeReloadAfterADelay()
	{
		sound.PausePressed();
		SoundSC.currentScore = 3;
		sound.Retry();
		Assert.Equal(1, Time.timeScale);
		Assert.Single(sound.buttonAudioSource.played);
		// The reload comes 15 to 25 frames after Retry and clears the score; Home also switches to
		// the menu within 25 frames.
		Frames(15);
		Assert.Same(sound, Find<SoundSC>("PlayerSprite"));
		Frames(10);
		SoundSC again = Find<SoundSC>("PlayerSprite");
		Assert.NotSame(sound, again);
		Assert.Equal(0, SoundSC.currentScore);
		again.Home();
		Frames(25);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void RateusAndMoreGamesOpenTheStore()
	{
		sound.Rateus("com.example.game");
		sound.MoreGames("publisher");
		Assert.Contains("https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
		Assert.Contains("https://play.google.com/store/search?q=pub:publisher", output.ToString());
	}
}
