/*
 * Holds state shared across the program: the window, screen manager, ship screen, random source,
 * font and tile geometry. Initialize must run before the font or the random source is read.
 */
using System;
using SFML.Graphics;
using SFML.System;

namespace spacechatclient
{
	public static class Globals{

		public static ShipScreen shipScreen;
		public static System.Random random;
		public static ScreenManager screenManager;

		public static RenderWindow app;
		static Font font;

		public static void Initialize(){

			font = new Font ("base/fonts/sswb.ttf");

			random = new System.Random ();
		}

		public static Font GetFont{get{return font;}}
		public static int TILESIZE = 40;
		public static Vector2f TILEOFFSET=new Vector2f(100,100);

	}
}
