// The start's scene building, doing Unity's part: the play scene made of the game's own classes, and the
// asset table (Resources.Prefabs) with plain placeholders for Unity's scenes and prefabs, which are engine
// data the game's scripts do not hold: the maps "TileMap_F_R" (a grid of tiles, the room's map classes on
// the root, each tile-event class of the room on its own tile, the inspector's fields filled) and the
// actor prefabs the map controllers spawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class PlayScene
{
	/// <summary>The placeholder grid: wide and tall enough for every tile index src/ names.</summary>
	public const int Width = 26, Height = 27;
	/// <summary>Where the start puts the player: a tile no event takes.</summary>
	public static readonly Vector2 StartTile = new Vector2(1, 1);

	static readonly Type[] sGameTypes = typeof(csEventReceiver).Assembly.GetTypes();
	static readonly Regex sTileField = new Regex(@"^m[A-Za-z]+_(\d+)_(\d+)(_|$)");
	/// <summary>Scene objects whose clip ends with an animation event: the script that event calls.</summary>
	static readonly Dictionary<string, Type> sAnimationEvents = new Dictionary<string, Type>
		{ { "mPr_Ending_1_Sue_SitObj", typeof(csEvent_5_3_SueSit) }, { "mEffectObj", typeof(csEvent_Effect) } };
	/// <summary>Inspector lists that the room's code indexes, with the count it indexes (6_3's thorns and
	/// their tiles): element i of each stands on the same free tile.</summary>
	static readonly Dictionary<string, int> sIndexedLists = new Dictionary<string, int> { { "mThorn_Anim", 11 }, { "mThornPos", 11 } };

	/// <summary>
	/// Builds the play scene for the character, sets the language, runs the game's own start and enters
	/// the room "F_R" on StartTile. Returns the play controller.
	/// </summary>
	public static csPlayGameController Build(string _charType, string _room)
	{
		RegisterPrefabs();
		Environment.SetEnvironmentVariable("http_proxy", StubServer.Start());
		csSolrofenLibManager.mServerAddress = StubServer.Address + "ads";

		// What the title screen does: the chosen character and the language.
		csPlayerSecure.GetInstance().SetString("CharacterType", _charType);
		LO.InitData(0);
		csHeartInfoManager.GetInstance();

		GameObject container = new GameObject("MapContainer");

		GameObject player = new GameObject("Player");
		player.SetActive(false);
		player.AddComponent<csCharacterController>();
		player.AddComponent<csCharacterNav>();
		Child(player, "Sprite").AddComponent<Animator>();

		GameObject cameraBase = new GameObject("TrackingCameraBase");
		cameraBase.SetActive(false);
		csCameraTracking tracking = cameraBase.AddComponent<csCameraTracking>();
		tracking.mAnimator = cameraBase.AddComponent<Animator>();
		tracking.mCamera = Child(cameraBase, "Camera");
		tracking.mCamera.AddComponent<Camera>();
		tracking.mMaskBaseObject = Child(cameraBase, "Mask");
		tracking.mMaskBaseObject.SetActive(false);
		tracking.mTargetObject = player;

		GameObject uiRoot = new GameObject("UIRoot");
		Camera uiCamera = Child(uiRoot, "Camera").AddComponent<Camera>();
		// The UI sits around y 10, where the chess board's cells lie (csTileEvent_2_4_Chess).
		uiCamera.transform.position = new Vector3(0, 10, 0);

		// The options screen's buttons (BGM, sound effects, vibration), set from the saved options as shown.
		csMainMessageSet settings = Child(uiRoot, "Settings").AddComponent<csMainMessageSet>();
		foreach (string name in new[] { "BGM", "Effect", "Vibration" })
		{
			settings.mButtonObject.Add(Child(settings.gameObject, name));
			settings.mButtonObject[^1].AddComponent<Animator>();
		}
		settings.Setting();

		GameObject playObject = new GameObject("PlayGameController");
		playObject.SetActive(false);
		csPlayGameController play = playObject.AddComponent<csPlayGameController>();
		playObject.AddComponent<csGameInfoController>();
		play.mCharType = _charType;
		play.mPlayerObject = player;
		play.mPlayerCamera = cameraBase;
		play.mUiCamera = uiCamera;
		play.mMapContainer = container;

		playObject.SetActive(true);
		player.SetActive(true);
		cameraBase.SetActive(true);

		// The game's own start, then the room.
		EngineLoop.Step(0.1f);
		string[] fr = _room.Split('_');
		play.CompulsionMapMove(new Vector2(int.Parse(fr[0]), int.Parse(fr[1])), "DOWN", StartTile);
		EngineLoop.Run(0.5f);
		// A room that fades in as it starts: the first screen comes when the fade is over.
		for (int i = 0; i < 10 && play.mCoverFading > 0; i++)
			EngineLoop.Step(0.1f);
		return play;
	}

	static GameObject Child(GameObject _parent, string _name)
	{
		GameObject child = new GameObject(_name);
		child.transform.SetParent(_parent.transform, false);
		return child;
	}

	/// <summary>Fills the asset table: every room's map and the actor prefabs.</summary>
	public static void RegisterPrefabs()
	{
		for (int floor = 0; floor < 10; floor++)
		{
			for (int room = 0; room < 16; room++)
			{
				string name = floor + "_" + room;
				Resources.Prefabs["TileMap_" + name] = () => MakeMap(name);
			}
		}
		foreach (string name in new[] { "DemianSmallDollBase", "DemianRatDollBase", "DemianDadBase" })
			Resources.Prefabs[name] = () => MakeMonster(name, name != "DemianDadBase", name != "DemianRatDollBase");
		foreach (string name in new[] { "DemianSueBase", "DemianBase", "DemianPriscillaBase", "DemianPriestBase", "DemianDorothyBase", "DemianAiBase" })
			Resources.Prefabs[name] = () => MakeCharacter(name);
	}

	/// <summary>A monster: it chases (csMonsterNav) and kills (csMonsterDirection, its sprite a child with
	/// an Animator). The doll and the dad can also walk scripted (csCharacterNav, off as it comes). The
	/// rat's and the doll's chase runs as soon as they are made; the dad's map controllers enable what
	/// they use.</summary>
	static GameObject MakeMonster(string _name, bool _chases, bool _walks)
	{
		GameObject root = new GameObject(_name);
		root.SetActive(false);
		root.AddComponent<csMonsterNav>().enabled = _chases;
		csMonsterDirection direction = root.AddComponent<csMonsterDirection>();
		direction.enabled = _chases;
		direction.mMonsterSprite = Child(root, "Sprite");
		direction.mMonsterSprite.AddComponent<Animator>();
		if (_walks)
			root.AddComponent<csCharacterNav>().enabled = false;
		root.SetActive(true);
		return root;
	}

	/// <summary>A character: csCharacterNav on the root, Animator and csCharacterController in a child.</summary>
	static GameObject MakeCharacter(string _name)
	{
		GameObject root = new GameObject(_name);
		root.SetActive(false);
		root.AddComponent<csCharacterNav>();
		GameObject sprite = Child(root, "Sprite");
		sprite.AddComponent<Animator>();
		sprite.AddComponent<csCharacterController>();
		root.SetActive(true);
		return root;
	}

	/// <summary>The room's classes: names with floor F and room R ("csTileEvent_1_1_Door", "Tile_1_5Event").</summary>
	static List<Type> RoomTypes(string _room)
	{
		Regex room = new Regex("(?<![0-9])" + _room + "(?![0-9])");
		return sGameTypes.Where(t => typeof(csEventReceiver).IsAssignableFrom(t) && !t.IsAbstract && room.IsMatch(t.Name))
			.OrderBy(t => t.Name, StringComparer.Ordinal).ToList();
	}

	static bool IsMapClass(Type _type)
	{
		return _type.Name.StartsWith("csTileMap_") && typeof(csEventTileMapBase).IsAssignableFrom(_type)
			&& !typeof(csEventObjectBase).IsAssignableFrom(_type);
	}

	/// <summary>Tiles named by the fields of the room's classes (mTile_X_Y_*): no event is put there.</summary>
	static HashSet<Vector2> NamedTiles(List<Type> _types)
	{
		HashSet<Vector2> named = new HashSet<Vector2>();
		foreach (Type type in _types)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Match m = sTileField.Match(field.Name);
				if (m.Success)
					named.Add(new Vector2(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)));
			}
		}
		return named;
	}

	class MapBuild
	{
		public GameObject mRoot;
		public GameObject[,] mTiles = new GameObject[Width, Height];
		public HashSet<Vector2> mTaken = new HashSet<Vector2>();
		List<GameObject> mListTiles = new List<GameObject>();
		int mNextFree;

		/// <summary>The free tile of element _index of the indexed lists.</summary>
		public GameObject ListTile(int _index)
		{
			while (mListTiles.Count <= _index)
				mListTiles.Add(NextFreeTile());
			return mListTiles[_index];
		}

		/// <summary>Free tiles for start positions, along the bottom row.</summary>
		public GameObject NextFreeTile()
		{
			while (true)
			{
				Vector2 index = new Vector2(1 + 2 * (mNextFree % (Width / 2)), Height - 2 - 2 * (mNextFree / (Width / 2)));
				mNextFree++;
				if (mTaken.Add(index))
					return mTiles[(int)index.x, (int)index.y];
			}
		}
	}

	static GameObject MakeMap(string _room)
	{
		MapBuild map = new MapBuild();
		map.mRoot = new GameObject("TileMap_" + _room);
		map.mRoot.SetActive(false);
		map.mRoot.AddComponent<csTileController>();

		for (int y = 0; y < Height; y++)
		{
			for (int x = 0; x < Width; x++)
			{
				GameObject tile = Child(map.mRoot, "Tile_" + x + "_" + y);
				tile.transform.localPosition = new Vector3(x, -y, 0);
				csTileInfo info = tile.AddComponent<csTileInfo>();
				info.mTileIndexX = x;
				info.mTileIndexY = y;
				info.mEnableMove = true;
				map.mTiles[x, y] = tile;
			}
		}

		List<Type> types = RoomTypes(_room);
		map.mTaken.UnionWith(NamedTiles(types));
		map.mTaken.Add(StartTile);
		List<Component> owners = new List<Component>();
		foreach (Type type in types.Where(IsMapClass))
			owners.Add(map.mRoot.AddComponent(type));

		// Each event on its own tile, with free tiles around it.
		int slot = 0;
		foreach (Type type in types.Where(t => !IsMapClass(t)))
		{
			Vector2 index;
			do
			{
				index = new Vector2(2 + 3 * (slot % 8), 2 + 3 * (slot / 8));
				slot++;
			} while (map.mTaken.Contains(index));
			map.mTaken.Add(index);

			GameObject tile = map.mTiles[(int)index.x, (int)index.y];
			csTileInfo info = tile.GetComponent<csTileInfo>();
			info.mEnableMove = false;
			info.mHaveEvent = true;
			tile.AddComponent<csItemHaveEvent>();
			owners.Add(tile.AddComponent(type));
		}

		foreach (Component owner in owners)
			Wire(owner, map);

		map.mRoot.SetActive(true);
		return map.mRoot;
	}

	/// <summary>
	/// Fills the fields Unity's inspector would: mTile_X_Y_* get tile (X,Y) (or its component); start
	/// positions (*Pos*, *Tile*) a free tile; other objects and components a matching one of the map, or
	/// a plain child; the indexed lists their elements. Other lists, values and fields already set stay.
	/// </summary>
	static void Wire(Component _owner, MapBuild _map)
	{
		for (Type type = _owner.GetType(); type != typeof(csEventTileMapBase) && type != typeof(csEventObjectBase)
			&& type != typeof(csEventReceiver) && type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type fieldType = field.FieldType;
				bool isObject = fieldType == typeof(GameObject);
				if (!field.IsPublic)
					continue;
				if (sIndexedLists.TryGetValue(field.Name, out int count))
				{
					IList list = (IList)field.GetValue(_owner);
					Type itemType = fieldType.GetGenericArguments()[0];
					for (int i = list.Count; i < count; i++)
					{
						csTileInfo tile = _map.ListTile(i).GetComponent<csTileInfo>();
						list.Add(itemType == typeof(Vector2) ? new Vector2(tile.mTileIndexX, tile.mTileIndexY)
							: (object)Child(tile.gameObject, field.Name + "_" + i).AddComponent(itemType));
					}
					continue;
				}
				if (!isObject && !typeof(Component).IsAssignableFrom(fieldType))
					continue;
				if ((Object)field.GetValue(_owner) != null)
					continue;
				field.SetValue(_owner, FieldValue(field.Name, fieldType, _owner, _map));
			}
		}
	}

	static object FieldValue(string _name, Type _type, Component _owner, MapBuild _map)
	{
		bool isObject = _type == typeof(GameObject);
		Match m = sTileField.Match(_name);
		GameObject tile = null;
		if (m.Success)
			tile = _map.mTiles[int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)];
		else if (isObject ? Regex.IsMatch(_name, "Pos|Tile") : _type == typeof(csTileInfo))
			tile = _map.NextFreeTile();
		if (tile != null)
		{
			if (m.Success && isObject && tile.GetComponent<csItemHaveEvent>() == null)
				tile.AddComponent<csItemHaveEvent>();
			return isObject ? tile : (object)(tile.GetComponent(_type) ?? tile.AddComponent(_type));
		}

		// A component of the map by name ("mDemianPro" → csTileMap_5_3_DemianPro, "mPriscillaEnding" →
		// csTileMap_5_3_Priscilla), else one on the map root; a map class's object field may name an event
		// of the room ("mBatManObj" → the object of csTileEvent_2_6_Bat).
		string key = _name.Substring(1);
		string word = Regex.Match(key, "^[A-Z][a-z]+").Value;
		if (isObject && _owner.gameObject == _map.mRoot && word != string.Empty)
		{
			csEventReceiver roomEvent = _map.mRoot.GetComponentsInChildren<csEventReceiver>(true)
				.FirstOrDefault(c => c.gameObject != _map.mRoot && c.GetType().Name.Contains("_" + word));
			if (roomEvent != null)
				return roomEvent.gameObject;
		}
		if (!isObject)
		{
			Component[] found = _map.mRoot.GetComponentsInChildren<Component>(true).Where(c => _type.IsInstanceOfType(c) && c != _owner).ToArray();
			Component match = found.FirstOrDefault(c => c.GetType().Name.EndsWith("_" + key))
				?? found.FirstOrDefault(c => word != string.Empty && c.GetType().Name.Contains("_" + word))
				?? found.FirstOrDefault(c => c.gameObject == _map.mRoot);
			if (match != null)
				return match;
		}

		// A plain scene object: animated (Animator), with the animation-event script its map reads.
		GameObject child = Child(_owner.gameObject, _name);
		if (!isObject)
			return child.AddComponent(_type);
		child.AddComponent<Animator>();
		if (sAnimationEvents.TryGetValue(_name, out Type script))
			child.AddComponent(script);
		return child;
	}
}
