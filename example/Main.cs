using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game on "MainMenu" and plays it from standard input, one command a line: a number runs
/// that many frames, "SensitivitySlider V" drags the slider, any other word presses the button that
/// calls that public method, with the rest of the line as its argument.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			// Raw 16-bit signed little-endian mono PCM at 44.1 kHz.
			byte[] pcm = File.ReadAllBytes(args[0]);
			Microphone.input = new float[pcm.Length / 2];
			for (int i = 0; i < Microphone.input.Length; i++)
			{
				Microphone.input[i] = BitConverter.ToInt16(pcm, 2 * i) / 32768f;
			}
		}
		Scenes.Register();
		SceneManager.LoadScene("MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (int.TryParse(words[0], out int frames))
			{
				for (int i = 0; i < frames; i++)
				{
					Engine.Frame();
				}
				PrintStatus();
			}
			else if (words[0] == "SensitivitySlider")
			{
				GameObject.Find("SensitivitySlider").GetComponent<Slider>().value = float.Parse(words[1], CultureInfo.InvariantCulture);
			}
			else if (words[0] != "")
			{
				Press(words[0], words.Length > 1 ? words[1] : null);
			}
		}
		Engine.Quit();
	}

	static void Press(string button, string argument)
	{
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			MethodInfo method = behaviour.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method != null)
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
				return;
			}
		}
		Console.WriteLine("No button calls " + button);
	}

	static void PrintStatus()
	{
		GameObject player = GameObject.Find("PlayerSprite");
		string panel = GameObject.Find("GameOverPanel") ? "game over" : GameObject.Find("PausePanel") ? "pause" : GameObject.Find("TutorialImage") ? "tutorial" : "none";
		string where = player ? string.Format(CultureInfo.InvariantCulture, "player ({0:F2}, {1:F2})", player.transform.position.x, player.transform.position.y) : "no player";
		GameObject platforms = GameObject.Find("AllPlatforms");
		if (platforms)
		{
			where += string.Format(CultureInfo.InvariantCulture, " platforms {0:F1}..{1:F1}", platforms.transform.GetChild(0).position.x, platforms.transform.GetChild(platforms.transform.childCount - 1).position.x);
		}
		foreach (Enemy enemy in UnityEngine.Object.FindObjectsOfType<Enemy>())
		{
			where += string.Format(CultureInfo.InvariantCulture, " enemy {0:F2}", enemy.transform.position.x);
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0}] t={1:F2}s {2} score={3} panel={4}", SceneManager.GetActiveScene().name, Time.time, where, SoundSC.currentScore, panel));
	}
}
