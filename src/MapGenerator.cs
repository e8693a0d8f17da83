/*
 * Builds the tile grid from base/map.txt. The file is split into lines and the grid is sized to
 * the longest line by the number of lines. Every cell gets a positioned Tile, and then each
 * character of the file sets the state of its tile.
 */
using System.Collections.Generic;
using System;
using System.IO;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace spacechatclient
{
	public class MapGenerator{
		Tile[,] tiles;

		public Tile[,] GetTiles{get{return tiles;}}

		public MapGenerator ()
		{
			string[] mapStrings = GetMapStrings (@"base/map.txt");

			Vector2i mapSize = GetMapSize (mapStrings);

			// Indexed [column, row]: x is the character position and y is the line number.
			tiles = new Tile[mapSize.X, mapSize.Y];

			for (int x = 0; x < mapSize.X; x++) {
				for (int y = 0; y < mapSize.Y; y++) {
					tiles [x, y] = new Tile ();
					tiles [x, y].SetIndex (x, y);
				}
			}

			CreateMap (mapStrings);


		}

		public Vector2f GetRandomPassableTile()
		{
			List<Tile> passableTiles = new List<Tile> ();
			for (int i = 0; i < tiles.GetLength (0); i++) {
				for (int j = 0; j < tiles.GetLength(1); j++)
				{
					if (tiles [i, j].getState == TileState.passable)
					{
						passableTiles.Add (tiles [i, j]);
					}
				}
			}
			// With no passable tile, Next(0) returns 0 and the list indexer throws.
			int tileIndex = Globals.random.Next (passableTiles.Count);

			return passableTiles [tileIndex].GetPosition;
		}
		string[] GetMapStrings(string filepath){
			string result=string.Empty;
			using (FileStream SourceStream = System.IO.File.Open(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{
				using (System.IO.StreamReader reader = new System.IO.StreamReader (SourceStream)) {
					result = reader.ReadToEnd ();
				}
			}
			// Splits on both line endings and keeps empty entries, so a trailing newline adds an
			// empty last row.
			return result.Split (new string[] { "\r\n", "\n" }, StringSplitOptions.None);
		}
		Vector2i GetMapSize(string[] mapstrings){
			int height = mapstrings.Length;

			// Starts at 1 so a file of empty lines still gives one column.
			int width = 1;

			for (int i = 0; i < height; i++) {
				if (mapstrings [i].Length > width) {
					width = mapstrings [i].Length;
				}
			}
			return new Vector2i (width, height);
		}
		void CreateMap(string[] lines){
			for (int i = 0; i < lines.Length; i++) {
				ParseLine (lines [i], i);
			}
		}
		void ParseLine(string line,int row){
			int rowLength = line.Length;
			// type carries over between characters. A space leaves its tile untouched, and any
			// character other than w or x sets the last type chosen on this line, which starts as
			// passable. Example: "w.x" sets wall, wall, none.
			TileState type=TileState.passable;

			for (int i = 0; i < rowLength; i++) {
				switch (line[i]) {
				case ' ':
					continue;
				case 'w':
				case 'W':
					type = TileState.wall;
					break;
				case 'x':
				case 'X':
					type = TileState.none;
					break;


				}
				tiles [i, row].SetState (type);
			}
		}
		public void Draw()
		{
			for (int i = 0; i < tiles.GetLength (0); i++) {
				for (int j = 0; j < tiles.GetLength(1); j++)
				{
					tiles[i,j].Draw ();
				}
			}
		}

	}
}
