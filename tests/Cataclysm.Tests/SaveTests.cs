/*
 * Plays two runs against the options file, which is deleted first so no earlier score carries in.
 * The first run forces a game over at 4321 points and checks that the file holds just that number.
 * The second run checks that the score reaches hiScore and the high score message only after the
 * menu moves to intel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Apocalypse.Tests
{
    public class SaveTests : GameTest
    {
        [Fact]
        public void ABeatenHighScoreIsSavedAndReadBackAtPlayInANewRun()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Global.containerName, Global.fileName_options);
            if (File.Exists(file))
                File.Delete(file);
            Play(Beat);
            Assert.Equal("4321", File.ReadAllText(file).Trim());
            Play(ReadBack);

            IEnumerable<object> Beat()
            {
                yield return ToRound();
                game.points = 4321;
                Robot.playerHealth = 0;
                // Waits for game over with the tally sumPts equal to the forced points before
                // leaving the screen.
                yield return Until(() => State == Game1.GameState.gameOver && Get<int>("sumPts") == game.points);
                yield return Tap(Buttons.Start);
                Assert.Equal(Game1.GameState.menu, State);
            }

            IEnumerable<object> ReadBack()
            {
                yield return Tap(Buttons.Start);
                yield return Until(() => Get<double>("menuTime") > .5);
                // Still 0 here, because the second run has not read anything from the file yet.
                Assert.Equal(0, game.hiScore);
                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.intel, State);
                Assert.Equal(4321, game.hiScore);
                yield return Tap(Buttons.X);
                Assert.Equal("High Score: 4321", Get<string>("HiMess"));
            }
        }
    }
}
