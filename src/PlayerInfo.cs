/*
 * Carries one player's name and velocity; ShipScreen.UpdatePlayers matches it to Player entities
 * by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SFML.System;

namespace spacechatclient
{
	public class PlayerInfo
	{
		public string name {set;get;}
		public float velocityX { set; get; }
		public float velocityY { set; get; }

		public PlayerInfo ()
		{
		}
	}
}
