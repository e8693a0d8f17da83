/*
 * Declares a two-valued screen status: Active or Deactivated.
 */
namespace spacechatclient
{
    public enum ScreenState
    {
        Active,
        Deactivated
    }
}
