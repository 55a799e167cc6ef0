/*
 * Keeps an endless level ahead of the player. Platforms, spikes, two parallax layers and the
 * background each live as children of one parent transform. Every frame, Update destroys children
 * that have fallen a set distance behind the player and tops up any parent whose child count is
 * below its minimum. Each new piece is placed to the right of its parent's last child, so every
 * parent needs at least one child in the scene before Start runs; GetChild on an empty parent
 * throws. Once the shared score reaches 1, enemy platforms are mixed in.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{

	public Transform playerTransform;
	public Transform allPlatforms;
	public Transform allSpikes;
	public Transform allParallax;
	public Transform allParallax2;
	public Transform allBackground;




	public GameObject platform;

	public GameObject platformenemy;
	public GameObject platformenemy2;
	public GameObject platformenemy3;

	public GameObject spike;
	public GameObject tree;
	public GameObject tree2;
	public GameObject tube;
	public GameObject back;

	private int minPlatformCount = 5;

	/// <summary>
	/// Keys run 0 to 6, so Random.Range(0, Count), whose upper bound is exclusive for ints, can
	/// pick any of the seven scales.
	/// </summary>
	private Dictionary<int, Vector3> platformScales = new Dictionary<int, Vector3>();

	void Start()
	{
		platformScales.Add(0, new Vector3(2, 2, 1));
		platformScales.Add(1, new Vector3(2, 3, 1));
		platformScales.Add(2, new Vector3(3, 2, 1));
		platformScales.Add(3, new Vector3(3, 1, 1));
		platformScales.Add(4, new Vector3(4, 3, 1));
		platformScales.Add(5, new Vector3(2, 5, 1));
		platformScales.Add(6, new Vector3(2, 6, 1));

		// These two lookups replace whatever was set for these fields in the Inspector.
		playerTransform = GameObject.Find("PlayerSprite").transform;

		allPlatforms = GameObject.Find("AllPlatforms").transform;

		// Adds endIndex - startIndex platforms, so five here, after those already in the scene.
		SpawnPlatforms(0, minPlatformCount);

		SpawnSpikes();

		SpawnParallax();
		SpawnParallax2();
        SpawnBackground();

    }

	void Update()
	{
		foreach (Transform p in allPlatforms)
		{
			// Cleanup distances are 14 units for platforms and spikes, 21 for the first parallax
			// layer and 27 for the second layer and the background.
			if ((playerTransform.localPosition.x - p.localPosition.x) > 14f)
			{
				Destroy(p.gameObject);
			}
		}

		foreach (Transform p in allSpikes)
		{
			if ((playerTransform.localPosition.x - p.localPosition.x) > 14f)
			{
				Destroy(p.gameObject);

			}
		}

		foreach (Transform p in allParallax)
		{
			if ((playerTransform.localPosition.x - p.localPosition.x) > 21)
			{
				Destroy(p.gameObject);

			}
		}
		foreach (Transform p in allParallax2)
		{
			if ((playerTransform.localPosition.x - p.localPosition.x) > 27)
			{
				Destroy(p.gameObject);

			}
		}
		foreach (Transform p in allBackground)
		{
			if ((playerTransform.localPosition.x - p.localPosition.x) > 27)
			{
				Destroy(p.gameObject);

			}
		}




		// Destroy takes effect at the end of the frame, so these counts still include objects
		// destroyed above and the refill happens on a later frame. A spike refill adds 10 at once.
		if (allSpikes.childCount < 9)
		{
			SpawnSpikes();

		}
		if (allParallax.childCount < 5)
		{
			SpawnParallax();

		}
		if (allParallax2.childCount < 5)
		{
			SpawnParallax2();

		}
		if (allBackground.childCount < 3)
		{
			SpawnBackground();

		}


		if (allPlatforms.childCount < minPlatformCount)
		{
			// Passing the current count makes the loop add only the missing ones; with 3 children
			// it adds 2.
			SpawnPlatforms(allPlatforms.childCount, minPlatformCount);
		}
	}


	void SpawnPlatforms(int startIndex, int endIndex)
	{

		if (SoundSC.currentScore>= 1)
		{
			for (int i = startIndex; i < endIndex; i++)
			{
				// Range(1, 5) gives 1 to 4, so three chances in four are a plain platform and one
				// in four is an enemy platform.
				int rndVal = Random.Range(1, 5);

				GameObject platformInstance;

				if (rndVal == 1 || rndVal == 2 || rndVal == 3)
				{

					platformInstance = Instantiate(platform);
					platformInstance.transform.localScale = platformScales[Random.Range(0, platformScales.Count)];

				}
				else
				{

					// Range(1, 4) gives 1 to 3, one per enemy platform prefab; enemy platforms
					// keep their prefab scale.
					int rndVal2 = Random.Range(1, 4);

					switch (rndVal2)
					{
						case 1:
							platformInstance = Instantiate(platformenemy);

							break;

						case 2:
							platformInstance = Instantiate(platformenemy2);

							break;

						case 3:
							platformInstance = Instantiate(platformenemy3);
							break;
						default:
							platformInstance = Instantiate(platformenemy);
							break;
					}


				}




				GameObject go = allPlatforms.GetChild(allPlatforms.childCount - 1).gameObject;

				// Places the new platform's centre past the last one, treating scale x as width
				// and the pivot as the centre. Example: last at x 10 with scale 2, new scale 3 and
				// a gap of 4 (Range(3, 7) gives 3 to 6) gives 10 + 1 + 1.5 + 4 = 16.5.
				platformInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + (go.transform.localScale.x / 2) + (platformInstance.transform.localScale.x / 2) + Random.Range(3, 7), -7f, 0f);



				// SetParent keeps the world position, so the value set above, taken while
				// unparented, is a world position.
				platformInstance.transform.SetParent(allPlatforms);

			}
		}

		else
		{
			for (int i = startIndex; i < endIndex; i++)
			{
				GameObject platformInstance = Instantiate(platform);
				GameObject go = allPlatforms.GetChild(allPlatforms.childCount - 1).gameObject;

				platformInstance.transform.localScale = platformScales[Random.Range(0, platformScales.Count)];

				platformInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + (go.transform.localScale.x / 2) + (platformInstance.transform.localScale.x / 2) + Random.Range(3, 7), -7f, 0);

				platformInstance.transform.SetParent(allPlatforms);
			}
		}

	}

	void SpawnSpikes()
	{
		for (int i = 0; i < 10; i++)
		{
			GameObject spikeInstance = Instantiate(spike);
			GameObject go = allSpikes.GetChild(allSpikes.childCount - 1).gameObject;
			// Spikes sit in a row 2.89 units apart at the same height as the platforms.
			spikeInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + 2.89f, -7f, 0f);
			spikeInstance.transform.SetParent(allSpikes);
		}
	}

	void SpawnParallax()
	{
		for (int i = 0; i < 5; i++)
		{
			GameObject parallaxInstance;
			// The five trees alternate tree, tree2, tree, tree2, tree, each 14 to 20 units past
			// the previous one.
			if (i % 2 == 0)
			{
				parallaxInstance = Instantiate(tree);

			}
			else
			{
				parallaxInstance = Instantiate(tree2);

			}
			GameObject go = allParallax.GetChild(allParallax.childCount - 1).gameObject;
			parallaxInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + Random.Range(14f, 20f), -2.54f, 1.3f);
			parallaxInstance.transform.SetParent(allParallax);
		}


	}


	void SpawnParallax2()
	{
		for (int i = 0; i < 5; i++)
		{
			GameObject parallaxInstance;

			parallaxInstance = Instantiate(tube);
			GameObject go = allParallax2.GetChild(allParallax2.childCount - 1).gameObject;
			// Tubes are spaced 20 to 25 units apart, at a z behind the trees.
			parallaxInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + Random.Range(20f, 25f), -2.51f, 2.00f);
			parallaxInstance.transform.SetParent(allParallax2);
		}


	}

    void SpawnBackground()
	{
		for (int i = 0; i < 3; i++)
		{
			GameObject backgroundInstance;

			backgroundInstance = Instantiate(back);
			GameObject go = allBackground.GetChild(allBackground.childCount - 1).gameObject;
			// Background pieces are laid end to end at a fixed 24.39 unit spacing.
			backgroundInstance.transform.localPosition = new Vector3(go.transform.localPosition.x + 24.39f , 0.88f, 2.5f);
			backgroundInstance.transform.SetParent(allBackground);
		}


	}
}
