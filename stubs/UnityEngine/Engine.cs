// Stand-in for the Unity engine's player loop: scene loading, Awake/Start, the frame of a fixed
// 1/30 s (Update, coroutines and Invoke, FixedUpdate and physics in 0.02 s steps, LateUpdate, end
// of frame with WaitForEndOfFrame and Destroy), messages to scripts and Instantiate's deep copy.
// The host (the example, the tests) builds a scene, calls LoadScene and then Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame moves time by exactly 1/30 s, scaled by Time.timeScale, whatever time really
		/// passes; Unity's frames last as long as they take.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		internal const float FixedTime = 0.02f;

		/// <summary>Every object made, in the order it was made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static bool sceneLoaded;
		public static int frameCount;
		/// <summary>Exceptions thrown by scripts: logged as Unity does, and kept for the tests.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();
		static double fixedBacklog;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
		}

		/// <summary>Forgets the whole scene and sets time, input and settings back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			exceptions.Clear();
			sceneLoaded = false;
			frameCount = 0;
			fixedBacklog = 0;
			Time.Reset();
			Input.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			// Random restarts from seed 0 on each reset, so runs repeat, unlike Unity, whose start
			// seed varies.
			Random.seed = 0;
			Resources.cache.Clear();
			QualitySettings.antiAliasing = 0;
			Application.quitRequested = false;
			Application.systemLanguage = SystemLanguage.English;
			Screen.width = 960;
			Screen.height = 640;
			TouchScreenKeyboard.open = null;
		}

		/// <summary>Prefabs stay outside the scene: no messages, no physics, not found. Their copies are in it.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			foreach (Transform child in go.transform.children)
			{
				MakePrefab(child.gameObject);
			}
		}

		/// <summary>Awake for the active scene objects, in the order they were made.</summary>
		public static void LoadScene()
		{
			sceneLoaded = true;
			// Awake goes out in creation order here, a fixed order that Unity does not promise
			// between scripts.
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.gameObject.active && b.gameObject.inScene)
				{
					Awake(b);
				}
			}
		}

		internal static void AddBehaviour(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				behaviours.Add(b);
				if (sceneLoaded && b.gameObject.active && b.gameObject.inScene)
				{
					Awake(b);
				}
			}
		}

		internal static void AwakeObject(GameObject go)
		{
			if (!sceneLoaded || !go.inScene)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b)
				{
					Awake(b);
				}
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (!b.awoken && !b.destroyed)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.active && b.gameObject.inScene && b.awoken;
		}

		/// <summary>One frame of 1/30 s of real time, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);

			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Runs(b) && !b.started)
				{
					b.started = true;
					object result = Call(b, "Start", null);
					if (result is IEnumerator routine)
					{
						b.StartCoroutine(routine);
					}
				}
			}
			Each("Update");

			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.atEndOfFrame && c.steppedFrame < frameCount && Time.timeAsDouble >= c.resumeAt)
				{
					Step(c);
				}
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (Time.timeAsDouble >= i.at - 1e-6)
				{
					invokes.Remove(i);
					if (!i.owner.destroyed)
					{
						Call(i.owner, i.method, null);
					}
				}
			}
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.active && go.inScene ? go.animation : null;
				if (a != null)
				{
					a.Advance(Time.deltaTime);
				}
			}

			// Fixed steps run here, after Update, coroutines, Invoke and animation, while Unity
			// runs FixedUpdate and physics before Update. The backlog carries leftover time: with
			// timeScale 1 that makes five steps every three frames, split 1, 2, 2 (0.0333 gives
			// one step and leaves 0.0133, then 0.0467 gives two).
			fixedBacklog += Time.deltaTime;
			while (fixedBacklog >= FixedTime - 1e-6)
			{
				fixedBacklog -= FixedTime;
				Time.inFixedStep = true;
				Each("FixedUpdate");
				Physics.Step(FixedTime);
				Time.inFixedStep = false;
			}
			Each("LateUpdate");

			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.atEndOfFrame)
				{
					c.atEndOfFrame = false;
					Step(c);
				}
			}
			coroutines.RemoveAll(c => c.finished);
			EndOfFrame();
			frameCount++;
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			{
				Frame();
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Runs(b) && b.started)
				{
					Call(b, message, null);
				}
			}
		}

		/// <summary>A message the phone sends to every script, such as OnApplicationPause.</summary>
		public static void SendToAll(string message, object value)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Runs(b))
				{
					Call(b, message, value);
				}
			}
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
				{
					if (!o.destroyed)
					{
						DestroyNow(o);
					}
				}
			}
			Input.EndFrame();
		}

		static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				go.transform.SetParentRaw(null);
				MarkDestroyed(go);
			}
			else
			{
				Component c = o as Component;
				if (c != null)
				{
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour b && b.awoken)
					{
						// A removed script gets only OnDestroy here; Unity sends OnDisable first
						// to a script that is enabled.
						Call(b, "OnDestroy", null);
					}
				}
				o.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				MarkDestroyed(child.gameObject);
			}
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour b && b.awoken && !b.destroyed)
				{
					Call(b, "OnDestroy", null);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.destroyed);
		}

		/// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
		internal static void Step(Coroutine c)
		{
			c.steppedFrame = frameCount;
			if (c.finished || c.owner.destroyed || !c.owner.gameObject.active)
			{
				c.finished = true;
				return;
			}
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				c.finished = true;
				return;
			}
			object wait = c.routine.Current;
			c.resumeAt = 0;
			if (wait is WaitForSeconds w)
			{
				c.resumeAt = Time.timeAsDouble + w.seconds - 1e-6;
			}
			else if (wait is WaitForEndOfFrame)
			{
				c.atEndOfFrame = true;
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + withValue;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && count <= 1 && (found == null || count == (withValue ? 1 : 0)))
					{
						found = m;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's method by name, with or without the value as Unity does.</summary>
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), name, value != null);
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static void Report(Exception e)
		{
			exceptions.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (!go.active || !go.inScene)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b && !b.destroyed && FindMethod(b.GetType(), name, value != null) != null)
				{
					received = true;
					Call(b, name, value);
				}
			}
			return received;
		}

		/// <summary>Instantiate: a deep copy whose references into the original point into the copy.</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyTree(source, map, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Component, Component> c in copies)
			{
				c.Value.FillCopy(c.Key, map);
			}
			foreach (KeyValuePair<Component, Component> c in copies)
			{
				AddBehaviour(c.Value);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			Transform t = copy.transform;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = c.CopyFor();
				cc.destroyed = false;
				copy.Attach(cc);
				map[c] = cc;
				copies.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, map, copies).transform.SetParentRaw(t);
			}
			return copy;
		}

		internal static object MapValue(object value, Dictionary<object, object> map)
		{
			if (value is Object o && map.ContainsKey(o))
			{
				return map[o];
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(MapValue(item, map));
				}
				return copy;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(MapValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}
	}
}
