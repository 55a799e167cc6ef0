/*
 * Checks how the game scene lays out and recycles platforms, spikes, backgrounds and enemies. The
 * constructor loads the scene, and each test steps the player sprite one unit along x per frame,
 * high above the level at y 50, so only its horizontal position drives spawning.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	readonly Transform platforms, player;

	public LevelTests()
	{
		Load("GameScene");
		platforms = GameObject.Find("AllPlatforms").transform;
		player = GameObject.Find("PlayerSprite").transform;
	}

	[Fact]
	public void PlatformsChainAfterTheLastWithPlainOnesUntilTheFirstPoint()
	{
		for (int i = 1; i < 6; i++)
		{
			Transform before = platforms.GetChild(i - 1), platform = platforms.GetChild(i);
			// This is the gap between facing edges: the centre distance less both half widths. A
			// width-2 platform at x 0 and a width-2 one at x 7 leave 7 - 0 - 1 - 1 = 5.
			float gap = platform.position.x - before.position.x - before.localScale.x / 2 - platform.localScale.x / 2;
			Assert.Contains(gap, new float[] { 3, 4, 5, 6 });
			Assert.Equal(-7, platform.position.y);
			Assert.Contains(platform.localScale.x + "x" + platform.localScale.y, "2x2 2x3 3x2 3x1 4x3 2x5 2x6");
			Assert.Equal(0, platform.childCount);
		}
		// From one point on, platforms may carry an enemy child; among 200 spawned platforms, 25
		// to 100 must have one.
		SoundSC.currentScore = 1;
		HashSet<Transform> spawned = new HashSet<Transform>();
		int enemies = 0;
		for (int x = 0; spawned.Count < 200; x++)
		{
			player.position = new Vector3(x, 50, 0);
			Frames(1);
			foreach (Transform platform in platforms)
			{
				// HashSet.Add is true only the first time, so each platform is counted once
				// however many frames it stays.
				if (spawned.Add(platform) && platform.childCount > 0)
				{
					enemies++;
				}
			}
		}
		Assert.InRange(enemies, 25, 100);
	}

	[Theory]
	[InlineData("AllPlatforms", 14, 0, 3, 16)]
	[InlineData("AllSpikes", 14, 10, 2.89f, 2.89f)]
	[InlineData("AllParallax", 21, 5, 14, 20)]
	[InlineData("AllParallax2", 27, 5, 20, 25)]
	[InlineData("AllBackground", 27, 3, 24.39f, 24.39f)]
	public void PiecesFarBehindAreCulledAndRefilledInBatches(string parentName, float distance, int batch, float minStep, float maxStep)
	{
		Transform parent = GameObject.Find(parentName).transform;
		HashSet<Transform> seen = new HashSet<Transform>();
		for (int x = 0; x < 150; x++)
		{
			player.position = new Vector3(x, 50, 0);
			Frames(1);
			foreach (Transform piece in parent)
			{
				seen.Add(piece);
				Assert.InRange(x - piece.position.x, -1000, distance);
			}
			for (int i = 1; i < parent.childCount; i++)
			{
				Assert.InRange(parent.GetChild(i).position.x - parent.GetChild(i - 1).position.x, minStep - 0.01f, maxStep + 0.01f);
			}
		}
		Assert.True(seen.Count >= 10);
		// A batch of 0 skips this check; otherwise the pieces seen must be one more than a whole
		// number of batches, as with 21 pieces and a batch of 10.
		Assert.Equal(1, batch == 0 ? 1 : seen.Count % batch);
	}

	[Theory]
	[InlineData(false, 97.5f)]
	[InlineData(true, 99.55f)]
	public void EnemyWalksToTheEdgeOrAWallAndBack(bool wall, float turn)
	{
		PlatformSpawner spawner = Find<PlatformSpawner>("PlatformSpawner");
		GameObject platform = Object.Instantiate(spawner.platformenemy3);
		// Alone, the enemy walks between 97.5 and about 102.5; the one-wide block centred at 98.5
		// spans 98 to 99, so with it the turn comes at 99.55.
		platform.transform.localPosition = new Vector3(100, -7, 0);
		if (wall)
		{
			GameObject block = Object.Instantiate(spawner.platform);
			block.transform.localPosition = new Vector3(98.5f, -7, 0);
			block.transform.localScale = new Vector3(1, 6, 1);
		}
		Transform enemy = platform.transform.GetChild(0);
		float left = 100, right = 100;
		for (int i = 0; i < 600; i++)
		{
			Frames(1);
			left = System.Math.Min(left, enemy.position.x);
			right = System.Math.Max(right, enemy.position.x);
			Assert.Equal(-5.5f, enemy.position.y, 2);
		}
		Assert.InRange(left, turn - 0.05f, turn + 0.05f);
		Assert.InRange(right, 102.45f, 102.55f);
	}
}
