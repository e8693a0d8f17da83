/*
 * Starts a client and checks that the window size matches resolutionx and resolutiony of
 * base/config.json, and that each map.txt character became a tile state.
 */
using System.IO;
using Xunit;

namespace spacechatclient.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensTheConfiguredWindowWithTheMapOfMapTxt ()
		{
			Client.Start ();
			jsonreader config = new jsonreader ();
			config.LoadFile ("base/config.json");
			Assert.Equal ((uint)config.GetKeyInt ("resolutionx"), Globals.app.Size.X);
			Assert.Equal ((uint)config.GetKeyInt ("resolutiony"), Globals.app.Size.Y);

			string[] rows = File.ReadAllText ("base/map.txt").Split ('\n');
			Tile[,] tiles = Globals.shipScreen.GetMapGenerator.GetTiles;
			Assert.Equal (rows.Length, tiles.GetLength (1));
			for (int y = 0; y < rows.Length; y++) {
				for (int x = 0; x < rows [y].Length; x++) {
					// 'w' gives a wall, 'x' no tile, and any other character a passable tile.
					TileState expected = rows [y] [x] == 'w' ? TileState.wall : rows [y] [x] == 'x' ? TileState.none : TileState.passable;
					Assert.Equal (expected, tiles [x, y].getState);
				}
			}

			Client.Frame ();
			Assert.True (Globals.app.IsOpen);
			Assert.Equal ("Initializing...", Client.CountText);
		}
	}
}
