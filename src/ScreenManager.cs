/*
 * Owns the screen list and drives each frame. The constructor initializes Globals and opens the
 * window at the resolution set in base/config.json, with close and F10 both closing it. It then
 * sets up InputManager and adds a ShipScreen. Update dispatches window events, refreshes input,
 * updates every screen, removes deactivated ones, draws the rest and presents, then clears
 * per-frame input.
 */
using System;
using System.Collections.Generic;
using SFML;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace spacechatclient
{
	public class ScreenManager
	{
		List<Screen> screens = new List<Screen>();

		public ScreenManager ()
		{
			screens = new List<Screen> ();
			// Runs before ResetStack because ShipScreen's texts use the loaded font and its layout
			// reads Globals.app.
			Globals.Initialize();

			jsonreader reader = new jsonreader ();
			reader.LoadFile (@"base/config.json");

			//base resolution
			int resx = reader.GetKeyInt("resolutionx");
			int resy = reader.GetKeyInt("resolutiony");
			VideoMode videoMode = new VideoMode ((uint)resx, (uint)resy, 32);

			Globals.app = new RenderWindow(videoMode, "SpaceChat", Styles.Default, new ContextSettings() { DepthBits = 32 });
			Globals.app.SetFramerateLimit(60);
			Globals.app.Closed += new EventHandler(OnClosed);
			Globals.app.KeyPressed += new EventHandler<KeyEventArgs>(OnKeyPressed);
			Globals.app.Position = new Vector2i(0,0);

			InputManager.Initialize(Globals.app);

			ResetStack ();

		}

		public void ResetStack(){
			ShipScreen newScreen = new ShipScreen ();
			AddScreen (newScreen);
			Globals.shipScreen = newScreen;

		}

		public void AddScreen(Screen screen)
		{
			screens.Add (screen);
		}
		public void Update(int elapsedTime)
		{				
			Globals.app.DispatchEvents();
			InputManager.Update(elapsedTime, this);

			Globals.app.Clear(new Color(128,64,0));

			for (int i = 0; i < screens.Count; i++) {
				if (screens [i] != null) {
					screens [i].Update (elapsedTime);
				}
			}

			// Walks backwards so RemoveAt does not shift screens not yet checked; a screen killed
			// during Update is gone before Draw.
			for (int i = screens.Count - 1; i>=0; i--) {
				if (screens [i] != null && screens [i].getState == ScreenState.Deactivated) {
					screens.RemoveAt (i);
				}
			}

			for (int i = 0; i < screens.Count; i++) {
				if (screens [i] != null) {
					screens [i].Draw (elapsedTime);
				}
			}

			Globals.app.Display();

			// Runs after the screens have read this frame's wheel and text input, so both start
			// empty on the next frame.
			InputManager.UpdateDone();
		}
		public void OnClosed(Object sender, EventArgs e){

			Globals.app.Close();
		}
		static void OnKeyPressed(Object sender, KeyEventArgs e)
		{
			Window window = (Window)sender;
			if (e.Code == Keyboard.Key.F10)
				window.Close();
		}

	}
}
