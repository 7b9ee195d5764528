/*
 * Checks on a running game, through reflection, that a one-shot poof plays out and leaves
 * poofList, and that the player's walk cycle wraps back to its first frame instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace Apocalypse.Tests
{
    public class AnimationTests : GameTest
    {
        [Fact]
        public void APoofPlaysItsTwelveFramesThenIsRemoved()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                var poofs = Get<List<Animation>>("poofList");
                game.addPoof(new Vector2(300, 300));
                yield return Frames(17);
                // Seventeen Updates after addPoof the poof shows index 11, its last frame, and the
                // eighteenth Update removes it from poofList.
                Assert.Equal(11, Get<int>("currentFrame", Assert.Single(poofs)));
                yield return Frames(1);
                Assert.Empty(poofs);
            }
        }

        [Fact]
        public void TheWalkCycleKeepsLooping()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return ToRound();
                pad.Stick(false, 1, 0);
                yield return Until(() => Robot.isWalking);
                Animation walk = Robot.playerAnimation;
                // The robot's animation is the same object the game holds as playerAnimation2, so
                // reading its currentFrame reads the game's own walk cycle.
                Assert.Same(game.playerAnimation2, walk);
                var frames = new List<int>();
                for (int i = 0; i < 60; i++)
                {
                    yield return Frames(1);
                    frames.Add(Get<int>("currentFrame", walk));
                }
                // A second of 80 ms frames: past the eighth frame and round to the first again
                Assert.True(walk.Active);
                // Skips to the first 7, then past the run of 7s. The sample after that must be 0,
                // which shows a wrap rather than a stop.
                Assert.Equal(0, frames.SkipWhile(f => f != 7).SkipWhile(f => f == 7).First());
            }
        }
    }
}
