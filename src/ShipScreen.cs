/*
 * The main screen. It shows a title and a player count, draws the map and the entities, and owns
 * the network connection. Incoming player records are matched to Player entities by name. Pressing
 * C sends a message to the server and clears the entities.
 */
using System;
using SFML;
using SFML.Graphics;
using System.Collections.Generic;
using SFML.Window;
using SFML.System;

namespace spacechatclient {
	public class ShipScreen: Screen {

		const string INITIALIZE_TEXT = "Initializing...";
		Text titleText;
		List<Entity> entities;
		NetworkManager networkManager;
		Text playerCountText;
		MapGenerator mapGenerator;
		public MapGenerator GetMapGenerator{get{return mapGenerator;}}

		public ShipScreen()
		{
			entities = new List<Entity>();

			titleText = new Text ("http://spacechat.example/player?playerName=YOURNAME", Globals.GetFont, 35);

			// Horizontal centre of the window; the centerTop origin set next makes the text
			// centred on this point.
			titleText.Position = new Vector2f(Globals.app.Size.X/2, 10);
			titleText.Origin = Helpers.GetAlignment(Helpers.TextAlign.centerTop, titleText);
			titleText.Color=new Color(255,255,255);

			playerCountText = new Text (INITIALIZE_TEXT, Globals.GetFont, 25);
			playerCountText.Color = new Color (255, 255, 255, 128);
			// Places the right edge 20 pixels from the window's right side, computed once from the
			// width of the initial text.
			playerCountText.Position = new Vector2f(Globals.app.Size.X - playerCountText.GetGlobalBounds().Width - 20, Globals.app.Size.Y-50);

			networkManager = new NetworkManager ();

			mapGenerator = new MapGenerator ();
		}

		void ResetGame(){
			playerCountText.DisplayedString=INITIALIZE_TEXT;
			entities.Clear ();
		}
		public void UpdatePlayers(PlayerInfo[] playerInfos){

			for (int i = 0; i < playerInfos.Length; i++) {
				string playerName = playerInfos [i].name;
				// Names match regardless of case. An unknown name adds a new Player without
				// applying its velocity, and a known one gets the new velocity.
				int entityIndex = CheckPlayerExistence (playerName);

				if (entityIndex < 0) {
					//we don't have a player with this name
					Player newPlayer = new Player ();

					newPlayer.SetName (playerName);

					entities.Add (newPlayer);
				} else {
					Player tempPlayer = (Player)entities [entityIndex];

					tempPlayer.UpdateVelocity (playerInfos [i].velocityX, playerInfos [i].velocityY);
				}
			}
		}
		int CheckPlayerExistence(string playername){

			for (int i = 0; i < entities.Count; i++) {
				// Exact type comparison, so subclasses of Player are not matched.
				if (entities [i].GetType () == typeof(Player)) {
					if (String.Compare (((Player)entities [i]).GetName, playername, true) == 0) {
						return i;
					}
				}
			}

			return -1;
		}
		public void UpdatePlayerCount(int value){

			playerCountText.DisplayedString = string.Format ("players: {0}", value);
		}

		public override void Update (int elapsedTime)
		{
			for (int i = 0; i < entities.Count; i++) {
				entities[i].Update (elapsedTime);
			}

			networkManager.Update (elapsedTime, this);

			// PressKey is true only on the update where the key goes down, so holding C sends
			// once.
			if (InputManager.PressKey (Keyboard.Key.C)) {
				networkManager.SendMessage ("remove all players");
				ResetGame ();
			}
		}

		/// <summary>
		/// Draws the map first, then the entities, then the texts, so the texts appear on top.
		/// </summary>
		public override void Draw (int elapsedTime)
		{
			mapGenerator.Draw ();
			for (int i = 0; i < entities.Count; i++) {
				entities[i].Draw (elapsedTime);
			}

			Globals.app.Draw (playerCountText);
			Globals.app.Draw (titleText);
		}
	}
}
