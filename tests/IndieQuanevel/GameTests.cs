/*
 * Plays Game1 through Play and checks what a player sees and can do: the title with its blinking
 * prompt and looping music, the way from the title through the instructions to level 1, a level
 * turning with a drivable player and rolling mines, the run from each goal panel through levels 2
 * and 3 to the closing screen and back to the title, and Escape quitting. State is read from
 * private fields by name and drawing from back-buffer pixels, so renaming a field or moving a
 * drawn element breaks these tests.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using Indie_Quanevel;
using Indie_Quanevel.Levels;
using Xunit;

namespace Tests.IndieQuanevel
{
    /// <summary>What the platformer does, each played through Game1 as a player would.</summary>
    public class GameTests
    {
        [Fact]
        public void StartShowsTheTitleWithAPromptOnEvenSecondsAndLoopsTheMusic()
        {
            using (Play p = new Play())
            {
                Assert.Equal(new Point(640, 480), p.Game.Window.ClientBounds.Size);
                Assert.IsType<TitleScreen>(p.Top);
                SoundEffectInstance music = Play.Get<SoundEffectInstance>(p.Game, "musicInstance");
                Assert.True(music.IsLooped);
                Assert.Equal(SoundState.Playing, music.State);

                // Time is set directly rather than run, and each Pixel call draws a frame at that
                // time. At 2.5 s, an even whole second, the prompt at 320,310 differs from the
                // background at 10,10. At 3.5 s it matches the background.
                p.Time = TimeSpan.FromSeconds(2.5);
                Assert.NotEqual(p.Pixel(10, 10), p.Pixel(320, 310));
                p.Time = TimeSpan.FromSeconds(3.5);
                Assert.Equal(p.Pixel(10, 10), p.Pixel(320, 310));
            }
        }

        [Fact]
        public void ReleasingSpaceOnTheTitleShowsTheInstructionsAndLevel1AboutFourSecondsLater()
        {
            using (Play p = new Play())
            {
                // Holding Space for an update keeps the title; the switch comes on the update
                // where Space is released.
                p.Run(1, Keys.Space);
                Assert.IsType<TitleScreen>(p.Top);
                p.Run(1);
                Assert.IsType<InstScreen>(p.Top);
                // After the release, 3.9 s (234 updates) still shows the instructions, and 0.2 s
                // more (12 updates, 4.1 s in all) shows level 1.
                p.Seconds(3.9);
                Assert.IsType<InstScreen>(p.Top);
                p.Seconds(0.2);
                Assert.IsType<L1>(p.Top);
            }
        }

        [Fact]
        public void ALevelTurnsThePlayerDrivesTheMinesRollAndTheNameShowsTopRight()
        {
            using (Play p = new Play())
            {
                L1 level = p.Start(new L1());
                Body player = Play.Get<Player>(level, "player").body;
                Body mine = Play.Get<Body>(Play.Get<List<RollingMine>>(level, "rollingMines")[0], "body");
                Vector2 mineStart = mine.Position;

                p.Seconds(2);
                // Two seconds turn both the tumbler and the first platform to 0.3 radians, checked
                // to two decimals.
                Assert.Equal(.3f, Play.Get<Tumbler>(level, "tumbler").Rotation, 2);
                Assert.Equal(.3f, Play.Get<Body>(Play.Get<List<Platform>>(level, "platforms")[0], "body").Rotation, 2);
                // The goal is expected 50 units above the centre 320,240, turned by 0.3 rad: about
                // (334.8, 192.2). The next check asks RotateToSpace to turn (0, -50) to the same
                // place.
                Vector2 goal = new Vector2(320 + 50 * (float)Math.Sin(.3), 240 - 50 * (float)Math.Cos(.3));
                Assert.True(Vector2.Distance(goal, Play.Get<Goal>(level, "goal").Position) < 1);
                Assert.True(Vector2.Distance(goal, new Vector2(320, 240) + level.RotateToSpace(new Vector2(0, -50))) < 1);
                Assert.True(Vector2.Distance(mineStart, mine.Position) > 10);

                float x = player.Position.X;
                // D and Left both steer, so both key sets are accepted; each second must move the
                // body more than 20 units.
                p.Seconds(1, Keys.D);
                Assert.True(player.Position.X > x + 20);
                x = player.Position.X;
                p.Seconds(1, Keys.Left);
                Assert.True(player.Position.X < x - 20);

                // A pixel of colour 20,20,20 in the strip x 320 to 640, y 40 to 80 is taken as the
                // level's name drawn top right.
                Assert.Contains(new Color(20, 20, 20), p.Shot(new Rectangle(320, 40, 320, 40)));
            }
        }

        [Fact]
        public void TouchingTheGoalOpensThePanelAndSpaceGoesOnToLevel2Level3MoreToComeAndTheTitle()
        {
            using (Play p = new Play())
            {
                Level level = p.Start(new L1());
                foreach (Type next in new[] { typeof(L2), typeof(L3), typeof(MoreToComeScreen) })
                {
                    p.Seconds(1);
                    // Moving the player's body onto the goal and running one update must open the
                    // end panel over the level, which stays second from the top.
                    Play.Get<Player>(level, "player").body.Position = Play.Get<Goal>(level, "goal").Position;
                    p.Run(1);
                    Assert.IsType<LevelEndPanel>(p.Top);
                    Assert.Same(level, p.Manager.screens[p.Manager.screens.Count - 2]);
                    p.Tap(Keys.Space);
                    Assert.IsType(next, p.Top);
                    // For MoreToComeScreen the cast gives null, but the loop ends there and level
                    // is not used again.
                    level = p.Top as Level;
                }
                p.Tap(Keys.Space);
                Assert.IsType<TitleScreen>(p.Top);
            }
        }

        [Fact]
        public void EscapeQuits()
        {
            using (Play p = new Play())
            {
                bool quit = false;
                p.Game.Exiting += delegate { quit = true; };
                p.Run(1, Keys.Escape);
                // The update with Escape held does not itself raise Exiting; the check waits until
                // the game has run one more frame of its own.
                p.Game.RunOneFrame();
                Assert.True(quit);
            }
        }
    }
}
