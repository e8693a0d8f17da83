/*
 * Static helpers that turn positions into tile indices, compute text origins for alignment and
 * clamp values.
 */
using SFML;
using SFML.Graphics;
using System;
using SFML.System;

namespace spacechatclient
{
	public static class Helpers{

		/// <summary>
		/// Inverse of Tile.SetIndex: half a tile is added because tile positions are centres. With
		/// size 40 and offset 100, (115, 100) gives tile (0, 0) and (121, 100) gives (1, 0) after
		/// rounding.
		/// </summary>
		public static Vector2i GetTileAt(Vector2f position){
			Vector2f visualPosition = position;
			visualPosition -= Globals.TILEOFFSET;
			visualPosition.X += Globals.TILESIZE / 2;
			visualPosition.Y += Globals.TILESIZE / 2;
			int indexX = (int)Math.Floor (visualPosition.X / Globals.TILESIZE);
			int indexY = (int)Math.Floor (visualPosition.Y / Globals.TILESIZE);
			return new Vector2i (indexX, indexY);
		}
		/// <summary>
		/// Returns an origin to assign to Text.Origin so that the chosen point of the text lands on
		/// its Position. Vertical centring adds the bounds' Top, the gap between the text's origin
		/// and its first drawn pixel, but bottom alignment uses Height alone. Example: width 200,
		/// height 30 and top 8 with centerCenter give (100, 23).
		/// </summary>
		public static Vector2f GetAlignment(TextAlign textAlign, Text text){

			float top = text.GetLocalBounds ().Top;
			float width = text.GetLocalBounds ().Width;
			float height = text.GetLocalBounds ().Height;

			Vector2f origin = new Vector2f (0,0);
			if (textAlign == TextAlign.leftTop) {
				origin = new Vector2f (0, 0);
			} else if (textAlign == TextAlign.leftCenter) {
				origin = new Vector2f (0, (height / 2) + top);
			} else if (textAlign == TextAlign.leftBottom) {
				origin = new Vector2f (0, height);
			} else if (textAlign == TextAlign.centerTop) {
				origin = new Vector2f (width / 2, 0);
			} else if (textAlign == TextAlign.centerCenter) {
				origin = new Vector2f (width / 2, (height / 2) + top);
			} else if (textAlign == TextAlign.centerBottom) {
				origin = new Vector2f (width / 2, height);
			} else if (textAlign == TextAlign.rightTop) {
				origin = new Vector2f (width, 0);
			} else if (textAlign == TextAlign.rightCenter) {
				origin = new Vector2f (width, (height / 2) + top);
			} else if (textAlign == TextAlign.rightBottom) {
				origin = new Vector2f (width, height);
			}

			// Truncated to whole pixels, so a width of 201 centres at 100, not 100.5.
			return new Vector2f((int)origin.X,(int)origin.Y);
		}
		/// <summary>
		/// Applies the minimum first and then the maximum, so if min exceeds max the result is max.
		/// </summary>
		public static float Clamp(float baseValue, float min, float max)
		{
			baseValue = Math.Max(baseValue, min);
			baseValue = Math.Min(baseValue, max);
			return baseValue;
		}
		public static int Clamp(int baseValue, int min, int max)
		{
			baseValue = Math.Max(baseValue, min);
			baseValue = Math.Min(baseValue, max);
			return baseValue;
		}
		/// <summary>
		/// The nine anchor points GetAlignment handles; the first word is the horizontal place and
		/// the second the vertical.
		/// </summary>
		public enum TextAlign
		{
			leftTop,
			leftCenter,
			leftBottom,
			centerTop,
			centerCenter,
			centerBottom,
			rightTop ,
			rightCenter,
			rightBottom

		};

	}
}
