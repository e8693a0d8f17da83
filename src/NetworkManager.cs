using System;
using Quobject.SocketIoClientDotNet.Client;

using SFML;
using SFML.Window;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SFML.Graphics;
using SFML.System;

namespace spacechatclient
{
	public class NetworkManager
	{
		Socket mapSocket;
		int timer;
		int lastTime=0;
		public NetworkManager ()
		{
			//create client
			jsonreader reader = new jsonreader ();
			reader.LoadFile (@"base/config.json");
			string url = reader.GetKeyString ("url");
			// The server address comes from the url key in base/config.json; a missing or badly
			// formed value fails here.
			Manager manager = new Manager (new Uri (url));

			jsonreader updateReader = new jsonreader ();

			mapSocket = manager.Socket ("/map");
			mapSocket.On ("update players",delegate (object data) {
				// Only one update is parsed per frame's worth of time; further updates before the
				// timer advances again are dropped.
				if(timer>lastTime){
					lastTime=timer;
					updateReader.ParseEntity (data.ToString ());
				}
			});
		}

		public void SendMessage(string message){
			mapSocket.Emit (message);
		}
		public void Update(int elapsedTime, ShipScreen shipscreen){
			timer += elapsedTime;
		}
	}
}
