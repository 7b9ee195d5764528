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
            IEnumerable<Func<bool>> Script()
            {
                yield return Frames(5);
                Assert.Equal(Game1.GameState.startMenu, State);
                Assert.Equal(1280, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(720, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Console.WriteLine(game.GraphicsDevice.Viewport + " " + game.Window.ClientBounds);
                Assert.Equal("startMenu", Get<Texture2D>("mainMenu").Name);
                Assert.NotNull(Get<SpriteFont>("text6"));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }
    }
}
