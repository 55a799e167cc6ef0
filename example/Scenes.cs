/*
 * Registers a builder for each of the two scenes in Engine.scenes, so Register has to run before
 * SceneManager.LoadScene asks for either scene by name. MainMenu lays out the menu. GameScene puts
 * the player and its SoundSC on a starting platform and hands PlatformSpawner its prefabs. Each
 * piece is a unit sprite stretched by its scale, so its box spans its position plus or minus half
 * its scale.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as the scene files would hold them: the objects, their
/// components and the Inspector values that the scripts read. Art is blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Platforms take this layer, and each enemy's enemyMask is 1 &lt;&lt; 8 = 256, which is the
	/// bit for this layer alone.
	/// </summary>
	public const int groundLayer = 8;

	public static void Register()
	{
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["GameScene"] = GameScene;
	}

	static void MainMenu()
	{
		new GameObject("AdManager").AddComponent<AdManager>();
		new GameObject("ninja").AddComponent<SpriteRenderer>();
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>().clip = new AudioClip();
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.ninjaSprites = Sprites(4);
		mainMenu.tutorialImage = Hidden("TutorialImage");
	}

	static void GameScene()
	{
		new GameObject("AdManager").AddComponent<AdManager>();
		Transform allPlatforms = new GameObject("AllPlatforms").transform;
		// At the start this is the only child of AllPlatforms, so PrintStatus in Main reads it as
		// both the first and the last platform.
		Platform("platform", allPlatforms, 6);

		// The starting platform is 6 by 2 at y -7, so its top is at -6. A one-unit player at y
		// -5.5 has its bottom at -6, so it stands on that platform at x -2.
		GameObject player = Piece("PlayerSprite", null, -2, -5.5f, 1, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<Animator>();
		// AddComponent sends Awake at once, before the fields below are filled. Start comes in the
		// first Engine.Frame, after all of them are set.
		SoundSC sound = player.AddComponent<SoundSC>();
		sound.audioSource = player.AddComponent<AudioSource>();
		sound.ninjaAnimation = Sprites(4);
		sound.filter = new GameObject("Filter");
		sound.filter.AddComponent<Animator>();
		sound.pausebtn = new GameObject("PauseButton");
		sound.slider = new GameObject("SensitivitySlider");
		sound.slider.AddComponent<Slider>().value = 1;
		sound.score = new GameObject("Score");
		sound.score.AddComponent<Text>().text = "0";
		sound.pausePanel = Hidden("PausePanel");
		sound.gameOverPanel = Hidden("GameOverPanel");
		sound.gameOverPanel.AddComponent<ShareScreenshot>();
		// The labels sit under the hidden panel, so GameObject.Find and FindObjectsOfType miss
		// them while the panel is inactive.
		sound.currentScoreText = Label("CurrentScore", sound.gameOverPanel);
		sound.highScoreText = Label("HighScore", sound.gameOverPanel);
		sound.buttonAudioSource = new GameObject("ButtonSound").AddComponent<AudioSource>();
		sound.buttonAudioSource.clip = new AudioClip();
		sound.gameOverSound = new AudioClip();

		// Prefabs wait under an inactive holder, out of play.
		Transform prefabs = Hidden("Prefabs").transform;
		PlatformSpawner spawner = new GameObject("PlatformSpawner").AddComponent<PlatformSpawner>();
		spawner.platform = Platform("platform", prefabs, 2);
		spawner.platformenemy = EnemyPlatform(prefabs, 4, 1);
		spawner.platformenemy2 = EnemyPlatform(prefabs, 5, 1.5f);
		spawner.platformenemy3 = EnemyPlatform(prefabs, 6, 2);
		spawner.spike = Piece("spike", prefabs, 0, 0, 1, 1);
		spawner.tree = Piece("tree", prefabs, 0, 0, 3, 5);
		spawner.tree2 = Piece("tree2", prefabs, 0, 0, 2, 4);
		spawner.tube = Piece("tube", prefabs, 0, 0, 2, 3);
		spawner.back = Piece("back", prefabs, 0, 0, 24.39f, 12);
		spawner.allSpikes = Parent("AllSpikes", spawner.spike, -10, -7);
		spawner.allParallax = Parent("AllParallax", spawner.tree, -5, -2.54f);
		spawner.allParallax2 = Parent("AllParallax2", spawner.tube, 0, -2.51f);
		spawner.allBackground = Parent("AllBackground", spawner.back, 0, 0.88f);
	}

	static GameObject Piece(string name, Transform parent, float x, float y, float width, float height)
	{
		GameObject piece = new GameObject(name);
		// The parent is set before the local values so that they are taken in the parent's space.
		// SetParent keeps only the world position, which at that moment is the origin.
		piece.transform.SetParent(parent);
		piece.transform.localPosition = new Vector3(x, y, 0);
		piece.transform.localScale = new Vector3(width, height, 1);
		piece.AddComponent<SpriteRenderer>();
		return piece;
	}

	static GameObject Platform(string name, Transform parent, float width)
	{
		GameObject platform = Piece(name, parent, 0, -7, width, 2);
		platform.layer = groundLayer;
		platform.AddComponent<BoxCollider2D>();
		return platform;
	}

	// A platform whose first child is an enemy, one unit square standing on its top.
	static GameObject EnemyPlatform(Transform parent, float width, float speed)
	{
		GameObject platform = Platform("platformenemy", parent, width);
		// The world scale is the platform's (width, 2) times (1 / width, 0.5), which gives (1, 1).
		// The world y is -7 + 2 × 0.75 = -5.5, so the enemy's bottom meets the platform top at -6.
		GameObject enemy = Piece("enemy", platform.transform, 0, 0.75f, 1 / width, 0.5f);
		enemy.tag = "enemy";
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<BoxCollider2D>();
		Enemy patrol = enemy.AddComponent<Enemy>();
		patrol.speed = speed;
		patrol.enemyMask = new LayerMask { value = 1 << groundLayer };
		return platform;
	}

	// A parent of spawned pieces, holding its first piece.
	static Transform Parent(string name, GameObject prefab, float x, float y)
	{
		Transform parent = new GameObject(name).transform;
		// Instantiate returns a root copy, so its local position is its world position, and
		// SetParent then keeps it under a parent that sits at the origin with scale 1. The copy is
		// active like the prefab, since only the holder is hidden.
		GameObject first = Object.Instantiate(prefab);
		first.transform.localPosition = new Vector3(x, y, 0);
		first.transform.SetParent(parent);
		return parent;
	}

	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static Text Label(string name, GameObject panel)
	{
		GameObject label = new GameObject(name);
		label.transform.SetParent(panel.transform);
		return label.AddComponent<Text>();
	}

	static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			// For a count of 4 the names run ninja0 to ninja3.
			sprites[i] = new Sprite { name = "ninja" + i };
		}
		return sprites;
	}
}
