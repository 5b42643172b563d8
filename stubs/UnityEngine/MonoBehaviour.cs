// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with Invoke, InvokeRepeating and coroutines,
// all run by EngineLoop's stepped game time.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string _method, float _time) { EngineLoop.AddInvoke(this, _method, _time, -1f); }
		public void InvokeRepeating(string _method, float _time, float _repeatRate) { EngineLoop.AddInvoke(this, _method, _time, _repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string _method) { EngineLoop.CancelInvoke(this, _method); }

		public Coroutine StartCoroutine(IEnumerator _routine) { return EngineLoop.StartCoroutine(this, _routine); }
		public Coroutine StartCoroutine(string _method, object _value = null)
		{
			IEnumerator routine = (IEnumerator)EngineLoop.CallMessage(this, _method, _value);
			return routine == null ? null : EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal Component mOwner;
		internal bool mDone;
		internal System.Collections.Generic.Stack<IEnumerator> mStack = new System.Collections.Generic.Stack<IEnumerator>();
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float _seconds) { mSeconds = _seconds; }
	}
}
