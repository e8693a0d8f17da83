/*
 * One square map cell. SetIndex places its centre on the grid, SetState records its kind and gives
 * walls a texture, and Draw skips cells in state none.
 */
using SFML.Graphics;
using SFML.System;

namespace spacechatclient
{
	public class Tile{

		//map variables
		Vector2i index;
		TileState tileState;

		//draw variables
		RectangleShape rectShape;

		public TileState getState{get{return tileState;}}
		public Vector2f GetPosition{get{return rectShape.Position;}}
		public Tile ()
		{
			rectShape = new RectangleShape (new Vector2f(Globals.TILESIZE, Globals.TILESIZE));
			rectShape.FillColor = new Color(255, 128, 0);
			// The origin is at the centre, so Position is the tile's centre; Helpers.GetTileAt
			// relies on this.
			rectShape.Origin = new Vector2f (Globals.TILESIZE / 2, Globals.TILESIZE / 2);
		}

		public void SetIndex(int x, int y){
			index = new Vector2i (x, y);

			// Example: with size 40 and offset 100, index (2, 1) gives (180, 140).
			rectShape.Position = new Vector2f (Globals.TILESIZE * x, Globals.TILESIZE * y) + Globals.TILEOFFSET;
		}
		public void SetState(TileState state){
			tileState = state;
			if (state == TileState.wall) {
				rectShape.Texture = new Texture (@"base/textures/wall.png");
			}
		}
		public void Draw(){
			if (tileState == TileState.none) {
				return;
			}
			Globals.app.Draw (rectShape);
		}
	}
}
