using System;
using System.Collections.Generic;
using System.IO;
using SFML;
using SFML.Graphics;
			using SFML.System;
			using SFML.Window;

namespace spacechatclient
{
	/// <summary>
	/// InputManger manages all player input events including keyboard, mouse, and joystick 
	/// control schemes for 1 - MAXCONTROLLERS players.
	/// 
	/// InputManager updates the current state of all these controls during the main game loop.
	/// It also determines whether or not a certain button has been pushed or is being held given
	/// game logic conditions.
	/// 
	/// Public properties allow the user to check for various player inputs.
	/// </summary>
	public static class InputManager
	{
		/// <summary>
		/// Time in seconds for which the mouse can depress withtout launching a "Click" event
		/// Designed to filter the difference between clicking and dragging.
		/// </summary>
		const float MOUSECLICKTOLERANCE = 0.3f;
		/// <summary>
		/// The number of keyboard keys tracked.
		/// </summary>
		const int MAXKEYBOARDKEYS=320;
		/// <summary>
		/// The maxima mice.
		/// </summary>
		const int MAXMICE = 1;
		/// <summary>
		/// The max numbers of buttons on any joystick.
		/// </summary>
		const int MAXJOYSTICKBUTTONS = 16;
		/// <summary>
		/// The amount of joystick tilt necessary to register a player move.
		/// 
		/// Range goes from 0-99
		/// </summary>
		const int JOYSTICKDEADZONE = 15;
		/// <summary>
		/// The number of joysticks allowed for any game.
		/// </summary>
		static int MAXJOYSTICKS = Enum.GetValues (typeof(ControlType)).Length-1;
		/// <summary>
		/// One controller per ControlType value; the mouse takes slot 0, so there is one fewer
		/// joystick than controllers.
		/// </summary>
		public static int MAXCONTROLLERS = Enum.GetValues (typeof(ControlType)).Length;
		/// <summary>
		/// Indicates which joystick buttons were pushed on the previous update.
		/// </summary>
		static bool[][] lastJoyButtonState;

		/// <summary>
		/// Indicates which joystick buttons are pushed on this update.
		/// </summary>
		static bool[][] joyButtonState;

		/// <summary>
		/// Indicates how far a joystick had moved in the x plane on the previous update.
		/// </summary>
		static float[] lastJoyAxisStateX;

		/// <summary>
		/// Indicates how far a joystick had moved in the y plane on the previous update.
		/// </summary>
		static float[] lastJoyAxisStateY;

		/// <summary>
		/// Indicates how far a joystick has moved in the x plane.
		/// </summary>
		static float[] joyAxisStateX;

		/// <summary>
		/// Indicates how far a joystick has moved in the y plane.
		/// </summary>
		static float[] joyAxisStateY;

		/// <summary>
		/// Keeps track of changes to user keyboard input if a user is typing into 1 of 
		/// the games available text boxes.
		/// </summary>
		static string textInput;
		/// <summary>
		/// Indicates which keyboard buttons were pushed on the previous update.
		/// </summary>
		static bool[] lastKeyboardState;

		/// <summary>
		/// Indicates which keyboard buttons are pushed on this update.
		/// </summary>
		static bool[] keyboardState;

		/// <summary>
		/// Indicates how long the left mouse button has been pressed. 
		/// Primarily used to see the difference between a "click" (short press)
		/// and a drag (long press)
		/// </summary>
		static float mouseLeftClickTimer;

		/// <summary>
		/// The mouse wheel movement with regards to previous update.
		/// </summary>
		static int mouseWheelDelta=0;

		/// <summary>
		/// Indicates which mouse buttons were pushed on the previous update.
		/// </summary>
		static bool[] lastMouseButtonState;

		/// <summary>
		/// Indicates which mouse buttons are pushed on this update. Valid indices
		/// are mapped from LEFT ==0 to BUTTON8.
		/// </summary>
		static bool[] mouseButtonState;

		/// <summary>
		/// Indicates the mouse position on the previous update.
		/// </summary>
		static int[] lastMousePosX;

		/// <summary>
		/// The last mouse position y.
		/// </summary>
		static int[] lastMousePosY;

		/// <summary>
		/// Indicates the current mouse position.
		/// </summary>
		static int[] mousePosX;

		/// <summary>
		/// The mouse position y.
		/// </summary>
		static int[] mousePosY;

		/// <summary>
		/// The distance the mouse has moved in the x plane with regards to the last update
		/// </summary>
		static Vector2i[] mouseDelta;
		/// <summary>
		/// Groups of keys treated as the same key, for example either Control key or a number row
		/// key and its numpad twin.
		/// </summary>
		static SFML.Window.Keyboard.Key[][] equivalents;
		public static int MaxJoyButtons{get { return MAXJOYSTICKBUTTONS;}}
		public static string TextInput{get { return textInput; }}
		/// <summary>
		/// Mouse getters read slot 0, the mouse's slot in the per-controller arrays.
		/// </summary>
		public static int MousePosX{get { return mousePosX [0]; }}
		public static int MousePosY{get { return mousePosY [0]; }}
		public static Vector2i MouseDelta{get { return mouseDelta [0]; }}

		public static bool MouseHasMoved
		{
			get
			{
				return lastMousePosX [0] != mousePosX [0] || lastMousePosY [0] != mousePosY [0];
			}
		}

		public static bool MouseLeftHeld { get { return mouseButtonState [(int)mouseButtons.LEFT]; } }
		/// <summary>
		/// True only on the update where the left button changes from up to down.
		/// </summary>
		public static bool MouseLeftClick { get { return MouseButtonPressed ((int)mouseButtons.LEFT); } }

		public static bool MouseLeftJustReleased
		{
			get
			{
				// True only on the update where the button changes from down to up.
				return !mouseButtonState [(int)mouseButtons.LEFT] && lastMouseButtonState [(int)mouseButtons.LEFT];
			}
		}

		public static bool MouseRightHeld
		{
			get
			{
				return mouseButtonState [(int)mouseButtons.RIGHT];
			}
		}
		public static bool MouseRightJustReleased
		{
			get
			{
				return !mouseButtonState [(int)mouseButtons.RIGHT] && lastMouseButtonState [(int)mouseButtons.RIGHT];
			}
		}
		public static bool MouseRightClick { get {return MouseButtonPressed ((int)mouseButtons.RIGHT); } }
		public static bool MouseMiddleHeld
		{
			get
			{
				return mouseButtonState [(int)mouseButtons.MIDDLE];
			}
		}
		public static bool MouseMiddleClick { get { return MouseButtonPressed ((int)mouseButtons.MIDDLE); } }

		public static bool MouseMiddleJustReleased
		{
			get
			{
				return !mouseButtonState [(int)mouseButtons.MIDDLE] && lastMouseButtonState [(int)mouseButtons.MIDDLE];
			}
		}

		/// <summary>
		/// The wheel delta holds only the last wheel event of the frame and is reset to zero in
		/// UpdateDone.
		/// </summary>
		public static bool MouseWheelUp
		{
			get
			{
				return mouseWheelDelta > 0;
			}
		}

		public static bool MouseWheelDown
		{
			get
			{
				return mouseWheelDelta < 0;
			}
		}

		/// <summary>
		/// Initializes the input manager.  
		/// </summary>
		/// <param name="app">App.</param>
		public static void Initialize(RenderWindow app){
			// Mouse position arrays have one slot per ControlType so joysticks can each carry a
			// cursor.
			lastMousePosX = new int[Enum.GetValues(typeof(ControlType)).Length];
			lastMousePosY = new int[Enum.GetValues(typeof(ControlType)).Length];
			mousePosX = new int[Enum.GetValues(typeof(ControlType)).Length];
			mousePosY = new int[Enum.GetValues(typeof(ControlType)).Length];
			mouseDelta = new Vector2i[Enum.GetValues(typeof(ControlType)).Length];
			keyboardState = new bool[MAXKEYBOARDKEYS];
			lastKeyboardState = new bool[MAXKEYBOARDKEYS];
			mouseButtonState = new bool[Enum.GetValues (typeof(mouseButtons)).Length];
			lastMouseButtonState = new bool[Enum.GetValues (typeof(mouseButtons)).Length];
			joyAxisStateX = new float[MAXJOYSTICKS];
			joyAxisStateY = new float[MAXJOYSTICKS];
			lastJoyAxisStateX = new float[MAXJOYSTICKS];
			lastJoyAxisStateY = new float[MAXJOYSTICKS];
			lastJoyButtonState = new bool[MAXJOYSTICKS][];
			joyButtonState = new bool[MAXJOYSTICKS][];
			// Each joystick gets its own fixed array of MAXJOYSTICKBUTTONS buttons.
			for (int i = 0; i < MAXJOYSTICKS; i++) {
				lastJoyButtonState [i] = new bool[MAXJOYSTICKBUTTONS];
				joyButtonState [i] = new bool[MAXJOYSTICKBUTTONS];
			}

			List<Keyboard.Key[]> tempArray = new List<Keyboard.Key[]> ();
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Add, Keyboard.Key.Equal});
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.LControl, Keyboard.Key.RControl });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.LAlt, Keyboard.Key.RAlt });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Subtract, Keyboard.Key.Dash });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.LShift, Keyboard.Key.RShift });
			tempArray.Add (new Keyboard.Key[]{ Keyboard.Key.Num0, Keyboard.Key.Numpad0 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num1, Keyboard.Key.Numpad1 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num2, Keyboard.Key.Numpad2 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num3, Keyboard.Key.Numpad3 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num4, Keyboard.Key.Numpad4 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num5, Keyboard.Key.Numpad5 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num6, Keyboard.Key.Numpad6 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num7, Keyboard.Key.Numpad7 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num8, Keyboard.Key.Numpad8 });
			tempArray.Add (new Keyboard.Key[] { Keyboard.Key.Num9, Keyboard.Key.Numpad9 });

			// Copied into a jagged array once here, then searched by GetEquivalentKeys for each key
			// query.
			equivalents = new Keyboard.Key[tempArray.Count][];
			for (int i = 0; i < equivalents.Length; i++) {
				equivalents [i] = tempArray [i];
			}

			// These handlers fire during DispatchEvents, which ScreenManager calls before
			// InputManager.Update each frame.
			app.MouseWheelMoved += new EventHandler<MouseWheelEventArgs> (UpdateMouseWheelMoved);
			app.TextEntered += new EventHandler<TextEventArgs>(UpdateTextEvent);
			app.JoystickMoved += new EventHandler<JoystickMoveEventArgs>(UpdateJoyMoved);
		}

		/// <summary>
		/// The mouse answers only for button0 and button1, both as a left click; joysticks map button0
		/// to button 0 and button1 to button 1. Other actions return false.
		/// </summary>
		public static bool GetActionButton(ControlType controltype, ButtonAction buttonaction)
		{
			if (controltype == ControlType.mouse) {
				if (buttonaction == ButtonAction.button0 || buttonaction == ButtonAction.button1) {
					return MouseLeftClick;
				}
			} else {
				if (buttonaction == ButtonAction.button0) {
					return (JoyButtonPressed (GetJoyIndex (controltype), 0));
				} else if (buttonaction == ButtonAction.button1) {
					return (JoyButtonPressed (GetJoyIndex (controltype), 1));
				}
			}
		


			return false;
		}

		static void UpdateJoyMoved(object sender, JoystickMoveEventArgs e)
		{
			if (e.Axis == Joystick.Axis.X) {
				// Axis values within 15 of centre count as 0, so small drift does not register as
				// movement.
				if (Math.Abs (e.Position) <= JOYSTICKDEADZONE) {
					joyAxisStateX [e.JoystickId] = 0;
				} else {
					joyAxisStateX [e.JoystickId] = e.Position;
				}
			}
			if (e.Axis == Joystick.Axis.Y) {
				if (Math.Abs (e.Position) <= JOYSTICKDEADZONE) {
					joyAxisStateY [e.JoystickId] = 0;
				} else {
					joyAxisStateY [e.JoystickId] = e.Position;
				}
			}
		}

		static bool JoyButtonPressed(int joyIndex,int iKey)
		{
			//check if button was not pressed before
			if (!lastJoyButtonState[joyIndex][iKey] && joyButtonState[joyIndex][iKey])
			{
				return true;
			}
			return false;
		}
		public static bool GetJoyButtonHeld(ControlType controltype, int iKey){
			return joyButtonState [GetJoyIndex (controltype)] [iKey];
		}
		public static Vector2f GetJoyPosition(ControlType controltype){
			return new Vector2f (joyAxisStateX [GetJoyIndex (controltype)], joyAxisStateY [GetJoyIndex (controltype)]);
		}
		public static Vector2f GetJoyPositionByIndex(int index){
			return new Vector2f (joyAxisStateX [index], joyAxisStateY[index]);
		}
		public static Vector2i GetJoyMousePos(ControlType controltype){
			return new Vector2i { X = mousePosX [(int)controltype], Y = mousePosY [(int)controltype] };
		}
		public static bool GetJoyConnectedByIndex(int index){
			return Joystick.IsConnected ((uint)index);
		}
		/// <summary>
		/// Maps joystickN to slot N-1.
		/// </summary>
		static int GetJoyIndex(ControlType controltype){
			//control type mouse is 0, joystick1 is 1 so we lose an index when referring to joystick indices
			return (int)controltype - 1;
		}
		static void UpdateTextEvent(object sender, TextEventArgs e)
		{
			// One character failing the check discards the whole event and keeps the previous
			// text.
			for (int i = 0; i < e.Unicode.Length; i++) {
				char x = e.Unicode [i];
				if (!charIsValid (x)) {
					return;
				}
			}
			textInput += e.Unicode;
		}

		/// <summary>
		/// Rejects any character not allowed in a file name or path, so typed text can be used as
		/// one.
		/// </summary>
		static bool charIsValid(char x)
		{
			for (int i = 0; i < Path.GetInvalidFileNameChars ().Length; i++) {
				if (x == Path.GetInvalidFileNameChars () [i]) {
					return false;
				}
			}
			for (int i = 0; i < Path.GetInvalidPathChars ().Length; i++) {
				if (x == Path.GetInvalidPathChars () [i]) {
					return false;
				}
			}
			return true;
		}

		static void UpdateMouseWheelMoved(object sender, MouseWheelEventArgs e)
		{
			mouseWheelDelta = e.Delta;
		}

		/// <summary>
		/// Call this prior to the main game update phase to update the current
		/// state of all input devices connected to the system.
		/// </summary>
		/// <param name="elapsedTime">Elapsed time.</param>
		public static void Update(int elapsedTime, ScreenManager mgr){
			// Joystick state must be refreshed before button states are read below.
			Joystick.Update();

			// Previous-frame values are saved before new ones are read; reversing the order would
			// make every pressed and released check false.
			for (int i = 0; i < lastMousePosX.Length; i++) {
				mouseDelta [i].X = mousePosX [i] - lastMousePosX [i];
				mouseDelta [i].Y = mousePosY [i] - lastMousePosY [i];
				lastMousePosX [i] = mousePosX [i];
				lastMousePosY [i] = mousePosY [i];
			}
			// The mouse's slot is read from the window once the previous position is saved.
			Vector2i mousePos = Mouse.GetPosition (Globals.app);
			mouseDelta [0] = new Vector2i (mousePos.X - lastMousePosX [0], mousePos.Y - lastMousePosY [0]);
			mousePosX [0] = mousePos.X;
			mousePosY [0] = mousePos.Y;

			for (int i = 0; i < Enum.GetValues(typeof(mouseButtons)).Length; i++) {
				lastMouseButtonState [i] = mouseButtonState [i];
			}
			for (int i = 0; i < MAXKEYBOARDKEYS; i++) {
				lastKeyboardState [i] = keyboardState [i];
			}
			for (int i = 0; i <  MAXJOYSTICKS; i++) {
				for (int j = 0; j < MAXJOYSTICKBUTTONS; j++) {
					lastJoyButtonState [i] [j] = joyButtonState [i] [j];
				}
				lastJoyAxisStateX [i] = joyAxisStateX [i];
				lastJoyAxisStateY [i] = joyAxisStateY [i];
			}

			// Each key code below 320 is asked for directly, so keys with higher codes are never
			// tracked.
			for (int i = 0; i < MAXKEYBOARDKEYS; i++)
			{
				if (Keyboard.IsKeyPressed((Keyboard.Key)i)){
					keyboardState [i] = true;
				}else{
					keyboardState [i] = false;
				}
			}
			for (int i = 0; i < Enum.GetValues(typeof(mouseButtons)).Length; i++)
			{
				if (SFML.Window.Mouse.IsButtonPressed (( SFML.Window.Mouse.Button)i)){
					mouseButtonState [i] = true;
				}else{
					mouseButtonState [i] = false;
				}
			}

			// Counts in seconds how long the left button stays down; UpdateDone resets it once
			// released.
			if (MouseLeftHeld) {
				mouseLeftClickTimer += elapsedTime / 1000f;
			}

			for (int i = 0; i < MAXJOYSTICKS; i++) {
				for (int j = 0; j < MAXJOYSTICKBUTTONS; j++) {
					if (Joystick.IsButtonPressed ((uint)i, (uint)j)) {
						joyButtonState [i] [j] = true;
					} else {
						joyButtonState [i] [j] = false;
					}
				}
			}
		}
		public static void UpdateDone(){
			mouseWheelDelta = 0;
			textInput = string.Empty;
			// The timer is kept on the release frame so MouseLeftTimedRelease can still read the
			// hold time.
			if (!MouseLeftHeld) {
				mouseLeftClickTimer = 0;
			}
		}

		static bool KeyPressed(int iKey)
		{
			//check if key was not pressed before
			if (!lastKeyboardState[iKey] && keyboardState[iKey])
			{
				return true;
			}
			return false;
		}

		static bool MouseButtonPressed(int iButton)
		{
			//check if key was not pressed before
			if (!lastMouseButtonState[iButton] && mouseButtonState[iButton])
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// A click is a release after under 0.3 seconds of hold with no mouse move in that frame.
		/// </summary>
		public static bool MouseLeftTimedRelease{
			get{
				return MouseLeftJustReleased && mouseLeftClickTimer < MOUSECLICKTOLERANCE && !MouseHasMoved;
			}
		}

		/// <summary>
		/// Indicates whether or not the given keyboard button is pressed (so long as the button is not being held)
		/// </summary>
		/// <returns><c>true</c>, if key was pressed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key to check</param>
		public static bool PressKey(Keyboard.Key key)
		{
			Keyboard.Key[] keys=GetEquivalentKeys (key);
			for (int i = 0; i < keys.Length; i++) {
				if (KeyPressed ((int)keys [i])) {
					return true;
				}
			}
			//if neither of the equivalents were pressed...
			return false;
		}

		/// <summary>
		/// Indicates whether or not the given keyboard button is being held.
		/// </summary>
		/// <returns><c>true</c>, if key was held, <c>false</c> otherwise.</returns>
		/// <param name="key">Key to check</param>
		public static bool HoldKey(Keyboard.Key key)
		{
			Keyboard.Key[] keys=GetEquivalentKeys (key);
			for (int i = 0; i < keys.Length; i++) {
				if (keyboardState [(int)keys [i]]) {
					return true;
				}
			}
			//if neither of the equivalents were pressed...
			return false;
		}

		/// <summary>
		/// Returns the key's equivalence group, or an array holding only the key if it has none.
		/// </summary>
		static Keyboard.Key[] GetEquivalentKeys(Keyboard.Key key){
			for (int i = 0; i < equivalents.Length; i++) {
				for (int j = 0; j < equivalents [i].Length; j++) {
					if (equivalents [i][j] == key) {
						return equivalents [i];
					}
				}
			}
			return new Keyboard.Key[1] { key };
		}

		/// <summary>
		/// Mouse buttons that line up with the position of the buttons in the bool[]() used to store button states
		/// </summary>
		enum mouseButtons{
			LEFT,
			RIGHT,
			MIDDLE,
			BUTTON4,
			BUTTON5,
			BUTTON6,
			BUTTON7,
			BUTTON8
		}
	}
}
