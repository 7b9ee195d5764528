/*
 * Plays a sprite strip whose frames sit side by side in one texture. Initialize sets the frame
 * size, frame count and time per frame, and starts at frame 0. Each Update adds the elapsed game
 * time and steps through the frames. Draw cuts the current frame out of the strip and draws it
 * scaled and rotated about its centre. A strip that does not loop turns inactive after its last
 * frame and then draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Apocalypse
{
    // A strip of frames side by side in one texture, played one frame per frame time
    public class Animation
    {
        Texture2D strip;
        int frameWidth, frameHeight, frameCount, frameTime, currentFrame;
        /// <summary>
        /// Milliseconds gathered since the last frame step; the remainder carries over to the next
        /// Update, so frame timing does not drift.
        /// </summary>
        double elapsed;
        Color color;
        float scale;
        bool looping;

        public Vector2 Position;
        public float rotation;
        public bool Active;

        public void Initialize(Texture2D texture, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frameTime, Color color, float scale, bool looping, float rotation)
        {
            this.strip = texture;
            this.Position = position;
            this.frameWidth = frameWidth;
            this.frameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frameTime;
            this.color = color;
            this.scale = scale;
            this.looping = looping;
            this.rotation = rotation;
            this.currentFrame = 0;
            this.elapsed = 0;
            this.Active = true;
        }

        public void Update(GameTime gameTime)
        {
            if (!Active)
                return;

            elapsed += gameTime.ElapsedGameTime.TotalMilliseconds;
            // Steps once for each whole frameTime, so one long Update can move several frames:
            // with frameTime 80 and elapsed 170, two steps leave 10 ms. Testing Active here ends
            // the loop at the end of a strip that does not loop.
            while (Active && elapsed >= frameTime)
            {
                elapsed -= frameTime;
                currentFrame++;
                // Past the last index the frame wraps to 0, and Active stays true only when
                // looping.
                if (currentFrame == frameCount)
                {
                    currentFrame = 0;
                    Active = looping;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Frame n's source rectangle starts n × frameWidth pixels in. The origin is the
            // frame's centre, in integer halves, so Position is where that centre lands.
            if (Active)
                spriteBatch.Draw(strip, Position, new Rectangle(currentFrame * frameWidth, 0, frameWidth, frameHeight), color,
                    rotation, new Vector2(frameWidth / 2, frameHeight / 2), scale, SpriteEffects.None, 0);
        }
    }
}
