/*
 * Tests how a round reacts to the first upgrade under three gamer-services setups: trial with
 * nobody signed in, trial with a gamer allowed to buy, and trial off. PastFirstUpgrade is shared
 * by all three: it sets the points and puts the clock just above 7:59, then lets frames run. In
 * trial the round is cut at that point and the points are cleared. With trial off the round goes
 * on, and a visible Guide pauses it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Apocalypse.Tests
{
    public class XboxLiveTests : GameTest
    {
        // A little past the first upgrade: 7:59, then the clock runs below 7:59
        IEnumerable<object> PastFirstUpgrade()
        {
            // Points are set nonzero so the trial cases can show them cleared to 0.
            game.points = 500;
            Set("mTimer", 7.0);
            Set("sTimer", 59.2);
            yield return Frames(20);
        }

        [Fact]
        public void InTrialWithNobodySignedInTheRoundEndsOnNoProfileAndAAsksForSignIn()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                yield return PastFirstUpgrade();
                Assert.Equal(Game1.GameState.noProfileFound, State);
                Assert.Equal(0, game.points);
                // The minute timer is set back to 10 after the cut.
                Assert.Equal(10.0, Get<double>("mTimer"));
                yield return Tap(Buttons.A);
                Assert.Equal(Game1.GameState.startMenu, State);
                // A leaves for the title and opens sign-in exactly once.
                Assert.Equal(1, Guide.SignInsShown);
            }
        }

        [Fact]
        public void InTrialAGamerWhoMayBuySeesTheTrialAdAndTheMarketplaceAndStartGoesToTheTitle()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                // A gamer allowed to buy is signed in as player one, so the trial ad leads to the
                // marketplace for that player.
                Gamer.SignedInGamers.Add(new SignedInGamer { PlayerIndex = PlayerIndex.One, Privileges = { AllowPurchaseContent = true } });
                yield return ToRound();
                yield return PastFirstUpgrade();
                Assert.Equal(Game1.GameState.trial, State);
                Assert.Equal(0, game.points);
                Assert.Equal(PlayerIndex.One, Guide.MarketplaceShownTo);
                // Held as a player holds it, Start goes to the title, not on through it to the menu
                pad.Set(Buttons.Start, true);
                yield return Frames(6);
                pad.Set(Buttons.Start, false);
                yield return Frames(6);
                Assert.Equal(Game1.GameState.startMenu, State);
            }
        }

        [Fact]
        public void WithTrialOffTheRoundPlaysOnPastTheFirstUpgradeAndTheGuidePausesIt()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                Guide.IsTrialMode = false;
                yield return ToRound();
                yield return PastFirstUpgrade();
                Assert.Equal(Game1.GameState.gamePlay, State);
                Assert.Equal(7.0, Get<double>("mTimer"));
                Guide.IsVisible = true;
                yield return Frames(1);
                Assert.Equal(Game1.GameState.paused, State);
                // The minute timer stays at 7 across the paused frame.
                Assert.Equal(7.0, Get<double>("mTimer"));
            }
        }
    }
}
