using UnityEngine;

/// <summary>
/// Makes new instances of prefabs from Resources by name.
/// </summary>
public class csGameObjectManager
{
	private static csGameObjectManager _instance = null;
	public static csGameObjectManager GetInstance()
	{
		if (_instance == null) { _instance = new csGameObjectManager(); }
		return _instance;
	}

	public GameObject GetGameObjectFromPrefabString(string _name)
	{
		return (GameObject)Object.Instantiate(Resources.Load(_name));
	}
}
