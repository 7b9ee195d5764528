using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Apocalypse.Tests
{
    // Runs the real Game1 as Program.Main does, with a script that plays it one frame at a time: each condition the
    // script yields is asked once a frame, after the game's own Update, and the script goes on once it holds.
    public abstract class GameTest
    {
        protected Game1 game;
        protected VirtualPad pad;

        static GameTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "cataclysm-tests-" + Environment.ProcessId));
        }

        class Driver : GameComponent
        {
            readonly Action step;
            public Driver(Game game, Action step) : base(game) { this.step = step; }
            public override void Update(GameTime gameTime) { step(); }
        }

        // A fresh run of the program: trial mode on, nobody signed in, no save device chosen yet
        protected void Play(Func<IEnumerable<Func<bool>>> script, int padNumber = 1, int maxFrames = 3600)
        {
            Global.SaveDevice = null;
            Guide.IsTrialMode = true;
            Guide.IsVisible = false;
            Guide.SignInsShown = 0;
            Guide.MarketplaceShownTo = null;
            Gamer.SignedInGamers.Clear();
            using (game = new Game1())
            {
                try
                {
                    for (int i = 0; i < padNumber; i++)
                        pad = new VirtualPad();
                    IEnumerator<Func<bool>> steps = script().GetEnumerator();
                    Func<bool> wait = () => GamePad.GetState((PlayerIndex)(padNumber - 1)).IsConnected;
                    int frames = 0;
                    game.Components.Add(new Driver(game, () =>
                    {
                        Assert.True(++frames < maxFrames, "script timed out");
                        while (wait())
                        {
                            if (!steps.MoveNext()) { game.Exit(); return; }
                            wait = steps.Current;
                        }
                    }));
                    game.Run();
                }
                finally
                {
                    VirtualPad.UnplugAll();
                }
            }
        }

        protected static Func<bool> Frames(int n)
        {
            return () => n-- <= 0;
        }

        // Holds a button for a frame, then lets it go
        protected IEnumerable<Func<bool>> Tap(Buttons button)
        {
            pad.Set(button, true);
            yield return Frames(2);
            pad.Set(button, false);
            yield return Frames(2);
        }

        protected T Get<T>(string field, object from = null)
        {
            from = from ?? game;
            return (T)from.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(from);
        }

        protected void Set(string field, object value, object on = null)
        {
            on = on ?? game;
            on.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(on, value);
        }

        protected Game1.GameState State { get { return Get<Game1.GameState>("currentState"); } }
        protected Player Robot { get { return Get<Player>("robot"); } }
    }
}
