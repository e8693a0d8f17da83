// Stand-in for SFML.Net's SFML.System (not served by NuGet): the vector types that src/ uses, laid out as CSFML's sfVector2f, sfVector2i and sfVector2u.
namespace SFML.System
{
	public struct Vector2f
	{
		public float X;
		public float Y;

		public Vector2f (float x, float y)
		{
			X = x;
			Y = y;
		}

		public static Vector2f operator + (Vector2f a, Vector2f b) { return new Vector2f (a.X + b.X, a.Y + b.Y); }
		public static Vector2f operator - (Vector2f a, Vector2f b) { return new Vector2f (a.X - b.X, a.Y - b.Y); }
		public static Vector2f operator * (Vector2f v, float f) { return new Vector2f (v.X * f, v.Y * f); }
	}

	public struct Vector2i
	{
		public int X;
		public int Y;

		public Vector2i (int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public struct Vector2u
	{
		public uint X;
		public uint Y;
	}
}
