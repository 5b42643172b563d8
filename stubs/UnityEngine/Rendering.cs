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
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>An orthographic camera: the screen centre is the camera's position, orthographicSize the
		/// half height in world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 _screen)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (_screen.x - Screen.width / 2f) * unit, p.y + (_screen.y - Screen.height / 2f) * unit, _screen.z);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public Material material = new Material();
	}
	public class PolygonCollider2D : Behaviour { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string _menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type _type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	/// <summary>Unity's own UI; the scripts import the namespace and use NGUI instead.</summary>
	public class Text : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
