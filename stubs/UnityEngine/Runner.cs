// Stand-in for the Unity engine's player loop: the host registers its scene builder and steps
// frames; each frame runs Awake and Start of new behaviours, then FixedUpdate, Update, coroutines,
// Invokes, LateUpdate and the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Runner
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static bool endOfFrame;

		/// <summary>
		/// Builds the named scene; Application.LoadLevel calls it.
		/// </summary>
		public static Action<string> sceneBuilder;

		/// <summary>
		/// Takes an object out of the scene to serve as a prefab.
		/// </summary>
		public static GameObject Prefab (GameObject gameObject)
		{
			roots.Remove(gameObject);
			return gameObject;
		}

		internal static List<GameObject> ActiveObjects ()
		{
			var found = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				AddActive(root, found);
			return found;
		}

		private static void AddActive (GameObject gameObject, List<GameObject> found)
		{
			if (!gameObject.activeSelf)
				return;
			found.Add(gameObject);
			foreach (Transform child in gameObject.transform.children)
				AddActive(child.gameObject, found);
		}

		public static void Step (float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in ActiveObjects())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour)
						behaviours.Add(behaviour);
			Run(behaviours, behaviour => !behaviour.awoken, behaviour => { behaviour.awoken = true; behaviour.Call("Awake", null); });
			Run(behaviours, behaviour => !behaviour.started && behaviour.enabled, behaviour => { behaviour.started = true; behaviour.Call("Start", null); });
			Run(behaviours, behaviour => behaviour.enabled, behaviour => behaviour.Call("FixedUpdate", null));
			Run(behaviours, behaviour => behaviour.enabled, behaviour => behaviour.Call("Update", null));
			Run(behaviours, behaviour => true, behaviour => { behaviour.RunCoroutines(); behaviour.RunInvokes(); });
			Run(behaviours, behaviour => behaviour.enabled, behaviour => behaviour.Call("LateUpdate", null));
			endOfFrame = true;
			try
			{
				Run(behaviours, behaviour => true, behaviour => behaviour.RunCoroutines());
			}
			finally
			{
				endOfFrame = false;
			}
		}

		private static void Run (List<MonoBehaviour> behaviours, Predicate<MonoBehaviour> when, Action<MonoBehaviour> action)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy && when(behaviour))
					action(behaviour);
		}
	}
}
