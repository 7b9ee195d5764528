/*
 * A gamepad-driven player. move turns the left stick into a normalized direction, steps the
 * position by playerSpeed and aims with the right stick. updatePlayer copies the position and
 * rotation into the Animation and advances it, and drawPlayer draws that animation. Calling move
 * before updatePlayer each frame keeps the sprite in step with the latest input.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    public class Player
    {
        public Vector2 playerPos;
        public float playerRot;
        public int playerHealth, playerShield;
        public Vector2 playerC;
        public float playerSpeed;
        public Vector2 vel; // to normalize
        public Animation playerAnimation;
        public bool isWalking;

        public Player(Animation animation, int gameWidth, int gameHeight, Vector2 pos)
        {
            this.playerAnimation = animation;
            this.playerHealth = 100;
            this.playerShield = 100;
            this.playerSpeed = 2.8f;
            this.playerPos = pos;
            this.vel = new Vector2(0, 0);
            // playerC is half of each starting coordinate, and move does not update it.
            this.playerC = new Vector2(playerPos.X / 2, playerPos.Y / 2);
            this.isWalking = false;
        }

        /// <summary>
        /// Each pushed direction adds 16 to vel. Normalizing afterwards means the step is always
        /// playerSpeed, however far the stick is pushed. vel carries over between calls, so (1,0)
        /// followed by up gives (1,-16), which normalizes to about (0.06,-1).
        /// </summary>
        public void move(PlayerIndex p)
        {
            if(GamePad.GetState(p).ThumbSticks.Left.Y > 0)
            {
                vel.Y -= 16;
                isWalking = true;
            }

            if (GamePad.GetState(p).ThumbSticks.Left.Y < 0)
            {
                vel.Y += 16;
                isWalking = true;
            }

            if(GamePad.GetState(p).ThumbSticks.Left.X < 0)
            {
                vel.X -= 16;
                isWalking = true;
            }

            if (GamePad.GetState(p).ThumbSticks.Left.X > 0)
            {
                vel.X += 16;
                isWalking = true;
            }

            // Only a reading of exactly zero on both axes clears vel and stops walking.
            if(GamePad.GetState(p).ThumbSticks.Left.X == 0 && GamePad.GetState(p).ThumbSticks.Left.Y == 0)
            {
                vel = new Vector2(0, 0);
                isWalking = false;
            }

            //normalize and update speed
            if (vel != Vector2.Zero)
            {
                vel.Normalize();
            }

            this.playerPos += vel * playerSpeed;

            // Rotation changes only while the right stick is off centre, so the player keeps its
            // last aim when the stick is released.
            if(GamePad.GetState(p).ThumbSticks.Right.Y > 0 || GamePad.GetState(p).ThumbSticks.Right.Y < 0 || GamePad.GetState(p).ThumbSticks.Right.X > 0 || GamePad.GetState(p).ThumbSticks.Right.X < 0)
            {
             // Y is negated because stick up is positive while screen Y grows downward. Stick
             // straight up gives Atan2(-1, 0) = -pi/2.
             playerRot = (float)Math.Atan2(-GamePad.GetState(p).ThumbSticks.Right.Y, GamePad.GetState(p).ThumbSticks.Right.X);
            }
            
        }

        public void drawPlayer(SpriteBatch spritebatch)
        {
            playerAnimation.Draw(spritebatch);
        }

        public void updatePlayer(GameTime g)
        {
                // The animation is drawn from these copies, so changes to playerPos after this
                // call only show on the next update.
                playerAnimation.Position = playerPos;
                playerAnimation.rotation = playerRot;
                playerAnimation.Update(g);

        }
    }
}
