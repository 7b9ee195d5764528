/*
 * Plays rounds of the game and checks its rules by reaching into its fields. Each test reaches a
 * round with ToRound. It then plants enemies, bullets, items or clock values straight into the
 * game's lists and private fields, lets a set number of Updates run, and asserts on health,
 * points, counters and lists. Put and ClearEnemies work on the game's three enemy lists, and
 * Bullets is read by name through reflection. The clock is held in mTimer as minutes and sTimer as
 * seconds, and the pause test shows it counting down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Apocalypse.Tests
{
    public class RoundTests : GameTest
    {
        /// <summary>
        /// Builds an enemy with no texture, aimed at the player's current position and given the
        /// chosen health, then places it at (x, y). The list it joins decides which kill counter it
        /// adds to when it dies: nKills, fKills or taKills.
        /// </summary>
        Enemy Put(List<Enemy> list, float x, float y, int health)
        {
            var enemy = new Enemy(null, Robot.playerPos, health, game) { enemyPos = new Vector2(x, y) };
            list.Add(enemy);
            return enemy;
        }

        /// <summary>
        /// Empties all three enemy lists, so the enemies the test places next are the only ones
        /// near the player.
        /// </summary>
        void ClearEnemies()
        {
            game.enemyList.Clear();
            game.fEnemyList.Clear();
            game.tEnemyList.Clear();
        }

        /// <summary>
        /// Fetched by name on every read, so it returns the list the game holds at that moment.
        /// </summary>
        List<Bullet> Bullets { get { return Get<List<Bullet>>("bulletList"); } }

        // Aims up, then holds RT until the game has fired
        IEnumerable<object> FireUp()
        {
            // Waits for playerRot to leave 0 before pulling RT, so the shot leaves aimed up. The
            // right stick stays held up after this returns.
            pad.Stick(true, 0, 1);
            yield return Until(() => Robot.playerRot != 0);
            pad.Set(Buttons.RightTrigger, true);
            yield return Until(() => Bullets.Count > 0);
            pad.Set(Buttons.RightTrigger, false);
        }

        [Fact]
        public void ARoundMovesInsideTheArenaFiresChasesHurtsAndSpawnsByTheClock()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                Assert.Same(Get<Song>("gameMusic"), MediaPlayer.Queue.ActiveSong);

                Robot.playerPos = new Vector2(100, 360);
                yield return HoldStick(false, -1, 0, 30);
                // At the 2.8 speed the rush test ends on, 30 frames of full left would carry the
                // robot from 100 to about 16. The 82 to 85 range therefore means the arena edge
                // stopped it.
                Assert.InRange(Robot.playerPos.X, 82f, 85f);

                yield return FireUp();
                // The shot goes straight up at speed 8, so its velocity's Y is -8 within rounding.
                Assert.InRange(Bullets[0].bulletVel.Y, -8.01f, -7.99f);
                yield return Frames(1);
                Assert.NotEmpty(Get<List<Particle>>("partiList"));
                // Cleared so this shot cannot hit the enemies placed next.
                Bullets.Clear();

                // In the count-in nothing spawns: two grunts in line chase the player and push apart
                Enemy near = Put(game.enemyList, Robot.playerPos.X, 100, 1), behind = Put(game.enemyList, Robot.playerPos.X, 80, 1);
                yield return Frames(20);
                // The two start 20 px apart, above the player at y 360. After 20 frames the near
                // one is past y 120, closing on the player, and the gap between them has grown
                // beyond 22 px.
                Assert.True(near.enemyPos.Y > 120);
                Assert.True(near.enemyPos.Y - behind.enemyPos.Y > 22);

                ClearEnemies();
                Put(game.enemyList, Robot.playerPos.X, Robot.playerPos.Y, 1);
                yield return Frames(1);
                // One grunt touching the player costs 5 health in a single Update, taking it from
                // 100 to 95.
                Assert.Equal(95, Robot.playerHealth);

                ClearEnemies();
                // The clock is set to 9:59.5 with no enemies on the field, so any enemy that
                // appears is one the game spawned itself. That spawn must land at least 200 px
                // above or below the player.
                Set("mTimer", 9.0);
                Set("sTimer", 59.5);
                yield return Until(() => game.enemyList.Count > 0);
                Assert.True(Math.Abs(game.enemyList[0].enemyPos.Y - Robot.playerPos.Y) >= 200);
                yield return Frames(1);
                // One frame later the clock reads 9:59, with the seconds shown without their
                // fraction. Points and the rush count are still at their starting values.
                Assert.Equal("9:59", Get<string>("time"));
                Assert.Equal("Points: 0", Get<string>("pMess"));
                Assert.Equal("Rushes x1", Get<string>("rushMess"));
            }
        }

        [Fact]
        public void BulletsAndBlastsKillEachKindForItsPointsFloatingScoreAndPoof()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                // Grunts take one hit, assassins two, tanks five
                foreach (var (x, hits) in new[] { (150f, 1), (400f, 2), (1000f, 5) })
                    for (int i = 0; i < hits; i++)
                        Bullets.Add(new Bullet(0) { bulletPos = new Vector2(x, 360), bulletVisible = true });
                // Each enemy sits on its own stack of bullets, one bullet per hit it can take, so
                // every enemy dies in the same Update.
                Put(game.enemyList, 150, 360, 1);
                Put(game.fEnemyList, 400, 360, 2);
                Put(game.tEnemyList, 1000, 360, 5);
                yield return Frames(1);
                // The three kills together are worth 750. tKills counts every kind, so it reads 3
                // beside one in each per-kind counter. Each kill also leaves one floating score in
                // gr, f or t and one poof, and every bullet that hit is removed.
                Assert.Equal(750, game.points);
                Assert.Equal(new[] { 1, 1, 1, 3 }, new[] { Get<int>("nKills"), Get<int>("fKills"), Get<int>("taKills"), game.tKills });
                Assert.Equal(new[] { 1, 1, 1 }, new[] { "gr", "f", "t" }.Select(list => Get<List<Item>>(list).Count));
                Assert.Equal(3, Get<List<Animation>>("poofList").Count);
                Assert.Empty(Bullets);

                // A blast takes two a frame
                ClearEnemies();
                Put(game.enemyList, 150, 360, 1);
                Put(game.fEnemyList, 400, 360, 2);
                Put(game.tEnemyList, 1000, 360, 5);
                // A blast does two damage a frame, so the grunt (1) and the assassin (2) die in
                // the first Update. The tank (5) needs three Updates: 2, 4, then 6.
                foreach (float x in new[] { 150f, 400f, 1000f })
                    game.addExplosion(new Vector2(x, 360));
                yield return Frames(2);
                // After two Updates only the grunt and the assassin are paid, taking points from
                // 750 to 1000, so the pair is worth 250. The third Update pays the tank's 500.
                Assert.Equal(1000, game.points);
                yield return Frames(1);
                Assert.Equal(1500, game.points);
                Assert.Equal(new[] { 2, 2, 2, 6 }, new[] { Get<int>("nKills"), Get<int>("fKills"), Get<int>("taKills"), game.tKills });
            }
        }

        [Fact]
        public void ItemsDoTheirWorkWhenPickedUpAndDespawn()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                // One of each orb is placed on the player and picked up in the next Update.
                foreach (string list in new[] { "healthOrb", "instaShield", "speedOrb", "barrageOrb" })
                    Get<List<Item>>(list).Add(new Item(Robot.playerPos));
                yield return Frames(1);
                // Health goes from 100 to 105, rTimer is set to 16, and speed and barrage each
                // gain one, from the 1 the rush test starts with to 2.
                Assert.Equal(105, Robot.playerHealth);
                Assert.Equal(16, Get<double>("rTimer"));
                Assert.Equal(2, game.speedCount);
                Assert.Equal(2, game.barrageCount);

                // From 198, the orb's 5 points stop at the cap of 200.
                Robot.playerHealth = 198;
                Get<List<Item>>("healthOrb").Add(new Item(Robot.playerPos));
                yield return Frames(2);
                Assert.Equal(200, Robot.playerHealth);

                // Orbs stay 15 s, floating scores half a second
                var orbs = Get<List<Item>>("healthOrb");
                var scores = Get<List<Item>>("gr");
                // With despawn already at 14.9 of the 15 s, the orb goes within about 0.1 s. At 60
                // Updates a second it is still there after 5 Updates (about 14.98 s) and gone
                // after 10 (about 15.07 s).
                orbs.Add(new Item(new Vector2(200, 200)) { despawn = 14.9 });
                game.addGr(new Vector2(300, 300));
                yield return Frames(5);
                Assert.Single(orbs);
                Assert.Single(scores);
                yield return Frames(5);
                Assert.Empty(orbs);
                // Thirty-five Updates in all, about 0.58 s, take the floating score past its half
                // second.
                yield return Frames(25);
                Assert.Empty(scores);
            }
        }

        [Fact]
        public void TheShieldTakesDamageBeforeHealth()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                game.shieldUpgrade = true;
                Robot.playerShield = 10;
                Put(game.enemyList, Robot.playerPos.X, Robot.playerPos.Y, 1);
                yield return Frames(1);
                // The grunt's 5 damage comes off the 10-point shield, leaving health at 100, and
                // the shield colour's alpha then reads 12.
                Assert.Equal((5, 100), (Robot.playerShield, Robot.playerHealth));
                Assert.Equal(12, Get<Color>("shieldColor").A);
                Put(game.tEnemyList, Robot.playerPos.X, Robot.playerPos.Y, 5);
                yield return Frames(1);
                // The tank's hit takes the last 5 of the shield, and health falls from 100 to 65.
                Assert.Equal((0, 65), (Robot.playerShield, Robot.playerHealth));
                Put(game.enemyList, Robot.playerPos.X, Robot.playerPos.Y, 1);
                yield return Frames(1);
                // With the shield gone, a grunt's 5 comes off health, from 65 to 60, just as it
                // does without the upgrade.
                Assert.Equal((0, 60), (Robot.playerShield, Robot.playerHealth));
            }
        }

        [Fact]
        public void RushAndBarrageUseOneEachAndWaitOutTheirCoolDowns()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                // Both cooldowns are set to 11 before the first use. After that first use, a
                // restored count of 1 is left unspent by a second press of X, and likewise by a
                // second press of B.
                Set("rCoolDown", 11.0);
                Set("bCoolDown", 11.0);
                yield return Tap(Buttons.X);
                Assert.Equal(0, game.speedCount);
                // The speed is 4.7 during a rush and returns to 2.8 once the rush ends.
                Assert.Equal(4.7f, Robot.playerSpeed);
                game.speedCount = 1;
                yield return Tap(Buttons.X);
                Assert.Equal(1, game.speedCount);
                // Setting speedTimer to 9.99 ends the rush within two Updates.
                Set("speedTimer", 9.99);
                yield return Frames(2);
                Assert.False(game.usingRush);
                Assert.Equal(2.8f, Robot.playerSpeed);

                // Places eight grunts along y 200, from x 100 to 1150 in steps of 150.
                for (int x = 100; x < 1280; x += 150)
                    Put(game.enemyList, x, 200, 1);
                yield return Tap(Buttons.B);
                Assert.Equal(0, game.barrageCount);
                int frames = 0;
                // ++frames > 0 always holds, so the condition only counts Updates until
                // usingBarrage goes false. The expected 80 to 92 Updates is about 1.3 to 1.5 s at
                // 60 a second.
                yield return Until(() => ++frames > 0 && !game.usingBarrage);
                Assert.InRange(frames, 80, 92);
                Assert.NotEmpty(Get<List<Animation>>("blastList"));
                Assert.True(Get<int>("nKills") > 0);
                game.barrageCount = 1;
                yield return Tap(Buttons.B);
                Assert.Equal(1, game.barrageCount);
            }
        }

        [Fact]
        public void UpgradesComeWithTheClock()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                Guide.IsTrialMode = false;
                yield return ToRound();
                // Sets the clock to 8:00.01, then waits for upgradeIsPlaying. After that
                // shieldUpgrade is set, and two Updates later the shield holds points and sMess
                // shows a positive number.
                Set("mTimer", 8.0);
                Set("sTimer", 0.01);
                Set("rTimer", 11.0);
                yield return Until(() => game.upgradeIsPlaying);
                Assert.True(game.shieldUpgrade);
                yield return Frames(2);
                Assert.True(Robot.playerShield > 0);
                Assert.True(int.Parse(Get<string>("sMess")) > 0);

                // From 5:00 a 3-way spread
                Set("mTimer", 5.0);
                ClearEnemies();
                // With the clock at 5:00, one FireUp yields three bullets, checked as soon as the
                // first one appears.
                yield return FireUp();
                Assert.Equal(3, Bullets.Count);

                // Below 4:00 the pulse, which explodes on the first enemy it meets
                Set("mTimer", 3.0);
                Set("ppCool", 3.0);
                // With ppCool at 3, holding LT until pulseIsPlaying goes true starts the charge.
                pad.Set(Buttons.LeftTrigger, true);
                yield return Until(() => game.pulseIsPlaying);
                pad.Set(Buttons.LeftTrigger, false);
                // The clock moves back to 10:05 and enemies and bullets are cleared. The only
                // enemy is then the target placed 200 px above the player, along the upward aim
                // FireUp left on the right stick.
                Set("mTimer", 10.0);
                Set("sTimer", 5.0);
                ClearEnemies();
                Bullets.Clear();
                Enemy target = Put(game.enemyList, Robot.playerPos.X, Robot.playerPos.Y - 200, 1);
                var pulses = Get<List<Bullet>>("fireBulletList");
                // Waits for a pulse to appear in fireBulletList and then leave it. A blast in
                // blastList and the target's removal show the pulse burst on that enemy.
                yield return Until(() => pulses.Count > 0);
                yield return Until(() => pulses.Count == 0);
                Assert.NotEmpty(Get<List<Animation>>("blastList"));
                Assert.DoesNotContain(target, game.enemyList);
            }
        }

        [Fact]
        public void PauseResumesWhereItWasOrQuitsToTheMenu()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                Guide.IsTrialMode = false;
                yield return ToRound();
                Set("mTimer", 9.0);
                Set("sTimer", 30.0);
                game.points = 123;
                yield return Tap(Buttons.Start);
                Assert.Equal(Game1.GameState.paused, State);
                // Start pauses both the round and the music.
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                double clock = Get<double>("sTimer");
                // Held for two moves each way, the selection stays on Quit, then on Resume
                yield return HoldStick(false, 0, -1, 70);
                // Seventy frames is two moves, yet pSelect ends at the end of the menu it was
                // pushed toward, whereas the main menu wraps.
                Assert.Equal(1, Get<int>("pSelect"));
                yield return HoldStick(false, 0, 1, 70);
                Assert.Equal(0, Get<int>("pSelect"));
                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.gamePlay, State);
                // After resuming, sTimer is at most 0.1 s below the value read at the pause, so
                // the clock did not run while paused.
                Assert.InRange(Get<double>("sTimer"), clock - .1, clock);
                Assert.Equal(123, game.points);

                // Quit while a pulse charges: the next round starts without it
                Set("mTimer", 3.0);
                Set("ppCool", 3.0);
                pad.Set(Buttons.LeftTrigger, true);
                yield return Until(() => game.pulseIsPlaying);
                pad.Set(Buttons.LeftTrigger, false);
                // Start pauses, one move down reaches Quit, and A confirms it.
                yield return Tap(Buttons.Start);
                yield return HoldStick(false, 0, -1, 35);
                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.menu, State);
                // Quitting resets points to 0 and mTimer to 10.
                Assert.Equal(0, game.points);
                Assert.Equal(10.0, Get<double>("mTimer"));
                yield return Until(() => Get<double>("menuTime") > .5);
                yield return Tap(Buttons.A);
                yield return Tap(Buttons.X);
                yield return Frames(50);
                // Fifty Updates into the new round, no pulse has been fired.
                Assert.Empty(Get<List<Bullet>>("fireBulletList"));
            }
        }

        [Fact]
        public void TheSummaryMultipliesForUpgradesAndSurvivalAndCountsUp()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                Guide.IsTrialMode = false;
                yield return ToRound();
                // hiScore is zeroed so that this round's total will set it.
                game.hiScore = 0;
                game.points = 1000;
                Set("fKills", 2);
                Set("mTimer", 3.0);
                // Zero health ends the round at 3:00 with 1000 points.
                Robot.playerHealth = 0;
                yield return Until(() => State == Game1.GameState.gameOver);
                var counted = new List<int> { Get<int>("sumPts") };
                // Samples sumPts once per Update until it reaches the final points.
                while (counted.Last() < game.points)
                {
                    yield return Frames(1);
                    counted.Add(Get<int>("sumPts"));
                }
                // x1.2, x1.5 and x2 for the three upgrades
                Assert.Equal(new[] { 1000, 2000, 3000, 3100, 3200, 3300, 3400, 3500, 3600 }, counted);
                Assert.True(Get<bool>("up3T"));
                Assert.False(Get<bool>("surviveT"));
                // The summary lines fill in over time, so the wait ends once the assassin line
                // shows the 2 placed in fKills.
                yield return Until(() => Get<string>("fMess") == "Assassins Killed:2");
                yield return Tap(Buttons.Start);
                Assert.Equal(Game1.GameState.menu, State);
                // Start leaves the summary for the menu with 3600 as the high score.
                Assert.Equal(3600, game.hiScore);

                yield return Until(() => Get<double>("menuTime") > .5);
                yield return Tap(Buttons.A);
                yield return Tap(Buttons.X);
                game.points = 10;
                // Sets the clock to 0:00.01 with 10 points, so the round ends by running the clock
                // out.
                Set("mTimer", 0.0);
                Set("sTimer", 0.01);
                yield return Until(() => State == Game1.GameState.gameOver && Get<int>("sumPts") == game.points);
                // and x3 for surviving the clock
                Assert.Equal(108, game.points);
                Assert.True(Get<bool>("surviveT"));
                yield return Tap(Buttons.Start);
                // The total of 108 is below 3600, so the high score stays where it was.
                Assert.Equal(3600, game.hiScore);
            }
        }
    }
}
