// Stand-in for the Unity engine's player loop (UnityEngine, UnityEngine.SceneManagement): frames,
// messages, coroutines, time and scene loading. Engine is the host's side and has no Unity twin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the game as the host would: scenes are built by the builders in <see cref="scenes"/>, and
	/// each <see cref="Frame"/> is 1/60 s of game time.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			float step = Time.timeScale / 60f;
			if (step > 0)
			{
				Broadcast("FixedUpdate");
				Physics2D.Step(step);
			}
			Broadcast("Update");
			foreach (Routine routine in routines.Where(r => !r.atEndOfFrame && r.ready()).ToList())
			{
				routine.Next();
			}
			Time.time += step;
			foreach (Routine routine in routines.Where(r => r.atEndOfFrame).ToList())
			{
				routine.Next();
			}
			doomed.ForEach(Remove);
			doomed.Clear();
			frameCount++;
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit");
		}

		static void Broadcast(string message)
		{
			// Checked as the loop goes, since a behaviour may load a scene.
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started && !b.gameObject.destroyed))
			{
				Send(behaviour, message);
			}
		}

		// Calls the method of that name, private or public, as the engine calls its messages.
		internal static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
			{
				Remove(child.gameObject);
			}
			gameObject.transform.Reparent(null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			routine.Next();
		}

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal Func<bool> ready;
			internal bool atEndOfFrame;

			internal void Next()
			{
				if (owner.gameObject.destroyed || !steps.MoveNext())
				{
					routines.Remove(this);
					return;
				}
				int frame = frameCount;
				float wakeTime = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
				atEndOfFrame = steps.Current is WaitForEndOfFrame;
				ready = steps.Current is WaitForSeconds ? () => Time.time >= wakeTime : () => frameCount > frame;
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;

		// Destroys every object but those kept with DontDestroyOnLoad, then builds the scene.
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject gameObject in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList())
			{
				Engine.Remove(gameObject);
			}
			active.name = sceneName;
			Engine.scenes[sceneName]();
		}

		public static Scene GetActiveScene()
		{
			return active;
		}
	}
}
