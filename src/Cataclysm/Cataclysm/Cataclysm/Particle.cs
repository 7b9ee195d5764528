/*
 * A short-lived sprite particle that moves by a fixed velocity on each Update and fades as its age
 * counts down, because the remaining age is written into the color's alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    public class Particle
    {
        public Rectangle rect;
        public Vector2 pos;
        public Vector2 vel;
        public Texture2D tex;
        int age;

        public bool isAlive;

        public Color color;

        public Particle(Vector2 position, Vector2 v, Texture2D texture, Color c, int a)
        {
            this.pos = position;
            this.tex = texture;
            this.vel = v;
            // The draw rectangle uses the texture's full size, so the texture must not be null.
            this.rect = new Rectangle((int)(this.pos.X ), (int)(this.pos.Y), tex.Width ,tex.Height);
            this.age = a;
            this.isAlive = true;

            this.color = c;
        }

        public void Update()
        {
            age--;
            // Alpha follows the remaining age. A start age of 100 gives alpha 99 after one update.
            // Ages above 255 wrap in the byte cast.
            color.A = (byte)age;
            
            // Marking the particle dead does not stop it; it still moves during this frame.
            if(age <= 0)
            {
                isAlive = false;
            }
            
                pos += vel;
                // The rectangle is cut to whole pixels, while pos keeps the fraction, so slow
                // particles still drift.
                rect.X = (int)pos.X;
                rect.Y = (int)pos.Y;
        }

        public void Draw(SpriteBatch sb)
        {
            sb.Draw(this.tex, this.rect, color);
        }
    }
}
