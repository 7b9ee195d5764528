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
    // Runs the real Game1 as Program.Main does, driven by a script: each condition that the script yields is asked
    // once a frame, after the game's own Update, and the script goes on once it holds; a yielded script runs in place.
    public abstract class GameTest
    {
        protected Game1 game;
        protected VirtualPad pad;
        protected PlayerIndex padIndex;
        /// <summary>
        /// Holds every game so none reaches the finalizer (see the comment in Play).
        /// </summary>
        static readonly List<Game1> played = new List<Game1>();

        static GameTest()
        {
            // The save device writes under LocalApplicationData, which follows XDG_DATA_HOME. This
            // sends every save made by these tests to a temp folder per process. It is set before
            // any game is made.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "cataclysm-tests-" + Environment.ProcessId));
        }

        class Driver : GameComponent
        {
            readonly Action step;
            public Driver(Game game, Action step) : base(game) { this.step = step; }
            public override void Update(GameTime gameTime) { step(); }
        }

        // A new run of the program: trial mode on, nobody signed in, no save device chosen yet
        protected void Play(Func<IEnumerable<object>> script, int padNumber = 1)
        {
            Global.SaveDevice = null;
            // These are statics, so they carry over from the last test unless reset here.
            Guide.IsTrialMode = true;
            Guide.IsVisible = false;
            Guide.SignInsShown = 0;
            Guide.MarketplaceShownTo = null;
            Gamer.SignedInGamers.Clear();
            // Neither disposed, as Program.Main's using would, nor left to the finalizer's thread: after either, the next
            // game in this process crashes in Mesa's software GL (SDL_Quit, or Xlib from two threads)
            game = new Game1();
            played.Add(game);
            try
            {
                // Each pad plugged in takes the next PlayerIndex. pad keeps only the last one,
                // which is at padNumber - 1.
                for (int i = 0; i < padNumber; i++)
                    pad = new VirtualPad();
                var scripts = new Stack<IEnumerator<object>>();
                scripts.Push(script().GetEnumerator());
                padIndex = (PlayerIndex)(padNumber - 1);
                // The first wait holds the script until MonoGame sees the pad.
                Func<bool> wait = () => GamePad.GetState(padIndex).IsConnected;
                int frames = 0;
                game.Components.Add(new Driver(game, () =>
                {
                    // 3600 Updates is about a minute at 60 per second. The failed assert leaves
                    // Run as an exception, and the finally still runs.
                    Assert.True(++frames < 3600, "script timed out");
                    // Runs script steps in this same Update until a condition is false; only a
                    // false condition hands the frame back to the game.
                    while (wait())
                    {
                        if (scripts.Count == 0) { game.Exit(); return; }
                        if (!scripts.Peek().MoveNext()) { scripts.Pop(); continue; }
                        // Anything yielded must be an IEnumerable<object> or a Func<bool>; any
                        // other value makes the cast throw.
                        if (scripts.Peek().Current is IEnumerable<object> nested)
                            scripts.Push(nested.GetEnumerator());
                        else
                            wait = (Func<bool>)scripts.Peek().Current;
                    }
                }));
                game.Run();
            }
            finally
            {
                // Unplugged even after a failure, so the next test's pads start again at
                // PlayerIndex.One.
                VirtualPad.UnplugAll();
                game.Content.Unload();
            }
        }

        // Waits n Updates
        protected static Func<bool> Frames(int n)
        {
            // Asked once right away and then once per Update. Frames(2) answers false, false, then
            // true, so each Func counts down only once.
            return () => n-- <= 0;
        }

        protected static Func<bool> Until(Func<bool> condition)
        {
            return condition;
        }

        // Holds a button down for the Updates of one frame
        protected IEnumerable<object> Tap(Buttons button)
        {
            pad.Set(button, true);
            // Waits for the game's own reading, so the press spans at least one Update that sees
            // it.
            yield return Until(() => GamePad.GetState(padIndex).IsButtonDown(button));
            pad.Set(button, false);
            yield return Until(() => GamePad.GetState(padIndex).IsButtonUp(button));
        }

        protected IEnumerable<object> HoldStick(bool right, float x, float y, int frames)
        {
            pad.Stick(right, x, y);
            yield return Frames(frames);
            pad.Stick(right, 0, 0);
            yield return Frames(1);
        }

        // Title, Start, Play, then X on the intel screen: the round's first frame, still in its 6 s count-in
        protected IEnumerable<object> ToRound()
        {
            yield return Tap(Buttons.Start);
            yield return Until(() => Get<double>("menuTime") > .5);
            yield return Tap(Buttons.A);
            yield return Tap(Buttons.X);
            Assert.Equal(Game1.GameState.gamePlay, State);
        }

        static FieldInfo Field(object on, string field)
        {
            // A wrong field name gives null here, and Get or Set then throws
            // NullReferenceException.
            return on.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }

        protected T Get<T>(string field, object from = null)
        {
            from = from ?? game;
            // The cast unboxes, so T must be the field's exact type: reading a double field as int
            // throws.
            return (T)Field(from, field).GetValue(from);
        }

        protected void Set(string field, object value, object on = null)
        {
            on = on ?? game;
            Field(on, field).SetValue(on, value);
        }

        protected Game1.GameState State { get { return Get<Game1.GameState>("currentState"); } }
        protected Player Robot { get { return Get<Player>("robot"); } }
    }
}
