// Stand-in for the Unity engine (UnityEngine): the drawing and animation components. Nothing is drawn; they
// keep what the game sets so that the host can show it. Also the script attributes, and the
// UnityEngine.UI and UnityEngine.SceneManagement namespaces the scripts import.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>Every trigger set, in order; the last is the state shown.</summary>
		public readonly List<string> Triggers = new List<string>();
		public void SetTrigger(string _name) { Triggers.Add(_name); }
		public void ResetTrigger(string _name) { }
		public void Play(string _state) { Triggers.Add(_state); }
		public void SetBool(string _name, bool _value) { }
		public float speed = 1f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		/// <summary>An orthographic camera: the screen centre is the camera's position, orthographicSize the
		/// half height in world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 _screen)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (_screen.x - Screen.width / 2f) * unit, p.y + (_screen.y - Screen.height / 2f) * unit, _screen.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 _world)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			return new Vector3((_world.x - p.x) / unit + Screen.width / 2f, (_world.y - p.y) / unit + Screen.height / 2f, _world.z);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool enabled = true;
		public Material material = new Material();
	}
	public class SpriteRenderer : Renderer { public Color color = Color.white; }
	public class MeshRenderer : Renderer { }

	public class Collider2D : Behaviour { }
	public class PolygonCollider2D : Collider2D { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string _menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type _type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	/// <summary>Unity's own UI; the scripts import the namespace and use NGUI instead.</summary>
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int _index) { Application.LoadLevel(_index); }
	}
}
