// Stand-in for the Unity engine (UnityEngine): Transform, with positions, parents and children only
// (no rotation or scale is applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		public Transform parent { get { return mParent; } set { SetParent(value); } }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int _index) { return mChildren[_index]; }

		public void SetParent(Transform _parent, bool _worldPositionStays = true)
		{
			Vector3 world = position;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = _parent;
			if (_parent != null) _parent.mChildren.Add(this);
			if (_worldPositionStays) position = world;
		}
		public Transform Find(string _name)
		{
			// Only a direct child with exactly this name matches. Unity's Transform.Find also
			// accepts a path such as "a/b".
			foreach (Transform child in mChildren) if (child.name == _name) return child;
			return null;
		}
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
	}
}
