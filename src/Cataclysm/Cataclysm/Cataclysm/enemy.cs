/*
 * An enemy spawns at a random spot above or below the player. Each frame it first pushes itself
 * away from nearby enemies in the game's three enemy lists, then steers straight at the player at
 * the given speed. A single static Random is shared by every enemy.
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
    public class Enemy
    {
        public Vector2 enemyPos; public float enemyRot; public float XDis; public float YDis; int choose; public bool hit;
        public static Random r = new Random(); public int enemyHealth;
        public double s;

        public Game1 mainGame;

        public Enemy(Texture2D t, Vector2 playerPos, int eHealth, Game1 g)
        {

            // choose is 0 or 1, because the upper bound is exclusive. Random.Next requires min <=
            // max, so the band below needs playerPos.Y at most 720 and the band above needs it at
            // least 0. With the player at Y 300, the enemy lands in Y 500..919 or -200..99.
            choose = r.Next(0, 2);
            if (choose == 0)
            {
                enemyPos = new Vector2(r.Next(0,1020), r.Next(((int)playerPos.Y) + 200, 920));
            }
            else
                enemyPos = new Vector2(r.Next(0, 1020), r.Next(-200,((int)playerPos.Y) - 200));

            enemyHealth = eHealth;
            hit = false;
            mainGame = g;
        }

        /// <summary>
        /// Sums the offsets from each neighbour within 40 pixels (60 for tEnemyList) and moves by
        /// 1/200 of that sum. If this enemy is in a list, it counts itself but adds only a zero
        /// vector.
        /// </summary>
        public void avoid()
        {
            Vector2 avoid = new Vector2(0, 0);
            int avNum = 0;

            foreach(Enemy e in mainGame.enemyList)
            {
                if(Vector2.Distance(enemyPos, e.enemyPos) < 40)
                {
                    avNum++;
                    avoid += Vector2.Subtract(this.enemyPos, e.enemyPos);
                }
            }

            foreach (Enemy e in mainGame.fEnemyList)
            {
                if (Vector2.Distance(enemyPos, e.enemyPos) < 40)
                {
                    avNum++;
                    avoid += Vector2.Subtract(this.enemyPos, e.enemyPos);
                }
            }

            foreach (Enemy e in mainGame.tEnemyList)
            {
                if (Vector2.Distance(enemyPos, e.enemyPos) < 60)
                {
                    avNum++;
                    avoid += Vector2.Subtract(this.enemyPos, e.enemyPos);
                }
            }

            if(avNum > 0)
            {
                // A neighbour 20 pixels to the left gives an offset of (20,0), which pushes this
                // enemy 0.1 pixel to the right.
                enemyPos += (avoid/200); 
            }
        }

        public void enemyTrack(Vector2 playerPos, double speed)
        {
            s = speed;
            XDis = enemyPos.X - playerPos.X;
            YDis = enemyPos.Y - playerPos.Y;

            // XDis and YDis point from the player to the enemy, so subtracting the cosine and sine
            // of this angle moves the enemy toward the player.
            enemyRot = (float)Math.Atan2(YDis, XDis);

            // The angle is taken before avoidance moves the enemy, so the step uses the angle from
            // before the push.
            avoid();

            // Within 3 pixels on both axes the step is zero, so the enemy stops rather than
            // jittering over the player.
            if (XDis < 3 && YDis < 3 && XDis > -3 && YDis > -3)
            {
                enemyPos.X -= (float)(0.00 * Math.Cos(enemyRot));
                enemyPos.Y -= (float)(0.00 * Math.Sin(enemyRot));
            }
            else
            {
                enemyPos.X -= (float)(s * Math.Cos(enemyRot));
                enemyPos.Y -= (float)(s * Math.Sin(enemyRot));
            }
        }
    }
}
