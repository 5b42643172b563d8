using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owns the tiles (csTileInfo) under its map root and finds paths over them with A*. Each walker
/// searches with its own key, so the parents it leaves in the shared PathNodes do not mix.
/// </summary>
public class csTileController : MonoBehaviour
{
	private Dictionary<int, PathNode> mNodeContainer = null;

	void MakeNodes()
	{
		mNodeContainer = new Dictionary<int, PathNode>();

		foreach (csTileInfo _info in this.gameObject.GetComponentsInChildren<csTileInfo>(true))
		{
			PathNode _node = new PathNode(_info.gameObject);
			mNodeContainer[Key(_node.pos)] = _node;
		}

		Vector2[] _sides = { new Vector2(0, -1), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(1, 0) };
		foreach (PathNode _node in mNodeContainer.Values)
		{
			foreach (Vector2 _side in _sides)
			{
				PathNode _link;
				if (mNodeContainer.TryGetValue(Key(_node.pos + _side), out _link))
				{
					_node.nodeLinks.Add(_link);
				}
			}
		}
	}

	int Key(Vector2 _index)
	{
		return Mathf.RoundToInt(_index.x) * 10000 + Mathf.RoundToInt(_index.y);
	}

	PathNode GetNode(Vector2 _index)
	{
		if (mNodeContainer == null)
		{
			MakeNodes();
		}

		PathNode _node;
		mNodeContainer.TryGetValue(Key(_index), out _node);
		return _node;
	}

	public GameObject GetTile(int _x, int _y)
	{
		PathNode _node = GetNode(new Vector2(_x, _y));
		return _node != null ? _node.mGameObject : null;
	}

	/// <summary>
	/// The tiles after _from up to _to inclusive (empty when they are the same), or null when no
	/// walkable way leads there. Walkability is read now; the goal itself is entered even when
	/// it is not walkable.
	/// </summary>
	public List<GameObject> FindPath(Vector2 _from, Vector2 _to, string _key)
	{
		PathNode _start = GetNode(_from);
		PathNode _goal = GetNode(_to);
		if (_start == null || _goal == null)
		{
			return null;
		}

		Dictionary<PathNode, float> _cost = new Dictionary<PathNode, float>();
		HashSet<PathNode> _closed = new HashSet<PathNode>();
		List<PathNode> _open = new List<PathNode>();

		_start.InitStartNode(_key);
		_cost[_start] = 0;
		_start.estimatedCost = Distance(_start, _goal);
		_open.Add(_start);

		while (_open.Count > 0)
		{
			_open.Sort();
			PathNode _node = _open[0];
			_open.RemoveAt(0);

			if (_node == _goal)
			{
				List<GameObject> _path = new List<GameObject>();
				for (PathNode _step = _goal; _step != _start; _step = _step.GetParentNodeForKey(_key))
				{
					_path.Insert(0, _step.mGameObject);
				}
				return _path;
			}

			_closed.Add(_node);

			foreach (PathNode _link in _node.nodeLinks)
			{
				if (_closed.Contains(_link))
				{
					continue;
				}

				if (_link != _goal && _link.mGameObject.GetComponent<csTileInfo>().mEnableMove == false)
				{
					continue;
				}

				float _newCost = _cost[_node] + _link.cost;
				float _oldCost;
				if (_cost.TryGetValue(_link, out _oldCost) && _oldCost <= _newCost)
				{
					continue;
				}

				_cost[_link] = _newCost;
				_link.estimatedCost = _newCost + Distance(_link, _goal);
				_link.SetParentContainer(_key, _node);

				if (_open.Contains(_link) == false)
				{
					_open.Add(_link);
				}
			}
		}

		return null;
	}

	float Distance(PathNode _a, PathNode _b)
	{
		return Mathf.Abs(_a.pos.x - _b.pos.x) + Mathf.Abs(_a.pos.y - _b.pos.y);
	}
}
