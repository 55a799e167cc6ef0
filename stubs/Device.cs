// Stand-in for the device side of the Unity engine (UnityEngine): microphone, audio, animator,
// application, screen, saved preferences and the log. Plain stand-ins, called members only.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Microphone
	{
		/// <summary>What the microphone hears: float samples at 44.1 kHz from the start of the run.</summary>
		public static float[] input = new float[0];
		internal const int sampleRate = 44100;
		static float started;

		// The clip holds what is heard from now on.
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			started = Time.time;
			return new AudioClip { firstSample = (int)(Time.time * sampleRate), recorded = true };
		}

		// Samples recorded so far; the first arrives at once.
		public static int GetPosition(string deviceName)
		{
			return (int)((Time.time - started) * sampleRate) + 1;
		}
	}

	public class AudioClip : Object
	{
		internal int firstSample;
		internal bool recorded;

		internal float Sample(int index)
		{
			int heard = firstSample + index;
			return recorded && index >= 0 && heard < Microphone.input.Length ? Microphone.input[heard] : 0;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>Every clip that Play and PlayOneShot played, so that a test can see them.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		AudioClip playing;
		float playStart;

		public void Play()
		{
			played.Add(clip);
			playing = clip;
			playStart = Time.time;
		}

		public void PlayOneShot(AudioClip sound)
		{
			played.Add(sound);
		}

		// The samples just before the play position, which is the game time since Play.
		public void GetOutputData(float[] samples, int channel)
		{
			int position = (int)((Time.time - playStart) * Microphone.sampleRate);
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = playing == null ? 0 : playing.Sample(position - samples.Length + i);
			}
		}
	}

	public class Animator : Component
	{
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class CanvasGroup : Component
	{
	}

	public static class Application
	{
		public static int targetFrameRate;

		// A player on the device stand-in, not the editor.
		public static bool isEditor => false;

		public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
