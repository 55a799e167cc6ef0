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
		Hear(0, 0);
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

	// From now on the microphone hears a square wave of that amplitude, whose loudness is amplitude × 100.
	protected static void Hear(float amplitude, float seconds)
	{
		int now = (int)(Time.time * 44100);
		Microphone.input = new float[now + (int)(seconds * 44100)];
		for (int i = now; i < Microphone.input.Length; i++)
		{
			Microphone.input[i] = i % 2 == 0 ? amplitude : -amplitude;
		}
	}

	// Sets the player down at rest just above the top of a platform.
	protected static void PutPlayerOn(Transform platform)
	{
		Transform player = GameObject.Find("PlayerSprite").transform;
		player.position = new Vector3(platform.position.x, platform.position.y + platform.localScale.y / 2 + 0.51f, 0);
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
