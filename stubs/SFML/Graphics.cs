// Stand-in for SFML.Net's SFML.Graphics (not served by NuGet): the members that src/ calls, handed on to Debian's CSFML 2.5 graphics module.
using System;
using System.Runtime.InteropServices;
using System.Text;
using SFML.System;
using SFML.Window;

namespace SFML.Graphics
{
	public struct Color
	{
		public byte R;
		public byte G;
		public byte B;
		public byte A;

		public Color (byte red, byte green, byte blue) : this (red, green, blue, 255) {}

		public Color (byte red, byte green, byte blue, byte alpha)
		{
			R = red;
			G = green;
			B = blue;
			A = alpha;
		}

		public static readonly Color White = new Color (255, 255, 255);
	}

	public struct FloatRect
	{
		public float Left;
		public float Top;
		public float Width;
		public float Height;
	}

	public class Font
	{
		/// <summary>
		/// The native font is never destroyed in this stub, and neither is any other handle in this
		/// file; SFML.Net's Font frees its handle when disposed or finalized.
		/// </summary>
		internal IntPtr ptr;

		public Font (string filename)
		{
			ptr = sfFont_createFromFile (filename);
			if (ptr == IntPtr.Zero) {
				// A failed load throws a plain Exception here, where SFML.Net throws its
				// LoadingFailedException; Texture below does the same.
				throw new Exception ("Failed to load font from file " + filename);
			}
		}

		[DllImport ("csfml-graphics")] static extern IntPtr sfFont_createFromFile (string filename);
	}

	public class Texture
	{
		internal IntPtr ptr;

		public Texture (string filename)
		{
			ptr = sfTexture_createFromFile (filename, IntPtr.Zero);
			if (ptr == IntPtr.Zero) {
				throw new Exception ("Failed to load texture from file " + filename);
			}
		}

		[DllImport ("csfml-graphics")] static extern IntPtr sfTexture_createFromFile (string filename, IntPtr area);
	}

	public class Text
	{
		internal IntPtr ptr = sfText_create ();
		string displayedString;

		public Text (string str, Font font, uint characterSize)
		{
			sfText_setFont (ptr, font.ptr);
			sfText_setCharacterSize (ptr, characterSize);
			DisplayedString = str;
		}

		public string DisplayedString {
			get { return displayedString; }
			set {
				displayedString = value;
				sfText_setUnicodeString (ptr, Encoding.UTF32.GetBytes (value + "\0"));
			}
		}
		public Vector2f Position { set { sfText_setPosition (ptr, value); } }
		public Vector2f Origin { set { sfText_setOrigin (ptr, value); } }
		/// <summary>
		/// Set-only here, as are most properties in this file, while SFML.Net lets them be read as
		/// well.
		/// </summary>
		public Color Color { set { sfText_setFillColor (ptr, value); } }
		public FloatRect GetLocalBounds () { return sfText_getLocalBounds (ptr); }
		public FloatRect GetGlobalBounds () { return sfText_getGlobalBounds (ptr); }

		[DllImport ("csfml-graphics")] static extern IntPtr sfText_create ();
		[DllImport ("csfml-graphics")] static extern void sfText_setFont (IntPtr text, IntPtr font);
		[DllImport ("csfml-graphics")] static extern void sfText_setCharacterSize (IntPtr text, uint size);
		[DllImport ("csfml-graphics")] static extern void sfText_setUnicodeString (IntPtr text, byte[] utf32);
		[DllImport ("csfml-graphics")] static extern void sfText_setPosition (IntPtr text, Vector2f position);
		[DllImport ("csfml-graphics")] static extern void sfText_setOrigin (IntPtr text, Vector2f origin);
		[DllImport ("csfml-graphics")] static extern void sfText_setFillColor (IntPtr text, Color color);
		[DllImport ("csfml-graphics")] static extern FloatRect sfText_getLocalBounds (IntPtr text);
		[DllImport ("csfml-graphics")] static extern FloatRect sfText_getGlobalBounds (IntPtr text);
	}

	public class CircleShape
	{
		internal IntPtr ptr = sfCircleShape_create ();

		public CircleShape (float radius, uint pointCount)
		{
			sfCircleShape_setRadius (ptr, radius);
			sfCircleShape_setPointCount (ptr, pointCount);
		}

		public Color FillColor { set { sfCircleShape_setFillColor (ptr, value); } }
		public Color OutlineColor { set { sfCircleShape_setOutlineColor (ptr, value); } }
		public float OutlineThickness { set { sfCircleShape_setOutlineThickness (ptr, value); } }
		public Vector2f Origin { set { sfCircleShape_setOrigin (ptr, value); } }
		public Vector2f Position { set { sfCircleShape_setPosition (ptr, value); } }
		public float Rotation {
			get { return sfCircleShape_getRotation (ptr); }
			set { sfCircleShape_setRotation (ptr, value); }
		}

		[DllImport ("csfml-graphics")] static extern IntPtr sfCircleShape_create ();
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setRadius (IntPtr shape, float radius);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setPointCount (IntPtr shape, nuint count);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setFillColor (IntPtr shape, Color color);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setOutlineColor (IntPtr shape, Color color);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setOutlineThickness (IntPtr shape, float thickness);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setOrigin (IntPtr shape, Vector2f origin);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setPosition (IntPtr shape, Vector2f position);
		[DllImport ("csfml-graphics")] static extern float sfCircleShape_getRotation (IntPtr shape);
		[DllImport ("csfml-graphics")] static extern void sfCircleShape_setRotation (IntPtr shape, float angle);
	}

	public class RectangleShape
	{
		internal IntPtr ptr = sfRectangleShape_create ();

		public RectangleShape (Vector2f size)
		{
			sfRectangleShape_setSize (ptr, size);
		}

		public Vector2f Size { get { return sfRectangleShape_getSize (ptr); } }
		public Color FillColor { set { sfRectangleShape_setFillColor (ptr, value); } }
		public Vector2f Origin { set { sfRectangleShape_setOrigin (ptr, value); } }
		/// <summary>
		/// Passes true for resetRect, so the texture rect is reset to the whole texture, and a null
		/// texture throws; SFML.Net passes false and clears the texture on null.
		/// </summary>
		public Texture Texture { set { sfRectangleShape_setTexture (ptr, value.ptr, true); } }
		public Vector2f Position {
			get { return sfRectangleShape_getPosition (ptr); }
			set { sfRectangleShape_setPosition (ptr, value); }
		}

		[DllImport ("csfml-graphics")] static extern IntPtr sfRectangleShape_create ();
		[DllImport ("csfml-graphics")] static extern void sfRectangleShape_setSize (IntPtr shape, Vector2f size);
		[DllImport ("csfml-graphics")] static extern Vector2f sfRectangleShape_getSize (IntPtr shape);
		[DllImport ("csfml-graphics")] static extern void sfRectangleShape_setFillColor (IntPtr shape, Color color);
		[DllImport ("csfml-graphics")] static extern void sfRectangleShape_setOrigin (IntPtr shape, Vector2f origin);
		[DllImport ("csfml-graphics")] static extern void sfRectangleShape_setTexture (IntPtr shape, IntPtr texture, bool resetRect);
		[DllImport ("csfml-graphics")] static extern Vector2f sfRectangleShape_getPosition (IntPtr shape);
		[DllImport ("csfml-graphics")] static extern void sfRectangleShape_setPosition (IntPtr shape, Vector2f position);
	}

	public class RenderWindow : SFML.Window.Window
	{
		IntPtr ptr;

		public RenderWindow (VideoMode mode, string title, Styles style, ContextSettings settings)
		{
			ptr = sfRenderWindow_create (mode, title, (uint)style, ref settings);
		}

		public override bool IsOpen { get { return sfRenderWindow_isOpen (ptr); } }
		public override void Close () { sfRenderWindow_close (ptr); }
		internal override Vector2i MousePosition { get { return sfMouse_getPositionRenderWindow (ptr); } }
		internal override bool PollEvent (out Event e) { return sfRenderWindow_pollEvent (ptr, out e); }
		public Vector2u Size { get { return sfRenderWindow_getSize (ptr); } }
		public Vector2i Position { set { sfRenderWindow_setPosition (ptr, value); } }
		public void SetFramerateLimit (uint limit) { sfRenderWindow_setFramerateLimit (ptr, limit); }
		public void Clear (Color color) { sfRenderWindow_clear (ptr, color); }
		public void Display () { sfRenderWindow_display (ptr); }
		public void Draw (Text text) { sfRenderWindow_drawText (ptr, text.ptr, IntPtr.Zero); }
		public void Draw (CircleShape shape) { sfRenderWindow_drawCircleShape (ptr, shape.ptr, IntPtr.Zero); }
		public void Draw (RectangleShape shape) { sfRenderWindow_drawRectangleShape (ptr, shape.ptr, IntPtr.Zero); }

		[DllImport ("csfml-graphics")] static extern IntPtr sfRenderWindow_create (VideoMode mode, string title, uint style, ref ContextSettings settings);
		[DllImport ("csfml-graphics")] static extern bool sfRenderWindow_isOpen (IntPtr window);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_close (IntPtr window);
		[DllImport ("csfml-graphics")] static extern Vector2i sfMouse_getPositionRenderWindow (IntPtr window);
		[DllImport ("csfml-graphics")] static extern bool sfRenderWindow_pollEvent (IntPtr window, out Event e);
		[DllImport ("csfml-graphics")] static extern Vector2u sfRenderWindow_getSize (IntPtr window);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_setPosition (IntPtr window, Vector2i position);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_setFramerateLimit (IntPtr window, uint limit);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_clear (IntPtr window, Color color);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_display (IntPtr window);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_drawText (IntPtr window, IntPtr text, IntPtr states);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_drawCircleShape (IntPtr window, IntPtr shape, IntPtr states);
		[DllImport ("csfml-graphics")] static extern void sfRenderWindow_drawRectangleShape (IntPtr window, IntPtr shape, IntPtr states);
	}
}
