/*
 * Drives the running program with real X input from xdotool and checks what InputManager reports
 * within one frame. Each test gets a fresh client from Client.Start. Each step sends input, then
 * runs Client.Frame so the probe screen reads the values during that frame's update, with 16 ms
 * frames unless a length is given.
 */
using System.Diagnostics;
using SFML.System;
using SFML.Window;
using Xunit;

namespace spacechatclient.Tests
{
	/// <summary>
	/// Real input on the display, read by the program's own InputManager during a frame.
	/// </summary>
	public class InputTests
	{
		public InputTests ()
		{
			Client.Start ();
		}

		[Fact]
		public void KeysCountTheirEquivalentsAndAPressCountsOnceWhileHeld ()
		{
			Client.Xdotool ("keydown KP_1");
			// Keypad 1 counts as Num1; the first frame reports a press and a hold, the second only
			// the hold.
			Assert.Equal ((true, true), Client.Frame (() => (InputManager.PressKey (Keyboard.Key.Num1), InputManager.HoldKey (Keyboard.Key.Num1))));
			Assert.Equal ((false, true), Client.Frame (() => (InputManager.PressKey (Keyboard.Key.Num1), InputManager.HoldKey (Keyboard.Key.Num1))));
			Client.Xdotool ("keyup KP_1 keydown Control_R");
			// Right Control is read as LControl.
			Assert.Equal ((false, true), Client.Frame (() => (InputManager.HoldKey (Keyboard.Key.Num1), InputManager.HoldKey (Keyboard.Key.LControl))));
			Client.Xdotool ("keyup Control_R");
		}

		[Fact]
		public void MouseReportsPositionDeltaWheelAndShortClicks ()
		{
			Client.Xdotool ("mousemove 300 200");
			Assert.Equal (new Vector2i (300, 200), Client.Frame (() => new Vector2i (InputManager.MousePosX, InputManager.MousePosY)));
			Client.Xdotool ("mousemove 350 260");
			// (350, 260) minus (300, 200) gives a delta of (50, 60); the next frame, with no move,
			// reports zero.
			Assert.Equal ((new Vector2i (50, 60), true), Client.Frame (() => (InputManager.MouseDelta, InputManager.MouseHasMoved)));
			Assert.Equal ((new Vector2i (0, 0), false), Client.Frame (() => (InputManager.MouseDelta, InputManager.MouseHasMoved)));

			Client.Xdotool ("click 4");
			Assert.True (Client.Frame (() => InputManager.MouseWheelUp));
			Assert.False (Client.Frame (() => InputManager.MouseWheelUp));

			Client.Xdotool ("mousedown 1");
			Assert.True (Client.Frame (() => InputManager.MouseLeftClick));
			Client.Xdotool ("mouseup 1");
			Assert.True (Client.Frame (() => InputManager.MouseLeftTimedRelease));

			Client.Xdotool ("mousedown 1");
			// A 400 ms frame while held makes the press too long to count as a timed release,
			// though it is still just released.
			Client.Frame (400);
			Client.Xdotool ("mouseup 1");
			Assert.Equal ((true, false), Client.Frame (() => (InputManager.MouseLeftJustReleased, InputManager.MouseLeftTimedRelease)));
		}

		[Fact]
		public void TypedTextKeepsEveryCharacterOfAFrameAndRefusesAnInvalidFileNameCharacter ()
		{
			Client.Xdotool ("type --delay 0 ab/");
			Assert.Equal ("ab", Client.Frame (() => InputManager.TextInput));
		}

		[Fact]
		public void F10ClosesTheWindowAndEndsTheProgram ()
		{
			Globals.app.Close ();
			Process program = Process.Start ("dotnet", "spacechatclient.dll");
			Client.Xdotool ("search --sync --onlyvisible --name ^SpaceChat$");
			Client.Xdotool ("mousemove 640 360 key F10");
			Assert.True (program.WaitForExit (10000));
		}
	}
}
