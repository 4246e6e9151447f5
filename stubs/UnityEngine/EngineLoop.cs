// Stand-in for the Unity engine (not rebuilt): the player loop. Frame() runs one frame as the
// engine does.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float deltaTime = 0.02f;

		static List<KeyValuePair<MonoBehaviour, IEnumerator>> s_Routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				s_Routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		/// <summary>
		/// Start for each new behaviour, one step of each running coroutine, LateUpdate for each
		/// enabled behaviour; then time moves on.
		/// </summary>
		public static void Frame()
		{
			Object[] behaviours = Object.FindSceneObjectsOfType(typeof(MonoBehaviour));
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in s_Routines.ToArray())
			{
				if (!Object.s_Live.Contains(routine.Key.gameObject) || !routine.Value.MoveNext())
					s_Routines.Remove(routine);
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.enabled)
					Call(mb, "LateUpdate");
			}
			Time.time += deltaTime;
			Time.frameCount++;
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo info = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(mb, null);
		}
	}
}
