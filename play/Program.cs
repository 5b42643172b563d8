// The start: `dotnet run --project play -- [Demian|Priscilla|Sue] [F_R]`. It does Unity's part: builds the
// play scene (PlayScene), then reads commands from standard input, one a line (the player's fingers and what
// a scene wires in Unity's inspector), runs the engine loop between them and prints the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayConsole
{
	public csPlayGameController mPlay;
	public bool mQuit;
	int mPlayedShown;
	int[] mOutsideShown = new int[5];
	string mCharType, mRoom;

	public static void Main(string[] _args)
	{
		PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		PlayConsole console = new PlayConsole(_args.Length > 0 ? _args[0] : "Demian", _args.Length > 1 ? _args[1] : "1_1");
		Console.Write(console.Screen());
		string line;
		while (!console.mQuit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.Write(console.Run(line));
		}
	}

	public PlayConsole(string _charType, string _room)
	{
		// Scene 0 is the title, which is not built here: after Application.LoadLevel(0) there is no player
		// until the next command starts the game again.
		Application.LoadLevelHandler = _level => { };
		mPlayedShown = AudioController.Played.Count;
		mCharType = _charType;
		mRoom = _room;
		mPlay = PlayScene.Build(_charType, _room);
	}

	csCharacterController Player()
	{
		return mPlay == null ? null : mPlay.mPlayerObject.GetComponent<csCharacterController>();
	}

	/// <summary>Runs one command, lets the game settle (0.5 s of game time, or S for `wait S`) and
	/// returns the screen.</summary>
	public string Run(string _line)
	{
		string[] words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return string.Empty;
		float settle = 0.5f;
		string error = string.Empty;
		if (mPlay == null && words[0] != "quit")
			mPlay = PlayScene.Build(mCharType, mRoom);
		try
		{
			switch (words[0])
			{
				case "key": Player()?.KeyPadMove(words[1]); break;
				case "act": Act(words[1]); break;
				case "item":
					Object.FindObjectsOfType<csInventoryButtonItem>().First(b => b.mControllerListener == mPlay && b.mCurrentIndex == words[1]).ButtonAction();
					break;
				case "click":
					if (mPlay == null || mPlay.GetTopPopup() == null)
						throw new InvalidOperationException("no popup");
					if (words.Length > 2)
						Input.SetTouch((Vector2)Parse(words[2], typeof(Vector2)));
					mPlay.GetTopPopup().mButtonList[int.Parse(words[1])].ButtonAction(); break;
				case "wait": settle = float.Parse(words[1], CultureInfo.InvariantCulture); break;
				case "look": settle = 0f; break;
				case "send": Send(words); break;
				case "add": Add(words); break;
				case "option":
					// What the options screen stores: "N" off, "Y" on.
					if (!new[] { "BGM_AudioOption", "Effect_AudioOption", "VibrationOption" }.Contains(words[1]))
						throw new ArgumentException("no option " + words[1]);
					csPlayerSecure.GetInstance().SetString(words[1], words[2]);
					break;
				case "app":
					foreach (GameObject go in Scene.Objects.ToArray())
						go.SendMessage("OnApplication" + char.ToUpper(words[1][0]) + words[1].Substring(1), true);
					break;
				case "quit": mQuit = true; return string.Empty;
				default: return "unknown command: " + words[0] + "\n";
			}
		}
		catch (Exception e)
		{
			error = "error: " + (e is TargetInvocationException ? e.InnerException : e).Message + "\n";
		}
		EngineLoop.Run(settle);
		return error + Screen();
	}

	/// <summary>An object by name (active first, then inactive), else the object holding a component of
	/// that type name ("csTileEvent_1_1_Door").</summary>
	static GameObject FindObject(string _name)
	{
		return Named(_name)
			?? Scene.Objects.FirstOrDefault(o => o.GetComponent(_name) != null)
			?? throw new ArgumentException("no object " + _name);
	}

	/// <summary>The object of that name, active first, then inactive (null when none).</summary>
	static GameObject Named(string _name)
	{
		return GameObject.Find(_name) ?? Scene.Objects.FirstOrDefault(o => o.name == _name);
	}

	/// <summary>Puts the player on a free tile beside NAME's tile, facing it, and steps toward it.</summary>
	void Act(string _name)
	{
		Transform target = FindObject(_name).transform;
		Vector3 local = target.position - mPlay.mCurrentMapObject.transform.position;
		int x = Mathf.RoundToInt(local.x), y = Mathf.RoundToInt(-local.y);
		csTileController tiles = mPlay.mCurrentMapObject.GetComponent<csTileController>();
		string[] dirs = { "UP", "DOWN", "LEFT", "RIGHT" };
		int[] dx = { 0, 0, 1, -1 }, dy = { 1, -1, 0, 0 };
		for (int i = 0; i < dirs.Length; i++)
		{
			GameObject tile = tiles.GetTile(x + dx[i], y + dy[i]);
			if (tile != null && tile.GetComponent<csTileInfo>().mEnableMove)
			{
				Player().PlaceOnTile(tile, dirs[i]);
				Player().KeyPadMove(dirs[i]);
				return;
			}
		}
		throw new ArgumentException("no free tile beside " + _name);
	}

	/// <summary>`send NAME METHOD [ARG ...]`: the first method of that name on NAME's components that takes
	/// the arguments; `k=v` pairs make one Dictionary&lt;string,string&gt;, missing ones get their defaults.</summary>
	static void Send(string[] _words)
	{
		GameObject target = FindObject(_words[1]);
		List<string> args = _words.Skip(3).Where(a => !a.Contains('=')).ToList();
		Dictionary<string, string> pairs = _words.Skip(3).Where(a => a.Contains('=')).ToDictionary(a => a.Split('=', 2)[0], a => a.Split('=', 2)[1]);
		// A disabled script does not answer, as a button out of use.
		foreach (Component component in target.GetComponents<Component>().Where(c => !(c is Behaviour b) || b.enabled))
		{
			List<MethodInfo> methods = new List<MethodInfo>();
			for (Type type = component.GetType(); type != null; type = type.BaseType)
				methods.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == _words[2]));
			foreach (MethodInfo method in methods.OrderBy(m => m.GetParameters().Length))
			{
				ParameterInfo[] ps = method.GetParameters();
				if (ps.Count(p => p.ParameterType != typeof(Dictionary<string, string>)) < args.Count)
					continue;
				object[] values = new object[ps.Length];
				int next = 0;
				for (int i = 0; i < ps.Length; i++)
				{
					if (ps[i].ParameterType == typeof(Dictionary<string, string>) && pairs.Count > 0)
						values[i] = pairs;
					else if (ps[i].ParameterType != typeof(Dictionary<string, string>) && next < args.Count)
						values[i] = Parse(args[next++], ps[i].ParameterType);
					else
						values[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue
							: ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
				}
				object result = method.Invoke(component, values);
				if (result is IEnumerator routine && component is MonoBehaviour behaviour)
					behaviour.StartCoroutine(routine);
				return;
			}
		}
		throw new ArgumentException("no method " + _words[2] + " on " + _words[1]);
	}

	/// <summary>`add NAME COMPONENT [field=value ...]`: the component on the object NAME (a new one when
	/// there is none), its fields set before it wakes when the object is new.</summary>
	static void Add(string[] _words)
	{
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(_words[2]) ?? a.GetType("UnityEngine." + _words[2]))
			.FirstOrDefault(t => t != null) ?? throw new ArgumentException("no component " + _words[2]);
		GameObject target = Named(_words[1]);
		bool isNew = target == null;
		if (isNew)
		{
			target = new GameObject(_words[1]);
			target.SetActive(false);
		}
		Component component = target.AddComponent(type);
		foreach (string pair in _words.Skip(3))
		{
			string[] kv = pair.Split('=', 2);
			FieldInfo field = type.GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			field.SetValue(component, Parse(kv[1], field.FieldType));
		}
		if (isNew)
			target.SetActive(true);
	}

	/// <summary>A word as a value of the type: numbers, bools, enums, "x,y[,z]" vectors, lists "a,b,c",
	/// objects by name (or their component of that type).</summary>
	static object Parse(string _text, Type _type)
	{
		if (_type == typeof(string))
			return _text;
		if (_type.IsEnum)
			return Enum.Parse(_type, _text);
		float[] n = _type == typeof(Vector2) || _type == typeof(Vector3) ? _text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray() : null;
		if (_type == typeof(Vector2))
			return new Vector2(n[0], n[1]);
		if (_type == typeof(Vector3))
			return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
		if (_type == typeof(GameObject))
			return FindObject(_text);
		if (typeof(Component).IsAssignableFrom(_type))
			return FindObject(_text).GetComponent(_type);
		if (_type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList list = (IList)Activator.CreateInstance(_type);
			foreach (string item in _text.Split(','))
				list.Add(Parse(item, _type.GetGenericArguments()[0]));
			return list;
		}
		return Convert.ChangeType(_text, _type, CultureInfo.InvariantCulture);
	}

	/// <summary>The screen as text: room, player, keypad, hearts, inventory, sounds started since the last
	/// screen, the open popup with its numbered buttons, and the other texts shown.</summary>
	public string Screen()
	{
		List<string> lines = new List<string>();
		if (mPlay == null)
		{
			lines.Add("scene 0");
		}
		else
		{
			csCharacterController player = Player();
			lines.Add("room " + (int)mPlay.mCurrentMapIndex.x + "_" + (int)mPlay.mCurrentMapIndex.y
				+ "  player (" + player.mCurrentIndex.x + "," + player.mCurrentIndex.y + ") facing " + player.mCharacterDirection
				+ (player.mIsEnable ? string.Empty : " (not enabled)") + "  keypad " + (mPlay.IsKeyPadActive() ? "on" : "off"));
			lines.Add("inventory:" + string.Concat(Object.FindObjectsOfType<csInventoryButtonItem>().Where(b => b.mControllerListener == mPlay)
				.Select(b => "  [" + b.mCurrentIndex + "] " + b.mItemInfo.mItemKey + " x" + b.mItemInfo.mItemCount)));
			Vector3 origin = mPlay.mCurrentMapObject.transform.position;
			foreach (csMonsterNav monster in Object.FindObjectsOfType<csMonsterNav>().Where(m => m.enabled))
				lines.Add("monster " + monster.name + " at (" + Mathf.RoundToInt(monster.transform.position.x - origin.x) + ","
					+ Mathf.RoundToInt(origin.y - monster.transform.position.y) + ")");
		}
		lines.Add("hearts " + csHeartInfoManager.GetInstance().GetHeartCount() + "  next in " + csHeartInfoManager.GetInstance().GetChargeCount() + " s"
			+ "  gems " + csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM"));
		foreach (csMainMessageSet settings in Object.FindObjectsOfType<csMainMessageSet>())
			lines.Add("settings:" + string.Concat(settings.mButtonObject.Select(b => "  " + b.name + (b.GetComponent<Animator>().Triggers.Contains("OffDefault") ? " off" : " on"))));
		foreach (csUnityAdsObjCtrl ad in Object.FindObjectsOfType<csUnityAdsObjCtrl>())
			lines.Add("ad button " + ad.name + (ad.enabled ? " ready" : " waiting"));
		if (AudioController.Played.Count > mPlayedShown)
			lines.Add("sounds: " + string.Join(", ", AudioController.Played.Skip(mPlayedShown)));
		mPlayedShown = AudioController.Played.Count;
		// What went out of the game since the last screen: links opened, ad server reports, banner, offer
		// wall, purchases.
		List<string>[] outside = { Application.OpenedURLs.Select(u => "link " + u).ToList(), StubServer.Reports.Select(r => "ad server " + r).ToList(),
			Enumerable.Repeat("banner", BannerAd.TopShowCount).ToList(), Enumerable.Repeat("offer wall", OfferWall.ShowCount).ToList(),
			Billing.Purchases.Select(p => "purchase " + p).ToList() };
		List<string> news = outside.SelectMany((l, i) => l.Skip(mOutsideShown[i])).ToList();
		if (news.Count > 0)
			lines.Add("outside: " + string.Join(", ", news));
		mOutsideShown = outside.Select(l => l.Count).ToArray();
		foreach (Renderer image in Object.FindObjectsOfType<Renderer>().Where(r => r.material.mainTexture != null))
			lines.Add("image " + image.name + ": " + image.material.mainTexture.name);

		HashSet<UILabel> shown = new HashSet<UILabel>();
		foreach (csPopupMessage popup in Object.FindObjectsOfType<csPopupMessage>())
		{
			lines.Add("popup: " + popup.mMessageLabel.text + (popup.mPortrait != string.Empty ? "  (" + popup.mPortrait + ")" : string.Empty)
				+ (popup.mImageSprite != null && popup.mImageSprite.spriteName != string.Empty ? "  [image " + popup.mImageSprite.spriteName + "]" : string.Empty));
			lines.Add("  " + string.Join("  ", popup.mButtonList.Select((b, i) => "[" + i + "] " + b.mDescLabel.text)));
			shown.UnionWith(popup.GetComponentsInChildren<UILabel>());
		}
		foreach (csInventoryButtonItem item in Object.FindObjectsOfType<csInventoryButtonItem>())
			shown.UnionWith(item.GetComponentsInChildren<UILabel>());
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
			if (!shown.Contains(label) && label.text != string.Empty)
				lines.Add("text: " + label.text);
		return string.Join("\n", lines) + "\n";
	}
}
