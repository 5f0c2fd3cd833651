// Stand-in for the Unity engine's MonoBehaviour: coroutines with their yield instructions, Invoke,
// and the calls by name that the engine makes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine;
		internal bool done;
		private object waitFor;
		private int frame;
		private bool yieldedAtEndOfFrame;
		private float until;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}

		/// <summary>
		/// Null waits a frame, WaitForSeconds scaled time, WaitForEndOfFrame the end of the frame and a
		/// coroutine its end.
		/// </summary>
		internal bool Ready ()
		{
			if (waitFor is WaitForEndOfFrame)
				return Runner.endOfFrame && !(yieldedAtEndOfFrame && frame == Time.frameCount);
			if (waitFor is Coroutine inner)
				return inner.done;
			if (Runner.endOfFrame || frame == Time.frameCount)
				return false;
			return !(waitFor is WaitForSeconds) || Time.time >= until - 0.0001f;
		}

		internal void MoveNext ()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			waitFor = routine.Current;
			frame = Time.frameCount;
			yieldedAtEndOfFrame = Runner.endOfFrame;
			if (waitFor is WaitForSeconds wait)
				until = Time.time + wait.seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		private List<Coroutine> coroutines = new List<Coroutine>();
		private List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		/// <summary>
		/// Runs the routine to its first yield at once.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			coroutine.MoveNext();
			return coroutine;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine coroutine in coroutines)
				coroutine.done = true;
			coroutines.Clear();
		}

		public void Invoke (string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		/// <summary>
		/// Coroutines of an object made inactive stay in the list and resume when it is active
		/// again. Unity stops them when the object is deactivated.
		/// </summary>
		internal void RunCoroutines ()
		{
			for (bool moved = true; moved; )
			{
				moved = false;
				foreach (Coroutine coroutine in coroutines.ToArray())
				{
					if (!coroutine.done && coroutine.Ready())
					{
						coroutine.MoveNext();
						moved = true;
					}
				}
				coroutines.RemoveAll(coroutine => coroutine.done);
			}
		}

		internal void RunInvokes ()
		{
			foreach (KeyValuePair<string, float> invoke in invokes.ToArray())
			{
				if (Time.time >= invoke.Value - 0.0001f && invokes.Remove(invoke))
					Call(invoke.Key, null);
			}
		}

		/// <summary>
		/// A missing method is skipped silently here, whereas Unity logs an error when an Invoke
		/// names a method it cannot call.
		/// </summary>
		internal void Call (string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			copy.coroutines = new List<Coroutine>();
			copy.invokes = new List<KeyValuePair<string, float>>();
			return copy;
		}
	}
}
