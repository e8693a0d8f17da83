/*
 * Enumerates the control sources a player can use: the mouse or one of eight joysticks.
 */
namespace spacechatclient
{
    public enum ControlType
    {
        mouse,
        joystick1,
        joystick2,
        joystick3,
        joystick4,
        joystick5,
        joystick6,
        joystick7,
        joystick8
    }
}
