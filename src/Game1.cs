/*
 * Main runs Go and disposes the game afterwards, and disposing kills the current process. Go
 * creates the ScreenManager first, because its constructor opens Globals.app, which the loop
 * condition reads. The loop then passes each pass's milliseconds since the previous pass to the
 * manager.
 */
using System;
using System.Diagnostics;
using SFML;
using SFML.Graphics;
			using SFML.System;
			using SFML.Window;
namespace spacechatclient {
	class Game1 : IDisposable
	{
		static void Main(string[] args)
		{
			using (Game1 game = new Game1())
			{
				game.Go(args);
			}
		}
		public void Go(string[] args){
			Globals.screenManager = new ScreenManager ();
			long prevTime = 0;
			Stopwatch sw = new Stopwatch ();
			sw.Start ();

			while (Globals.app.IsOpen) {
				int elapsedTime = (int)(sw.ElapsedMilliseconds - prevTime);
				prevTime = sw.ElapsedMilliseconds;
				Globals.screenManager.Update (elapsedTime);	
			}
		}

		public void Dispose()
		{
			Process currentProcess=Process.GetCurrentProcess();

			currentProcess.Kill ();
		}
	}
}
