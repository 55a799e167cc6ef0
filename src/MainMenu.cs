/*
 * Runs the main menu scene. Start caps the frame rate, asks the ad manager for a new interstitial,
 * sets up Play Games and then signs the user in, logging only whether that worked. Update cycles
 * the ninja sprites to animate it. The public methods are button handlers: they start the game
 * scene, open or close the tutorial image with a click sound, show the leaderboard, or open a
 * store page for a package name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class MainMenu : MonoBehaviour {
	private CanvasGroup tapCanvasGroup;
	public Sprite[] ninjaSprites;
	private SpriteRenderer ninjaSpriteRenderer;
	private int frameCount;
	private int currentIndex;
	public GameObject tutorialImage;
	private AdManager adManager;
	private AudioSource audioSource;



    // Use this for initialization
    void Start () {
		Application.targetFrameRate = 60;
		//get the admanager obcject
		adManager = GameObject.Find("AdManager").GetComponent<AdManager>();
		ninjaSpriteRenderer = GameObject.Find("ninja").transform.GetComponent<SpriteRenderer>();
		//get the audio source
		audioSource = transform.GetComponent<AudioSource>();
		adManager.InitAds();

		SetupGooglePlayAndroid();
		// The platform is set up and activated first, so this sign-in and the later leaderboard
		// call go through Play Games.
		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				Debug.Log("Authenticated");
			}
			else
			{
				Debug.Log("Failed to authenticate");
			}
		});
	}

	private void SetupGooglePlayAndroid()
	{
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.RequireGooglePlus()
			.Build();

		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
    }


	void Animate()
	{
		frameCount = frameCount + 1;
		// A new sprite is shown every 10th frame; at the 60 fps cap set in Start that is 6 sprites
		// a second, and the index wraps to 0 after the last one.
		if(frameCount % 10 == 0)
		{
			frameCount = 0;
			ninjaSpriteRenderer.sprite = ninjaSprites[currentIndex];
			currentIndex = currentIndex + 1;
			if(currentIndex == ninjaSprites.Length)
			{
				currentIndex = 0;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		Animate();

	}
	public void StartGame()
	{
		SceneManager.LoadScene("GameScene");
	}

	// Open the tutorial page
	public void ShowTutorial()
	{
		// Skips the click sound and activation when the tutorial is already open.
		if (!tutorialImage.activeSelf)
		{
			audioSource.Play();
			tutorialImage.SetActive(true);

		}
	}

	public void ShowLeaderboard()
	{
		audioSource.Play();
		Social.ShowLeaderboardUI();
	}



	//close the tutorial page

	public void TutorialOkPressed()
	{
		tutorialImage.SetActive(false);
		audioSource.Play();
	}


	/// <summary>
	/// The package name comes from the caller, such as a button's string argument, and is appended
	/// to the store page URL.
	/// </summary>
	public void Rateus (string package) {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + package);
	}

}
