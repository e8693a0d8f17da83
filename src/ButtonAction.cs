/*
 * Declares an enum that names two button actions, button0 and button1.
 */
using SFML.Graphics;
using SFML.Window;
using SFML.System;

namespace spacechatclient
{
    public enum ButtonAction
    {
        button0,
        button1
    }
}
