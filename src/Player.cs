/*
 * Represents one player on the ship map as a spinning white hexagon with an upper-cased name label
 * beside it. The player spawns on a random passable tile from the map generator. Its velocity is
 * set from outside through UpdateVelocity, and each Update moves it by that velocity scaled by
 * elapsed time. Movement is checked against the tile grid, so walls, empty tiles and the grid edge
 * stop it. Update then places the shapes at the new position, and Draw renders them.
 */
using System;
using SFML.Graphics;
using SFML.Window;
using SFML.System;

namespace spacechatclient
{
    public class Player : Entity
    {
        /// <summary>
        /// Radius of the hexagon in pixels; it is also used as the origin, so the shape is centred
        /// on the player's position.
        /// </summary>
        const int PLAYERSIZE = 8;

        const int NAMEBOXPADDING = 6;
        const int NAMEBOX_DISTANCE = 16;

        const float SPEED_FACTOR = 0.1f;

        CircleShape circle;
        private Text nameText;
        private RectangleShape nameBox;

        Vector2f velocity;

        /// <summary>
        /// Returns the name as it is displayed, which is upper-cased, so it may not match the
        /// string passed to SetName.
        /// </summary>
        public String GetName
        {
            get
            {
                return nameText.DisplayedString;
            }
        }

        public Player()
        {
            position = FindSpawnPosition();

            // A circle with only 6 points is drawn as a hexagon of radius 8.
            circle = new CircleShape(PLAYERSIZE, 6);
            circle.FillColor = SFML.Graphics.Color.White;
            circle.Origin = new Vector2f(PLAYERSIZE, PLAYERSIZE);
            circle.OutlineColor = new SFML.Graphics.Color(0, 0, 0, 96);
            circle.OutlineThickness = 2;

            // Creates the label and box straight away, so GetName, Update and Draw never see a
            // null text before a real name arrives.
            SetName(String.Empty);
        }

        Vector2f FindSpawnPosition()
        {
            return Globals.shipScreen.GetMapGenerator.GetRandomPassableTile();
        }

        public void SetName(string _name)
        {
            // A new Text and box are built on every call, so the box size always matches the
            // current name.
            nameText = new Text("Name", Globals.GetFont, 16);
            nameText.DisplayedString = _name.ToUpper();
            nameText.Origin = Helpers.GetAlignment(Helpers.TextAlign.leftCenter, nameText);
            nameText.Color = SFML.Graphics.Color.White;
            // The box is the text's bounds plus 6 pixels on each dimension; for a 40×12 label it
            // would be 46×18.
            nameBox = new RectangleShape(new Vector2f(nameText.GetGlobalBounds().Width + NAMEBOXPADDING, nameText.GetGlobalBounds().Height + NAMEBOXPADDING));
            nameBox.FillColor = new SFML.Graphics.Color(0, 0, 0, 64);
            // The origin sits at the left edge, halfway down, to match the text's leftCenter
            // alignment, so both are vertically centred on the player.
            nameBox.Origin = new Vector2f(0, nameBox.Size.Y / 2);
        }

        public void UpdateVelocity(float velX, float velY)
        {
            velocity.X = velX;
            velocity.Y = velY;
        }

        public override void Update(int elapsedTime)
        {
            HandleMovement(elapsedTime);
            
            circle.Position = position;

            nameText.Position = position + new Vector2f(18, 0);
            // The box starts at +16 and the text at +18, so the text sits 2 pixels inside the
            // box's left edge.
            nameBox.Position = position + new Vector2f(NAMEBOX_DISTANCE, 0);
        }

        void HandleMovement(int elapsedTime)
        {
            Vector2f nextPos = position;
            // Displacement is velocity × elapsedTime × 0.1; for example, velocity (1, 0) over 16
            // time units moves the player 1.6 pixels right.
            nextPos += velocity * elapsedTime * SPEED_FACTOR;

            Vector2f finalPos = position;

            // Each axis is tested in turn, y at the x already taken, so a blocked move on one axis
            // still lets the player slide along the wall on the other.
            if (!IsBlocking(nextPos.X, position.Y))
            {
                finalPos.X = nextPos.X;
            }
            if (!IsBlocking(finalPos.X, nextPos.Y))
            {
                finalPos.Y = nextPos.Y;
            }

            position = finalPos;
        }

        bool IsBlocking(float x, float y){
            Vector2i tilePos = Helpers.GetTileAt(new Vector2f(x, y));

            // Indices outside the tile array count as blocking, which keeps the player on the map
            // and avoids indexing out of range.
            if (tilePos.X < 0 || tilePos.Y < 0 || tilePos.X >= Globals.shipScreen.GetMapGenerator.GetTiles.GetLength(0) || tilePos.Y >= Globals.shipScreen.GetMapGenerator.GetTiles.GetLength(1))
            {
                return true;
            }

            // Only passable tiles can be entered; both wall and none stop movement.
            return Globals.shipScreen.GetMapGenerator.GetTiles[tilePos.X, tilePos.Y].getState == TileState.wall || Globals.shipScreen.GetMapGenerator.GetTiles[tilePos.X, tilePos.Y].getState == TileState.none;
        }

        

        public override void Draw(int elapsedTime)
        {
            // The hexagon turns 0.05 degrees per elapsed unit, so 20 units give 1 degree; it spins
            // even when the player is standing still.
            circle.Rotation += elapsedTime * 0.05f;
            Globals.app.Draw(circle);

            // The box is drawn before the text so the name appears on top of its shaded
            // background.
            Globals.app.Draw(nameBox);
            Globals.app.Draw(nameText);
        }

    }
}
