// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and Transform.
// Objects live in one scene list; AddComponent calls Awake and OnEnable at once; Destroy calls OnDisable and
// OnDestroy, after which the object compares equal to null. Not Unity's code: only what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int sNextId = 1;
		readonly int mInstanceId = sNextId++;
		internal bool mDestroyed;
		public virtual string name { get; set; }

		public int GetInstanceID() { return mInstanceId; }
		public override string ToString() { return name; }
		public override bool Equals(object _other) { return _other is Object o ? this == o : _other == null && mDestroyed; }
		public override int GetHashCode() { return mInstanceId; }

		static bool IsNull(Object _o) { return (object)_o == null || _o.mDestroyed; }
		public static bool operator ==(Object _a, Object _b)
		{
			if (IsNull(_a) || IsNull(_b)) return IsNull(_a) && IsNull(_b);
			return ReferenceEquals(_a, _b);
		}
		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
		public static implicit operator bool(Object _o) { return !IsNull(_o); }

		public static void Destroy(Object _o, float _delay = 0f)
		{
			if (IsNull(_o)) return;
			if (_delay > 0f) { EngineLoop.Schedule(_delay, () => Destroy(_o)); return; }
			// Destruction happens at once: OnDisable and OnDestroy run, and the object compares
			// equal to null before Destroy returns. Unity defers it until the end of the current
			// frame.
			if (_o is GameObject go) go.DestroyNow();
			else if (_o is Component c) c.gameObject.RemoveComponent(c);
			else _o.mDestroyed = true;
		}
		public static void DestroyObject(Object _o, float _delay = 0f) { Destroy(_o, _delay); }
		public static void DontDestroyOnLoad(Object _o)
		{
			GameObject go = _o as GameObject ?? (_o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.mKeepOnLoad = true;
		}

		public static T Instantiate<T>(T _original) where T : Object { return (T)Instantiate((Object)_original); }
		public static Object Instantiate(Object _original)
		{
			GameObject prefab = _original as GameObject;
			if (prefab != null && prefab.mFactory != null) return prefab.mFactory();
			// Any object other than a Resources prefab throws here. Unity clones any object it is
			// given.
			throw new NotSupportedException("only prefabs from Resources can be instantiated here: " + _original);
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Scene.Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T t) found.Add(t);
				found.AddRange(go.mComponents.OfType<T>());
			}
			return found.ToArray();
		}
	}

	/// <summary>The one scene: every live GameObject, roots and children, in creation order.</summary>
	public static class Scene
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mKeepOnLoad;
		/// <summary>Set on a prefab template from Resources: Instantiate calls it for a new instance.</summary>
		internal Func<GameObject> mFactory;

		public GameObject() : this("New Game Object") { }
		public GameObject(string _name)
		{
			name = _name;
			mComponents.Add(new Transform { mGameObject = this });
			Scene.Objects.Add(this);
		}
		internal static GameObject MakePrefab(string _name, Func<GameObject> _factory)
		{
			GameObject prefab = new GameObject(_name) { mFactory = _factory };
			Scene.Objects.Remove(prefab);
			return prefab;
		}

		public Transform transform { get { return (Transform)mComponents[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool _value)
		{
			if (mActiveSelf == _value) return;
			List<Behaviour> before = BehavioursInHierarchy().Where(b => b.isActiveAndEnabled).ToList();
			mActiveSelf = _value;
			if (_value)
			{
				foreach (Behaviour b in BehavioursInHierarchy())
				{
					if (!b.gameObject.activeInHierarchy) continue;
					b.AwakeOnce();
					if (b.enabled && !before.Contains(b)) EngineLoop.CallMessage(b, "OnEnable");
				}
			}
			else
			{
				foreach (Behaviour b in before)
				{
					EngineLoop.StopCoroutines(b);
					EngineLoop.CallMessage(b, "OnDisable");
				}
			}
		}

		internal IEnumerable<Behaviour> BehavioursInHierarchy()
		{
			foreach (Component c in mComponents.ToArray()) if (c is Behaviour b) yield return b;
			foreach (Transform child in transform.mChildren.ToArray())
				foreach (Behaviour b in child.gameObject.BehavioursInHierarchy()) yield return b;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type _type)
		{
			Component c = (Component)Activator.CreateInstance(_type);
			c.mGameObject = this;
			mComponents.Add(c);
			if (c is Behaviour b && activeInHierarchy)
			{
				b.AwakeOnce();
				if (b.enabled && !b.mDestroyed) EngineLoop.CallMessage(b, "OnEnable");
			}
			return c;
		}
		internal void RemoveComponent(Component _c)
		{
			if (_c is Behaviour b && b.isActiveAndEnabled) EngineLoop.CallMessage(b, "OnDisable");
			if (_c is Behaviour d && d.mAwoken) EngineLoop.CallMessage(d, "OnDestroy");
			EngineLoop.StopCoroutines(_c);
			mComponents.Remove(_c);
			_c.mDestroyed = true;
		}
		internal void DestroyNow()
		{
			if (mDestroyed) return;
			foreach (Transform child in transform.mChildren.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in mComponents.Skip(1).ToArray()) RemoveComponent(c);
			transform.parent = null;
			transform.mDestroyed = true;
			mDestroyed = true;
			Scene.Objects.Remove(this);
		}

		public T GetComponent<T>() { return mComponents.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type _type) { return mComponents.FirstOrDefault(_type.IsInstanceOfType); }
		public Component GetComponent(string _type) { return mComponents.FirstOrDefault(c => c.GetType().Name == _type); }
		public T[] GetComponents<T>() { return mComponents.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool _includeInactive = false)
		{
			return GetComponentsInChildren<T>(_includeInactive).FirstOrDefault();
		}
		public T[] GetComponentsInChildren<T>(bool _includeInactive = false)
		{
			var found = new List<T>();
			if (!_includeInactive && !activeInHierarchy) return found.ToArray();
			found.AddRange(mComponents.OfType<T>());
			foreach (Transform child in transform.mChildren.ToArray())
				found.AddRange(child.gameObject.GetComponentsInChildren<T>(_includeInactive));
			return found.ToArray();
		}

		public void SendMessage(string _method, object _value = null)
		{
			foreach (Component c in mComponents.ToArray())
				if (c is MonoBehaviour m) EngineLoop.CallMessage(m, _method, _value);
		}

		/// <summary>The first active object of that name; a path "a/b" finds child b of object a.</summary>
		public static GameObject Find(string _name)
		{
			string[] parts = _name.Trim('/').Split('/');
			GameObject found = Scene.Objects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy);
			for (int i = 1; i < parts.Length && found != null; i++)
			{
				Transform child = found.transform.Find(parts[i]);
				found = child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
			}
			return found;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(Type _type) { return mGameObject.GetComponent(_type); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool _includeInactive = false) { return mGameObject.GetComponentInChildren<T>(_includeInactive); }
		public T[] GetComponentsInChildren<T>(bool _includeInactive = false) { return mGameObject.GetComponentsInChildren<T>(_includeInactive); }
		public void SendMessage(string _method, object _value = null) { mGameObject.SendMessage(_method, _value); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool mAwoken;
		internal bool mStarted;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (mDestroyed || !gameObject.activeInHierarchy) return;
				AwakeOnce();
				EngineLoop.CallMessage(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return mEnabled && !mDestroyed && gameObject.activeInHierarchy; } }
		internal void AwakeOnce()
		{
			if (mAwoken) return;
			mAwoken = true;
			EngineLoop.CallMessage(this, "Awake");
		}
	}
}
