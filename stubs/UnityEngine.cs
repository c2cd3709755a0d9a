// Stand-in for UnityEngine, not the engine.
namespace UnityEngine;

public record struct Color(float r, float g, float b, float a)
{
	public static Color white => new(1, 1, 1, 1);
	public static Color cyan => new(0, 1, 1, 1);
	public static Color clear => new(0, 0, 0, 0);
}

public record struct Vector3(float x, float y, float z)
{
	/// <summary>
	/// Returns a unscaled here; Unity multiplies each component by d.
	/// </summary>
	public static Vector3 operator *(Vector3 a, float d) => a;
	public static Vector3 SlerpUnclamped(Vector3 a, Vector3 b, float t) => a;
}

public static class Mathf
{
	public static int Max(int a, int b) => Math.Max(a, b);
	public static int Min(int a, int b) => Math.Min(a, b);
	public static int RoundToInt(float f) => (int)Math.Round(f);
}
