/*
 * A dropped item with a position and a despawn counter that starts at 0. itemBoundaries clamps the
 * position inside the play area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    class Item
    {
        public Vector2 iPos;
        public double despawn;

        public Item(Vector2 ePos)
        {
            iPos = ePos;
            despawn = 0;
        }

        /// <summary>
        /// Limits are measured back from the far edges. At 1280x720, X is kept in 84..1196 and Y in
        /// 84..636.
        /// </summary>
        public void itemBoundaries(int gameWidth, int gameHeight)
        {
            if (iPos.X < gameWidth - 1196) { iPos.X = gameWidth - 1196; }
            if (iPos.X > gameWidth - 84) { iPos.X = gameWidth - 84; }
            if (iPos.Y < gameHeight - 636) { iPos.Y = gameHeight - 636; }
            if (iPos.Y > gameHeight - 84) { iPos.Y = gameHeight - 84; }
        }
    }
}
