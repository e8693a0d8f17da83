/*
 * Base for screens that the ScreenManager updates and draws. KillScreen marks a screen
 * Deactivated, and the manager then removes it after the update step.
 */
using SFML;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace spacechatclient
{
	public abstract class Screen {
		ScreenState state;
		public ScreenState getState{get{return state;}}
		public virtual void KillScreen(){
			state=ScreenState.Deactivated;
		}
		public virtual void Update(int elapsedTime){}
		public virtual void Draw(int elapsedTime){}
	}
}
