using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static: one game runs through all tests, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes of example/ as the start command does, and reads what they print.</summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Scenes.Register();
		Microphone.input = new float[0];
		Load("MainMenu");
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Frames(1);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Until that many seconds from now the microphone hears a square wave of loudness amplitude × 100.
	protected static void Hear(float amplitude, float seconds)
	{
		Microphone.input = new float[(int)((Time.time + seconds) * 44100)];
		for (int i = 0; i < Microphone.input.Length; i++)
		{
			Microphone.input[i] = i % 2 == 0 ? amplitude : -amplitude;
		}
	}

	// Sets the player down on the top of a platform.
	protected static void PutPlayerOn(Transform platform)
	{
		Transform player = GameObject.Find("PlayerSprite").transform;
		player.position = new Vector3(platform.position.x, platform.position.y + platform.GetComponent<SpriteRenderer>().bounds.extents.y + 0.5f, 0);
		player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
	}

	protected static void Fall()
	{
		GameObject.Find("PlayerSprite").transform.position = new Vector3(-2, -7.5f, 0);
		Frames(1);
	}

	protected int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}
}
