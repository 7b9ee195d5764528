/*
 * Checks the first frames of a run: the game starts on the title screen at 1280 by 720, with its
 * menu texture and text6 font loaded and music playing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Apocalypse.Tests
{
    public class TitleTests : GameTest
    {
        [Fact]
        public void StartsOnTheTitleScreenWithAllContentLoaded()
        {
            Play(Script);
            IEnumerable<object> Script()
            {
                yield return Frames(2);
                Assert.Equal(Game1.GameState.startMenu, State);
                // The viewport bounds start at the origin and cover 1280 by 720.
                Assert.Equal(new Microsoft.Xna.Framework.Rectangle(0, 0, 1280, 720), game.GraphicsDevice.Viewport.Bounds);
                Assert.Equal("startMenu", Get<Texture2D>("mainMenu").Name);
                Assert.NotNull(Get<SpriteFont>("text6"));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }
    }
}
