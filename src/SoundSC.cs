/*
 * Controls the player by microphone loudness and runs the game scene's score and menus. Start
 * loops a 300 second recording into an AudioSource; each Update averages the played samples,
 * scales them by sensitivity and compares the result with two thresholds from the slider to stop,
 * run or jump. Colliding with new objects scores points, while touching an enemy or falling below
 * y -7 ends the run and updates the stored high score and the leaderboard. currentScore is static,
 * so PlatformSpawner and ShareScreenshot read the same value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;


public class SoundSC : MonoBehaviour {

	/// <summary>
	/// A static value outlives a scene reload, so Start sets it back to 0 on each new run.
	/// </summary>
	public static int currentScore = 0;


	[Header("GameCenter iOS")]
	public string GC_LEADERBOARD_ID = string.Empty;


	[Header("GooglePlay Android")]
	public string GP_LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";


	public float loudness;

	public float sensitivity = 100;
	private float recordingStartTime = -0.75f;
	private bool checkOnce = true;

	public AudioSource audioSource;
	private Rigidbody2D rb;
	public Sprite[] ninjaAnimation;
	public SpriteRenderer spriteRenderer;
	public GameObject filter;
	public GameObject pausebtn;
	public GameObject slider;
	public GameObject score;
	private int frameCount;
	private int currentIndex;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	private int highScore;
	public Text currentScoreText;
	public Text highScoreText;
	private Text ingameScoreText;
	private AdManager adManager;
	private Slider sensitivitySlider;
	public AudioSource buttonAudioSource;
	public AudioClip gameOverSound;


	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		sensitivitySlider = GameObject.Find("SensitivitySlider").GetComponent<Slider>();
		pausebtn.SetActive(true);
		slider.SetActive(true);
		currentScore = 0;


		GameObject ad = GameObject.Find("AdManager");
		if (ad)  
		
		{
			adManager = ad.GetComponent<AdManager>();
		}



		ingameScoreText = GameObject.Find("Score").GetComponent<Text>();
		highScore = PlayerPrefs.GetInt("HighScore", 0);
		spriteRenderer = transform.GetComponent<SpriteRenderer>();
		rb = transform.GetComponent<Rigidbody2D>();
		recordingStartTime = Time.time;

        // Records from the default device in a looping 300 second clip at 44100 Hz. The empty loop
        // blocks until the microphone has written a sample, so playback starts on real input.
        audioSource.clip = Microphone.Start(null, true, 300, 44100);
        while (!(Microphone.GetPosition(null) > 0)) { }

        audioSource.Play();

    }

	float GetAveragedVolume()
	{
		float[] data = new float[256]; 
		float sum = 0;
		// Reads 256 samples of what the source is playing on channel 0 and returns their mean
		// absolute value. Example: samples all at plus or minus 0.02 give 0.02, which times the
		// default sensitivity of 100 gives a loudness of 2.
		audioSource.GetOutputData(data, 0);
		foreach (float s in data)
		{ 
			sum += Mathf.Abs(s);
		}
		return sum / data.Length;
	}

	void Animate()
	{
		frameCount = frameCount + 1;
		if (frameCount % 10 == 0)
		{
			frameCount = 0;
			spriteRenderer.sprite = ninjaAnimation[currentIndex];
			currentIndex = currentIndex + 1;
			if (currentIndex == ninjaAnimation.Length)
			{
				currentIndex = 0;
			}

		}
	}



	void Update ()
	{
		// Keeps the filter object at the player's x and a fixed y.
		filter.GetComponent<Transform>().position = new Vector2(GetComponent<Transform>().position.x, 0.92f); 

		
		// While a panel is open, the controls are hidden and the rest of Update is skipped, so
		// there is no movement, animation or microphone check.
		if (pausePanel.activeSelf || gameOverPanel.activeSelf)
		{
			pausebtn.SetActive(false);
			slider.SetActive(false);

			return;
		}

		Animate();

        // The clip is 300 seconds long, so recording starts again once that much time has passed.
        if (Time.time - recordingStartTime > 300)
        {
            recordingStartTime = Time.time;
            audioSource.clip = Microphone.Start(null, true, 300, 44100);
            while (!(Microphone.GetPosition(null) > 0)) { }

            audioSource.Play();

        }

        loudness = GetAveragedVolume() * sensitivity;


		// Clamping keeps the divisor at 0.01 or more. Example: a slider at 0.5 gives a run
		// threshold of 6 and a jump threshold of 20; at 1 they are 3 and 10.
		sensitivitySlider.value = Mathf.Clamp(sensitivitySlider.value, 0.01f, 1f);
		float runThreshold = (1f / sensitivitySlider.value) * 3f;
		float jumpThreshold = (1f / sensitivitySlider.value) * 10f;


		// At or below runThreshold, the player stops. Between the thresholds, the player runs at 5.
		// At or above jumpThreshold, the player jumps with vertical speed loudness/3, but only
		// while vertical velocity is exactly 0; otherwise the player just runs.
		if (loudness <= runThreshold || loudness >= jumpThreshold)
		{
			if (loudness >= jumpThreshold && rb.velocity.y == 0)
			{
				// Jump speed grows with loudness; a loudness of 30 gives an upward speed of 10.
				rb.velocity = new Vector2(5.0f, loudness / 3);
			}
			else if (loudness > runThreshold)
			{
				rb.velocity = new Vector2(5.0f, rb.velocity.y);
			}
			else
			{
				rb.velocity = new Vector2(0, rb.velocity.y);
			}
		}
		else
		{
			rb.velocity = new Vector2(5.0f, rb.velocity.y);
		}

		// checkOnce lets a fall end the run only once; only this path asks for an interstitial,
		// and AdManager shows one on every other request.
		if (transform.localPosition.y < -7 && checkOnce)
		{
			checkOnce = false;
			gameOverPanel.SetActive(true);
			buttonAudioSource.PlayOneShot(gameOverSound);
			UpdateGameOverUI();
			if (adManager)
			{
				adManager.ShowInterstitial();
			}
		}
	}

	public void PausePressed()
	{
		// Pausing is refused while either panel is already open; timeScale 0 freezes physics and
		// scaled time.
		if (!pausePanel.activeSelf && !gameOverPanel.activeSelf)
		{
			Time.timeScale = 0;
			score.SetActive(false);
			pausePanel.SetActive(true);
		}
	}

	public void Resume()
	{
		buttonAudioSource.Play();
		Time.timeScale = 1;
		pausePanel.SetActive(false);
		pausebtn.SetActive(true);
		slider.SetActive(true);
		score.SetActive(true);
	}

	public void Home()
	{
		buttonAudioSource.Play();
		Time.timeScale = 1;

		// timeScale goes back to 1 first because WaitForSeconds uses scaled time and would never
		// finish while paused.
		StartCoroutine(StartAfterDelay(0));

	}

	public void Retry()
	{
		buttonAudioSource.Play();
		Time.timeScale = 1;

		
		StartCoroutine(StartAfterDelay(1));
	}

	/// <summary>
	/// Index 0 loads the main menu and 1 reloads the game scene; any other value loads nothing.
	/// </summary>
	IEnumerator StartAfterDelay(int index)
	{
		yield return new WaitForSeconds(0.3f);
		if (index == 0)
		{
			SceneManager.LoadScene("MainMenu");
		}
		else if (index == 1)
		{
			SceneManager.LoadScene("GameScene");

		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// A point is scored for the first touch of each object that is not the first child of its
		// parent and not an enemy. Retagging to "HasCollided" stops repeat points.
		if (other.gameObject.tag != "HasCollided" && other.gameObject.tag != "enemy" && other.gameObject.transform.GetSiblingIndex() != 0) 
		{
			print("score");
			currentScore += 1;
			FilterAnimation(currentScore);
			ingameScoreText.text = currentScore.ToString();
			other.gameObject.tag = "HasCollided";
		}

		// An enemy ends the run right away and plays the die trigger; the tag check above excludes
		// enemies, so this contact gives no point.
		if (other.gameObject.tag == "enemy")
		{
			print("Game over");
			
			gameOverPanel.SetActive(true);
			GetComponent<Animator>().SetTrigger("die");
			buttonAudioSource.PlayOneShot(gameOverSound);
			UpdateGameOverUI();
			
		}

	}



	private void UpdateGameOverUI()
	{
		// The new high score is saved and reported only when the run beats the stored one;
		// HighScoreCheck just logs the result.
		if (currentScore > highScore)
		{
			highScore = currentScore;
			PlayerPrefs.SetInt("HighScore", highScore);
			Social.ReportScore(highScore, GP_LEADERBOARD_ID, HighScoreCheck);
		}

		currentScoreText.text = currentScore.ToString();
		highScoreText.text = highScore.ToString();
	}
		
	static void HighScoreCheck(bool result)
	{
		if (result)
		{
			Debug.Log("score submission successful");
		}
		else
		{
			Debug.Log("score submission failed");
		}
	}
		
		
	public void Rateus (string package) {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + package);
	}

	public void MoreGames(string store)
	{
		Application.OpenURL("https://play.google.com/store/search?q=pub:" + store);
	}

	void FilterAnimation(int score)
	{
		// Fires the filter animation on every tenth point, at scores 10, 20, 30 and so on.
		if (score % 10 == 0)
		{
			filter.GetComponent<Animator>().SetTrigger("trigger");
		}
	}
	
}
