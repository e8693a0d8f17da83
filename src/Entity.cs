/*
 * Base for drawable game objects that hold a position; Update and Draw do nothing unless
 * overridden.
 */
using SFML;
using SFML.Graphics;
using SFML.Window;
using SFML.System;

namespace spacechatclient
{
	public abstract class Entity{
		protected Vector2f position;
		public virtual void Update(int elapsedTime){}
		public virtual void Draw(int elapsedTime){}
	}
}
