/*
 * Represents one tile as a search node. The grid index comes from the tile's csTileInfo and the
 * world position from its transform. CompareTo orders nodes by estimatedCost, so sorting puts the
 * cheapest first. Parents are kept in the single parent field and also in mParentContainer, where
 * each string key holds its own parent, so separate searches over the same nodes keep separate
 * parents. InitStartNode and RemoveParentForKey clear a key, after which GetParentNodeForKey
 * returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// used in the AStar algo to track paths.
/// </summary>
public class PathNode :IComparable {
	public Vector2 pos;
	public float estimatedCost;
	public PathNode parent;
	
	public List<int> links = new List<int>();
	
	public List<PathNode> nodeLinks = new List<PathNode>();  // this stores the possible children of a node.
	
	public float cost = 1;
	public GameObject mGameObject = null;
	public Vector2 mWorldPos;
	
	public Dictionary<string, PathNode> mParentContainer = new Dictionary<string,PathNode>();
	
	public PathNode(GameObject _gameObject) {
		mGameObject = _gameObject;
		
		csTileInfo tileInfo = _gameObject.GetComponent<csTileInfo>();
		
		// The object must carry a csTileInfo component; pos holds tile indices, not world
		// coordinates.
		pos = new Vector2(tileInfo.mTileIndexX, tileInfo.mTileIndexY);
		mWorldPos.Set(mGameObject.transform.position.x, mGameObject.transform.position.y);
	}
	
	/// <summary>
	/// obj must be a PathNode. A lower estimatedCost sorts first: 2.5 against 4 gives -1.
	/// </summary>
	public int CompareTo(object obj) {
		PathNode node = obj as PathNode;
		
		if (estimatedCost < node.estimatedCost) {
			return -1;
		}
		
		if (estimatedCost > node.estimatedCost) {
			return 1;
		}
		
		return 0;
	}
	
	public PathNode Clone() {
		PathNode node = new PathNode(mGameObject);
		node.cost = cost;
		node.estimatedCost = estimatedCost;
		
		if (parent != null) {
			// The parent chain is cloned recursively up to a node with no parent, while nodeLinks
			// and mParentContainer entries still point at the same node objects.
			node.parent = parent.Clone();
		}
		
		foreach (int link in links) {
			node.links.Add(link);
		}
		
		foreach (PathNode link in nodeLinks) {
			node.nodeLinks.Add(link);
		}
		
		foreach(string _key in mParentContainer.Keys)
		{
	        PathNode _node = mParentContainer[_key];
			node.mParentContainer.Add( _key, _node );
		}
		
		node.mGameObject = mGameObject;
		
		return node;
	}
	
	public void	SetParentContainer(string _tagKey, PathNode _node)
	{		
		if(mParentContainer.ContainsKey( _tagKey ) == true)
		{
		  mParentContainer[_tagKey] = _node;
		}
		else
		{
		  mParentContainer.Add( _tagKey, _node );
		}
	}
	
	public void InitStartNode(string _tagKey)
	{
		if(mParentContainer.ContainsKey( _tagKey ) == true)
		{
		  mParentContainer.Remove( _tagKey );
		}
	}
	
	public PathNode GetParentNodeForKey(string _tagKey)
	{
		if(mParentContainer.ContainsKey( _tagKey ) == true)
		{
		  return( mParentContainer[_tagKey] );
		}
		else
		{
		  return(null);	
		}		
	}
	
	public PathNode RemoveParentForKey(string _tagKey)
	{
		if(mParentContainer.ContainsKey( _tagKey ) == true)
		{
			PathNode _node = mParentContainer[_tagKey];
		    mParentContainer.Remove( _tagKey );
			return _node;
		}
		else
		{
		  return(null);	
		}		
	}
}
