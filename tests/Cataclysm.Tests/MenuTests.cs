/*
 * Drives the start screen and the main menu through a virtual pad, then reads the game's player
 * index, selection and state fields after each input.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Apocalypse.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void StartOnPadThreeClaimsItChecksPurchaseRightsAndChoosesASaveDevice()
        {
            Play(Script, padNumber: 3);
            IEnumerable<object> Script()
            {
                // Signs a gamer in on pad three with purchase rights before Start is pressed
                // there. Start must then make that pad the game's p, set gamerBuy, and leave the
                // save device ready, which the device only becomes on an Update after
                // PromptForDevice.
                Gamer.SignedInGamers.Add(new SignedInGamer { PlayerIndex = PlayerIndex.Three, Privileges = { AllowPurchaseContent = true } });
                yield return Tap(Buttons.Start);
                Assert.Equal(Game1.GameState.menu, State);
                Assert.Equal(PlayerIndex.Three, Get<PlayerIndex>("p"));
                Assert.True(game.gamerBuy);
                Assert.True(Global.SaveDevice.IsReady);
            }
        }

        [Fact]
        public void TheMenuWrapsBothWaysOpensItsScreensAndGoesBack()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return Tap(Buttons.Start);
                var highlighted = new List<int>();
                // With the stick held down, each wait ends on the next change of selected. The
                // sequence 1, 2, 0 shows the last entry wrapping to the first.
                pad.Stick(false, 0, -1);
                for (int i = 0; i < 3; i++)
                {
                    int before = Get<int>("selected");
                    yield return Until(() => Get<int>("selected") != before);
                    highlighted.Add(Get<int>("selected"));
                }
                pad.Stick(false, 0, 1);
                // Held up from entry 0, the first change must land on 2, so the menu wraps the
                // other way too.
                yield return Until(() => Get<int>("selected") != 0);
                pad.Stick(false, 0, 0);
                Assert.Equal(new[] { 1, 2, 0 }, highlighted);
                Assert.Equal(2, Get<int>("selected"));

                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.credits, State);
                yield return Tap(Buttons.B);
                Assert.Equal(Game1.GameState.menu, State);
                // Thirty-five frames of down are expected to move one step, to the entry that
                // opens controls.
                yield return HoldStick(false, 0, -1, 35);
                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.controls, State);
                yield return Tap(Buttons.B);
                Assert.Equal(Game1.GameState.menu, State);

                // Waits for menuTime to pass half a second, as ToRound does before pressing A, and
                // then expects B to return to startMenu.
                yield return Until(() => Get<double>("menuTime") > .5);
                yield return Tap(Buttons.B);
                Assert.Equal(Game1.GameState.startMenu, State);
            }
        }
    }
}
