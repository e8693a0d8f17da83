using System;
using System.Linq;
using System.Threading;
using SFML.System;
using Xunit;

namespace spacechatclient.Tests
{
	/// <summary>
	/// The program against the game server stand-in: players arrive, move by their input and
	/// are cleared by C.
	/// </summary>
	public class NetworkTests : IDisposable
	{
		Server server = new Server ();

		public NetworkTests ()
		{
			Client.Start ();
			Client.RunUntil (() => Client.CountText == "players: 0");
		}

		public void Dispose ()
		{
			server.Dispose ();
		}

		[Fact]
		public void PlayersFromTheServerSpawnOnFloorAndMoveByTheirInput ()
		{
			server.AddPlayer ("alice");
			server.AddPlayer ("Bob");
			Client.RunUntil (() => Client.CountText == "players: 2" && Client.Players.Count == 2);
			Assert.Equal (new[] { "ALICE", "BOB" }, Client.Players.Select (p => p.GetName));
			Tile[,] tiles = Globals.shipScreen.GetMapGenerator.GetTiles;
			foreach (Player player in Client.Players) {
				Vector2i tile = Helpers.GetTileAt (Client.Position (player));
				Assert.Equal (TileState.passable, tiles [tile.X, tile.Y].getState);
				Client.SetPosition (player, 580, 260);
			}

			// The extra query parameters give alice an input of x 1, y 1; she moves right and, as
			// y is negated, up, while Bob stays put.
			server.AddPlayer ("alice&x=1&y=1");
			Client.RunUntil (() => Client.Position (Client.Players [0]).X > 590);
			Assert.True (Client.Position (Client.Players [0]).Y < 250);
			Assert.Equal (new Vector2f (580, 260), Client.Position (Client.Players [1]));
		}

		[Fact]
		public void PressingCTellsTheServerToRemoveAllPlayersAndClearsThem ()
		{
			server.AddPlayer ("alice");
			Client.RunUntil (() => Client.Players.Count == 1);

			// Another message is sent as it is, and removes no one.
			Client.Field<NetworkManager> (Globals.shipScreen, "networkManager").SendMessage ("chat");
			Thread.Sleep (300);
			server.AddPlayer ("bob");
			Client.RunUntil (() => Client.CountText == "players: 2");

			Client.Xdotool ("keydown c");
			// In the frame C goes down, the players are cleared at once and the count text goes
			// back to its start value; only a later server update brings it to players: 0.
			Client.Frame ();
			Assert.Empty (Client.Players);
			Assert.Equal ("Initializing...", Client.CountText);
			Client.Frame ();
			Client.Xdotool ("keyup c");

			Client.RunUntil (() => Client.CountText == "players: 0");
			Client.Frame ();
			Assert.Empty (Client.Players);
		}
	}
}
