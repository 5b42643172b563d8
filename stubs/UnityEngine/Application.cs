// Stand-in for the Unity engine (UnityEngine): Application, Resources, TextAsset, PlayerPrefs, Input and
// Screen. Resources reads text from the Resources folder beside the program and prefabs from a table the
// host fills; PlayerPrefs lives in a file whose path is a setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		internal static int sPendingLevel = -1;
		/// <summary>Builds scene n; set by the host. LoadLevel first clears all but DontDestroyOnLoad objects.</summary>
		public static Action<int> LoadLevelHandler;
		public static int loadedLevel { get; private set; }
		/// <summary>Every link opened, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>Loads at the end of the current frame, as Unity does.</summary>
		public static void LoadLevel(int _level) { sPendingLevel = _level; }
		internal static void LoadPendingLevel()
		{
			if (sPendingLevel < 0) return;
			int level = sPendingLevel;
			sPendingLevel = -1;
			foreach (GameObject go in Scene.Objects.Where(o => o.transform.parent == null && !o.mKeepOnLoad).ToList())
				Object.Destroy(go);
			loadedLevel = level;
			LoadLevelHandler?.Invoke(level);
		}
		public static void OpenURL(string _url) { OpenedURLs.Add(_url); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public override string ToString() { return text; }
	}
	public class RuntimeAnimatorController : Object { }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int _width, int _height) { width = _width; height = _height; }
	}

	public static class Resources
	{
		/// <summary>The stand-in for Unity's asset database: prefab name → a factory making a new instance.</summary>
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

		public static T Load<T>(string _path) where T : Object { return (T)Load(_path, typeof(T)); }
		public static Object Load(string _path) { return Load(_path, null); }
		/// <summary>Text from Resources/ beside the program (any extension), a prefab from the table, or
		/// blank art: an animator controller or a texture, as the path or type asks.</summary>
		public static Object Load(string _path, Type _type)
		{
			if (Prefabs.TryGetValue(_path, out Func<GameObject> factory)) return GameObject.MakePrefab(_path, factory);
			string dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", _path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(_path) + ".*").FirstOrDefault() : null;
			if (file != null && (_type == null || _type == typeof(TextAsset)))
				return new TextAsset { name = Path.GetFileName(_path), text = File.ReadAllText(file) };
			if (_type == typeof(RuntimeAnimatorController) || (_type == null && _path.Contains("animation")))
				return new RuntimeAnimatorController { name = _path };
			if (_type == null || typeof(Texture).IsAssignableFrom(_type)) return new Texture2D(1, 1) { name = _path };
			return null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> sValues;
		static string sFilePath = Path.Combine(Path.GetTempPath(), "playerprefs.txt");

		/// <summary>The file that holds the saved values; setting it loads that file.</summary>
		public static string FilePath { get { return sFilePath; } set { sFilePath = value; Load(); } }

		/// <summary>Reads the file again, as a new start of the program would.</summary>
		public static void Load()
		{
			sValues = new Dictionary<string, string>();
			if (!File.Exists(sFilePath)) return;
			foreach (string line in File.ReadAllLines(sFilePath))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) sValues[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
		}
		public static void Save()
		{
			File.WriteAllLines(sFilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		static Dictionary<string, string> Values { get { if (sValues == null) Load(); return sValues; } }
		static string Escape(string _s) { return _s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string _s) { return _s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void SetString(string _key, string _value) { Values[_key] = _value; Save(); }
		public static string GetString(string _key, string _default = "") { return Values.TryGetValue(_key, out string v) ? v : _default; }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The player's finger: the host sets where it touches (SetTouch) before a frame.</summary>
	public static class Input
	{
		static readonly List<Touch> sTouches = new List<Touch>();
		public static Vector3 mousePosition { get; private set; }
		public static Touch GetTouch(int _index) { return sTouches[_index]; }
		public static void SetTouch(Vector2 _screenPos)
		{
			sTouches.Clear();
			sTouches.Add(new Touch { position = _screenPos });
			mousePosition = _screenPos;
		}
		public static void ClearTouch() { sTouches.Clear(); }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}
}
