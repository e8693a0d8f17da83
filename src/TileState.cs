/*
 * Lists the kinds of tile: passable, wall, or none; Player blocks on wall and none.
 */
namespace spacechatclient
{
    public enum TileState
    {
        passable,
        wall,
        none
    }
}
