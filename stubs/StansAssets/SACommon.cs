// Stand-in for Stan's Assets SA.Common (Singleton, Result) and its hidden runner: plain stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T s_instance;

		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					var go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					s_instance = go.AddComponent<T>();
				}
				return s_instance;
			}
		}
	}
}

namespace SA.Common.Models
{
	public class Error
	{
		public string Message { get; }
		public Error(string message) { Message = message; }
	}

	public class Result
	{
		public Error Error { get; }
		public bool IsSucceeded => Error == null;
		public bool IsFailed => Error != null;
		public Result() { }
		public Result(Error error) { Error = error; }
	}
}

namespace SA.Common
{
	// Holds the stand-ins' state and answers requests on a later frame; a cleared world destroys it, and with it
	// that state (events, stored scores, test answers), so each world starts fresh.
	internal sealed class SA_Runner : MonoBehaviour
	{
		static SA_Runner s_runner;
		readonly Dictionary<Type, object> m_states = new Dictionary<Type, object>();
		readonly List<KeyValuePair<int, Action>> m_later = new List<KeyValuePair<int, Action>>();

		static SA_Runner Get()
		{
			if (s_runner == null)
			{
				var go = new GameObject("StansAssetsRunner");
				DontDestroyOnLoad(go);
				s_runner = go.AddComponent<SA_Runner>();
			}
			return s_runner;
		}

		internal static T State<T>() where T : class, new()
		{
			var r = Get();
			if (!r.m_states.TryGetValue(typeof(T), out object s)) r.m_states[typeof(T)] = s = new T();
			return (T)s;
		}

		internal static void Later(Action action) => Get().m_later.Add(new KeyValuePair<int, Action>(Time.frameCount, action));

		void Update()
		{
			int now = Time.frameCount;
			var due = m_later.FindAll(p => p.Key < now);
			m_later.RemoveAll(p => p.Key < now);
			foreach (var p in due) p.Value();
		}
	}
}
