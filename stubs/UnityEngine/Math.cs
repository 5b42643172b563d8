// Stand-in for the Unity engine (UnityEngine): the vector, colour and maths value types, with the members
// the game uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public void Set(float _x, float _y) { x = _x; y = _y; }
		public static float Distance(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude; }
		public static Vector2 Lerp(Vector2 _a, Vector2 _b, float _t) { _t = Mathf.Clamp01(_t); return _a + (_b - _a) * _t; }
		public static Vector2 MoveTowards(Vector2 _current, Vector2 _target, float _maxDelta)
		{
			Vector2 d = _target - _current;
			float m = d.magnitude;
			return m <= _maxDelta || m == 0f ? _target : _current + d / m * _maxDelta;
		}
		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }
		public static Vector2 operator /(Vector2 _a, float _d) { return new Vector2(_a.x / _d, _a.y / _d); }
		public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		/// <summary>
		/// Equals goes through the approximate ==, so vectors within 1e-5 count as equal. Unity's
		/// Equals compares the components exactly.
		/// </summary>
		public override bool Equals(object _o) { return _o is Vector2 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z = 0f) { x = _x; y = _y; z = _z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public void Set(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }
		public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) { _t = Mathf.Clamp01(_t); return _a + (_b - _a) * _t; }
		public static Vector3 MoveTowards(Vector3 _current, Vector3 _target, float _maxDelta)
		{
			Vector3 d = _target - _current;
			float m = d.magnitude;
			return m <= _maxDelta || m == 0f ? _target : _current + d * (_maxDelta / m);
		}
		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
		/// <summary>
		/// As with Vector2, Equals is approximate here, where Unity's Equals is exact.
		/// </summary>
		public override bool Equals(object _o) { return _o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a = 1f) { r = _r; g = _g; b = _b; a = _a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return "RGBA(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float _f) { return Math.Abs(_f); }
		public static int Abs(int _i) { return Math.Abs(_i); }
		public static float Sin(float _f) { return (float)Math.Sin(_f); }
		public static float Cos(float _f) { return (float)Math.Cos(_f); }
		public static float Clamp01(float _f) { return _f < 0f ? 0f : _f > 1f ? 1f : _f; }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
		public static int RoundToInt(float _f) { return (int)Math.Round(_f); }
		public static float Max(float _a, float _b) { return Math.Max(_a, _b); }
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed 1 gives the same sequence on every run and after every reset of the
		/// tests. Unity's generator starts from a seed that differs between runs.
		/// </summary>
		static readonly System.Random sRandom = new System.Random(1);
		/// <summary>
		/// NextDouble is below 1, so this never returns _max. Unity's float Range includes the
		/// maximum.
		/// </summary>
		public static float Range(float _min, float _max) { return _min + (float)sRandom.NextDouble() * (_max - _min); }
		public static int Range(int _min, int _max) { return _max <= _min ? _min : sRandom.Next(_min, _max); }
		public static float RandomRange(float _min, float _max) { return Range(_min, _max); }
		public static int RandomRange(int _min, int _max) { return Range(_min, _max); }
	}
}
