using SFML.System;
using Xunit;

namespace spacechatclient.Tests
{
	/// <summary>
	/// The rules that players rest on: how an update message becomes players, and where a
	/// player may move (tile (x, y) has its centre at (100 + 40x, 100 + 40y)).
	/// </summary>
	public class PlayerRulesTests
	{
		public PlayerRulesTests ()
		{
			Client.Start ();
		}

		[Fact]
		public void UpdatesMatchNamesIgnoringCaseNegateYAndKeepPlayersOnAnEmptyList ()
		{
			jsonreader reader = new jsonreader ();
			reader.ParseEntity ("{\"players\":[{\"name\":\"Ann\",\"currentInput\":{\"x\":1,\"y\":2}},{\"name\":\"Ben\"}]}");
			Assert.Equal ("players: 2", Client.CountText);
			Assert.Equal (2, Client.Players.Count);
			Assert.Equal (new Vector2f (0, 0), Client.Field<Vector2f> (Client.Players [0], "velocity"));

			reader.ParseEntity ("{\"players\":[{\"name\":\"aNN\",\"currentInput\":{\"x\":1,\"y\":2}},{\"name\":\"Ben\"}]}");
			Assert.Equal (2, Client.Players.Count);
			Assert.Equal (new Vector2f (1, -2), Client.Field<Vector2f> (Client.Players [0], "velocity"));
			Assert.Equal (new Vector2f (0, 0), Client.Field<Vector2f> (Client.Players [1], "velocity"));

			reader.ParseEntity ("{\"players\":[]}");
			Assert.Equal ("players: 0", Client.CountText);
			Assert.Equal (2, Client.Players.Count);
		}

		[Fact]
		public void MovesIntoWallsNothingTilesOrOffTheMapAreRefusedPerAxis ()
		{
			Tile[,] tiles = Globals.shipScreen.GetMapGenerator.GetTiles;
			Player player = new Player ();

			// Beside the wall at (7, 4): the x move is refused, the y move slides along it.
			Client.SetPosition (player, 355, 260);
			player.UpdateVelocity (1, 1);
			player.Update (100);
			Assert.Equal (new Vector2f (355, 270), Client.Position (player));

			tiles [12, 5].SetState (TileState.none);
			Client.SetPosition (player, 580, 260);
			player.UpdateVelocity (0, 1);
			player.Update (300);
			Assert.Equal (new Vector2f (580, 260), Client.Position (player));

			tiles [0, 5].SetState (TileState.passable);
			Client.SetPosition (player, 100, 300);
			player.UpdateVelocity (-1, 0);
			player.Update (300);
			Assert.Equal (new Vector2f (100, 300), Client.Position (player));
		}
	}
}
