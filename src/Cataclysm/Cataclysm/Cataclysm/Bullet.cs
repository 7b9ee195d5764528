/*
 * Holds a bullet's position, velocity and visibility as public fields; a new bullet starts hidden,
 * with zero position and velocity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    class Bullet
    {
       public Vector2 bulletPos; public Vector2 bulletVel;
       public bool bulletVisible;

        public Bullet(float bRot)
        {
            bulletVisible = false;
        }
    }
}
