// Stand-in for SFML.Net's SFML.Window (not served by NuGet): the members that src/ calls, handed on to Debian's CSFML 2.5 window module.
using System;
using System.Runtime.InteropServices;
using SFML.System;

namespace SFML.Window
{
	public struct VideoMode
	{
		public uint Width;
		public uint Height;
		public uint BitsPerPixel;

		public VideoMode (uint width, uint height, uint bitsPerPixel)
		{
			Width = width;
			Height = height;
			BitsPerPixel = bitsPerPixel;
		}
	}

	[Flags]
	public enum Styles
	{
		Titlebar = 1,
		Resize = 2,
		Close = 4,
		Default = Titlebar | Resize | Close
	}

	public struct ContextSettings
	{
		public uint DepthBits;
		public uint StencilBits;
		public uint AntialiasingLevel;
		public uint MajorVersion;
		public uint MinorVersion;
		public uint AttributeFlags;
		public bool SRgbCapable;
	}

	public static class Keyboard
	{
		public enum Key
		{
			C = 2,
			Num0 = 26, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
			LControl = 37, LShift, LAlt,
			RControl = 41, RShift, RAlt,
			Equal = 55, Dash,
			Add = 67, Subtract,
			Numpad0 = 75, Numpad1, Numpad2, Numpad3, Numpad4, Numpad5, Numpad6, Numpad7, Numpad8, Numpad9,
			F10 = 94
		}

		public static bool IsKeyPressed (Key key) { return sfKeyboard_isKeyPressed (key); }

		[DllImport ("csfml-window")] static extern bool sfKeyboard_isKeyPressed (Key key);
	}

	public static class Mouse
	{
		public enum Button { Left, Right, Middle, XButton1, XButton2 }

		public static bool IsButtonPressed (Button button) { return sfMouse_isButtonPressed (button); }
		public static Vector2i GetPosition (Window relativeTo) { return relativeTo.MousePosition; }

		[DllImport ("csfml-window")] static extern bool sfMouse_isButtonPressed (Button button);
	}

	public static class Joystick
	{
		public enum Axis { X, Y }

		public static void Update () { sfJoystick_update (); }
		public static bool IsConnected (uint joystick) { return sfJoystick_isConnected (joystick); }
		public static bool IsButtonPressed (uint joystick, uint button) { return sfJoystick_isButtonPressed (joystick, button); }

		[DllImport ("csfml-window")] static extern void sfJoystick_update ();
		[DllImport ("csfml-window")] static extern bool sfJoystick_isConnected (uint joystick);
		[DllImport ("csfml-window")] static extern bool sfJoystick_isButtonPressed (uint joystick, uint button);
	}

	public class KeyEventArgs : EventArgs
	{
		/// <summary>
		/// Only the key code is carried; SFML.Net's KeyEventArgs also reports Alt, Control, Shift
		/// and System.
		/// </summary>
		public Keyboard.Key Code { get; init; }
	}

	public class TextEventArgs : EventArgs
	{
		public string Unicode { get; init; }
	}

	public class MouseWheelEventArgs : EventArgs
	{
		public int Delta { get; init; }
	}

	public class JoystickMoveEventArgs : EventArgs
	{
		public uint JoystickId { get; init; }
		public Joystick.Axis Axis { get; init; }
		public float Position { get; init; }
	}

	/// <summary>
	/// CSFML's sfEvent union, read only at the offsets of the events that src/ hooks.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 24)]
	internal struct Event
	{
		[FieldOffset (0)] public int Type;
		[FieldOffset (4)] public int Code;
		[FieldOffset (8)] public int Axis;
		[FieldOffset (12)] public float Position;
	}

	/// <summary>
	/// Holds the events and raises them from DispatchEvents; the native window belongs to the
	/// subclass, as RenderWindow is the only window src/ makes.
	/// </summary>
	public abstract class Window
	{
		const int CLOSED = 0, TEXTENTERED = 4, KEYPRESSED = 5, MOUSEWHEELMOVED = 7, JOYSTICKMOVED = 16;

		public event EventHandler Closed;
		public event EventHandler<KeyEventArgs> KeyPressed;
		public event EventHandler<TextEventArgs> TextEntered;
		public event EventHandler<MouseWheelEventArgs> MouseWheelMoved;
		public event EventHandler<JoystickMoveEventArgs> JoystickMoved;

		public abstract bool IsOpen { get; }
		public abstract void Close ();
		internal abstract Vector2i MousePosition { get; }
		internal abstract bool PollEvent (out Event e);

		public void DispatchEvents ()
		{
			// Event types other than the five above are taken off the queue and dropped, where
			// SFML.Net raises its own event for each.
			while (PollEvent (out Event e)) {
				if (e.Type == CLOSED) {
					Closed?.Invoke (this, EventArgs.Empty);
				} else if (e.Type == KEYPRESSED) {
					KeyPressed?.Invoke (this, new KeyEventArgs { Code = (Keyboard.Key)e.Code });
				} else if (e.Type == TEXTENTERED) {
					TextEntered?.Invoke (this, new TextEventArgs { Unicode = char.ConvertFromUtf32 (e.Code) });
				} else if (e.Type == MOUSEWHEELMOVED) {
					MouseWheelMoved?.Invoke (this, new MouseWheelEventArgs { Delta = e.Code });
				} else if (e.Type == JOYSTICKMOVED) {
					JoystickMoved?.Invoke (this, new JoystickMoveEventArgs { JoystickId = (uint)e.Code, Axis = (Joystick.Axis)e.Axis, Position = e.Position });
				}
			}
		}
	}
}
