using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SFML.Graphics;
using spacechatclient;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace spacechatclient.Tests
{
	/// <summary>
	/// Starts the program as Game1 does and runs its frames; a probe screen reads the input
	/// during a frame, before UpdateDone clears it.
	/// </summary>
	public static class Client
	{
		class Probe : Screen
		{
			public Action Read;
			public override void Update (int elapsedTime) { Read?.Invoke (); }
		}

		static Probe probe;

		// The socket library blocks pool threads, so the clients that the tests start one after
		// another would otherwise wait seconds for threads.
		static Client ()
		{
			ThreadPool.SetMinThreads (64, 64);
		}

		/// <summary>
		/// One program at a time, as when run: the last start's window and server socket close.
		/// </summary>
		public static void Start ()
		{
			if (Globals.shipScreen != null) {
				Field<Quobject.SocketIoClientDotNet.Client.Socket> (Field<NetworkManager> (Globals.shipScreen, "networkManager"), "mapSocket").Io ().Close ();
				Globals.app.Close ();
			}
			Globals.screenManager = new ScreenManager ();
			probe = new Probe ();
			Globals.screenManager.AddScreen (probe);
			Xdotool ("mousemove 640 360");
		}

		public static T Frame<T> (Func<T> read, int elapsedTime = 16)
		{
			T value = default (T);
			probe.Read = () => value = read ();
			Globals.screenManager.Update (elapsedTime);
			return value;
		}

		public static void Frame (int elapsedTime = 16)
		{
			Frame (() => 0, elapsedTime);
		}

		public static void RunUntil (Func<bool> done)
		{
			for (int i = 0; i < 600 && !done (); i++) {
				Frame ();
			}
			Assert.True (done ());
		}

		public static T Field<T> (object owner, string name)
		{
			return (T)owner.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (owner);
		}

		public static void SetPosition (Player player, float x, float y)
		{
			player.GetType ().GetField ("position", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (player, new SFML.System.Vector2f (x, y));
		}

		public static SFML.System.Vector2f Position (Player player)
		{
			return Field<SFML.System.Vector2f> (player, "position");
		}

		public static List<Player> Players { get { return Field<List<Entity>> (Globals.shipScreen, "entities").Cast<Player> ().ToList (); } }
		public static string CountText { get { return Field<Text> (Globals.shipScreen, "playerCountText").DisplayedString; } }

		/// <summary>
		/// Real input on the display, as a user gives it; the short wait lets the events reach
		/// the window's queue.
		/// </summary>
		public static void Xdotool (string args)
		{
			Process.Start ("xdotool", args).WaitForExit ();
			Thread.Sleep (100);
		}

		public static string RepoPath (string path)
		{
			string dir = AppContext.BaseDirectory;
			while (!Directory.Exists (Path.Combine (dir, "stubs"))) {
				dir = Path.GetDirectoryName (dir.TrimEnd ('/'));
			}
			return Path.Combine (dir, path);
		}
	}

	/// <summary>
	/// The game server stand-in of stubs/server, on the port of base/config.json.
	/// </summary>
	public class Server : IDisposable
	{
		Process node = Process.Start ("node", Client.RepoPath ("stubs/server/server.js"));
		public readonly int Port;

		public Server ()
		{
			jsonreader reader = new jsonreader ();
			reader.LoadFile ("base/config.json");
			Port = new Uri (reader.GetKeyString ("url")).Port;
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Dispose ();
			for (int i = 0; i < 100; i++) {
				try {
					new TcpClient ("127.0.0.1", Port).Dispose ();
					return;
				} catch (SocketException) {
					Thread.Sleep (100);
				}
			}
		}

		public void AddPlayer (string query)
		{
			new System.Net.Http.HttpClient ().GetStringAsync (string.Format ("http://127.0.0.1:{0}/player?playerName={1}", Port, query)).Wait ();
		}

		public void Dispose ()
		{
			if (node.HasExited) {
				return;
			}
			node.Kill ();
			node.WaitForExit ();
		}
	}
}
