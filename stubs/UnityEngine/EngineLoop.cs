// Stand-in for the Unity engine (UnityEngine): the frame loop that Unity's player runs. The host drives it
// with Step/Run; game time is stepped, never read from the clock, so runs repeat exactly. Each frame: due
// Invokes, Start, Update, coroutines, LateUpdate, then a pending Application.LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		class InvokeEntry
		{
			public MonoBehaviour mTarget;
			public string mMethod;
			public Action mAction;
			public double mDue;
			public float mRepeat;
		}
		class Waiting
		{
			public Coroutine mCoroutine;
			public int mFrame;
			public double mUntil;
			public WWW mWww;
			public Coroutine mOther;
		}

		static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		static readonly List<Waiting> sCoroutines = new List<Waiting>();
		internal static double sTime;
		internal static int sFrame;
		/// <summary>Exceptions thrown by game code that the engine called; Unity logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Empties the scene and all timers, as a fresh start of the player: every object so far
		/// compares equal to null, so the game's singletons are made anew.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Scene.Objects)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) c.mDestroyed = true;
			}
			Scene.Objects.Clear();
			sInvokes.Clear();
			sCoroutines.Clear();
			Errors.Clear();
			sTime = 0;
			sFrame = 0;
			Time.deltaTime = 0f;
			Application.sPendingLevel = -1;
		}

		public static void Run(float _seconds, float _dt = 0.1f)
		{
			int frames = (int)Math.Ceiling(_seconds / _dt - 1e-4);
			for (int i = 0; i < frames; i++) Step(_dt);
		}

		public static void Step(float _dt)
		{
			sFrame++;
			sTime += _dt;
			Time.deltaTime = _dt;
			RunDueInvokes();
			foreach (Behaviour b in LiveBehaviours())
			{
				if (b.mStarted || !b.isActiveAndEnabled) continue;
				b.mStarted = true;
				object routine = CallMessage(b, "Start");
				if (routine is IEnumerator e) StartCoroutine(b, e);
			}
			foreach (Behaviour b in LiveBehaviours()) if (b.mStarted && b.isActiveAndEnabled) CallMessage(b, "Update");
			StepCoroutines();
			foreach (Behaviour b in LiveBehaviours()) if (b.mStarted && b.isActiveAndEnabled) CallMessage(b, "LateUpdate");
			Application.LoadPendingLevel();
		}

		static List<Behaviour> LiveBehaviours()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in Scene.Objects.ToArray())
				foreach (Component c in go.mComponents.ToArray())
					if (c is Behaviour b) list.Add(b);
			return list.Where(b => !b.mDestroyed).ToList();
		}

		internal static void Schedule(float _delay, Action _action)
		{
			sInvokes.Add(new InvokeEntry { mAction = _action, mDue = sTime + _delay, mRepeat = -1f });
		}
		internal static void AddInvoke(MonoBehaviour _target, string _method, float _time, float _repeat)
		{
			sInvokes.Add(new InvokeEntry { mTarget = _target, mMethod = _method, mDue = sTime + _time, mRepeat = _repeat });
		}
		internal static void CancelInvoke(MonoBehaviour _target, string _method)
		{
			sInvokes.RemoveAll(i => i.mTarget == (object)_target && (_method == null || i.mMethod == _method));
		}
		static void RunDueInvokes()
		{
			while (true)
			{
				InvokeEntry due = sInvokes.Where(i => i.mDue <= sTime + 1e-4).OrderBy(i => i.mDue).FirstOrDefault();
				if (due == null) return;
				if (due.mRepeat > 0f) due.mDue += due.mRepeat; else sInvokes.Remove(due);
				if (due.mAction != null) { due.mAction(); continue; }
				if (due.mTarget.mDestroyed) { sInvokes.Remove(due); continue; }
				CallMessage(due.mTarget, due.mMethod);
			}
		}

		internal static Coroutine StartCoroutine(Component _owner, IEnumerator _routine)
		{
			Coroutine c = new Coroutine { mOwner = _owner };
			c.mStack.Push(_routine);
			Advance(c);
			return c;
		}
		internal static void StopCoroutines(Component _owner)
		{
			foreach (Waiting w in sCoroutines.Where(w => w.mCoroutine.mOwner == (object)_owner).ToList())
			{
				w.mCoroutine.mDone = true;
				sCoroutines.Remove(w);
			}
		}
		static void Advance(Coroutine _c)
		{
			while (_c.mStack.Count > 0)
			{
				IEnumerator top = _c.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); break; }
				if (!more) { _c.mStack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { _c.mStack.Push(nested); continue; }
				Waiting w = new Waiting { mCoroutine = _c, mFrame = sFrame };
				if (current is WaitForSeconds s) w.mUntil = sTime + s.mSeconds;
				w.mWww = current as WWW;
				w.mOther = current as Coroutine;
				sCoroutines.Add(w);
				return;
			}
			_c.mDone = true;
		}
		static void StepCoroutines()
		{
			foreach (Waiting w in sCoroutines.ToList())
			{
				if (!sCoroutines.Contains(w)) continue;
				if (w.mCoroutine.mOwner.mDestroyed) { sCoroutines.Remove(w); continue; }
				bool ready = w.mFrame < sFrame && w.mUntil <= sTime + 1e-4
					&& (w.mWww == null || w.mWww.isDone) && (w.mOther == null || w.mOther.mDone);
				if (!ready) continue;
				sCoroutines.Remove(w);
				Advance(w.mCoroutine);
			}
		}

		/// <summary>
		/// Calls a method by name on a component, as Unity's messages, Invoke and SendMessage do: private
		/// methods and those of base classes too; a one-parameter method gets the value (converted), or its
		/// default when none is sent. Exceptions are logged and kept in Errors, and the frame goes on.
		/// </summary>
		public static object CallMessage(object _target, string _method, object _value = null)
		{
			MethodInfo method = FindMethod(_target.GetType(), _method, _value != null);
			if (method == null) return null;
			ParameterInfo[] ps = method.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
				args[0] = _value == null ? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null)
					: ps[0].ParameterType.IsInstanceOfType(_value) ? _value : Convert.ChangeType(_value, ps[0].ParameterType);
			try { return method.Invoke(_target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}
		static MethodInfo FindMethod(Type _type, string _name, bool _withValue)
		{
			for (Type t = _type; t != null && t != typeof(object); t = t.BaseType)
			{
				MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == _name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (_withValue ? 1 : 0) ? 0 : 1).ToArray();
				if (found.Length > 0) return found[0];
			}
			return null;
		}
		static void Report(Exception _e)
		{
			Errors.Add(_e);
			Console.Error.WriteLine(_e);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)EngineLoop.sTime; } }
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object _message) { Console.Error.WriteLine(_message); }
	}
}
