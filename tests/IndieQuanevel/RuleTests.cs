/*
 * Checks the rules that Game1's play rests on by driving a level, reading private fields by name
 * and sampling drawn pixels. The wheel locks when no direction is held, a jump needs ground
 * contact, and the wheel can pass through the goal. A screen switch or exit takes effect once, new
 * background music stops the old, and the end panel freezes the level clock and prints the time as
 * minutes, seconds and tenths. The private Text screen draws a reference string for that last
 * check.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Joints;
using Indie_Quanevel;
using Indie_Quanevel.GSMan;
using Indie_Quanevel.Levels;
using Xunit;

namespace Tests.IndieQuanevel
{
    /// <summary>The rules that play rests on.</summary>
    public class RuleTests
    {
        [Fact]
        public void TheWheelIsLockedWhileNoDirectionIsHeld()
        {
            using (Play p = new Play())
            {
                L1 level = p.Start(new L1());
                RevoluteJoint axle = Play.Get<RevoluteJoint>(Play.Get<Player>(level, "player"), "axle");
                // Two seconds let the player settle first; after that the axle angle must not
                // change over a further second, to one decimal.
                p.Seconds(2);
                float angle = axle.JointAngle;
                p.Seconds(1);
                Assert.Equal(angle, axle.JointAngle, 1);

                // Half a second of Right must turn the axle by more than one radian, and after the
                // release it must lock again at its new angle.
                p.Seconds(.5, Keys.Right);
                Assert.True(Math.Abs(axle.JointAngle - angle) > 1);
                angle = axle.JointAngle;
                p.Seconds(1);
                Assert.Equal(angle, axle.JointAngle, 1);
            }
        }

        [Fact]
        public void TheJumpWorksOnlyWhileTheWheelTouchesSomething()
        {
            using (Play p = new Play())
            {
                Body player = Play.Get<Player>(p.Start(new L1()), "player").body;
                float y = player.Position.Y;
                // W is tapped right after the level starts, before the wheel touches anything, so
                // the body keeps falling (Y grows). After a second it rests, and an Up tap must
                // lift it more than 10 units; both W and Up act as jump.
                p.Tap(Keys.W);
                p.Seconds(.2);
                Assert.True(player.Position.Y > y);

                p.Seconds(1);
                y = player.Position.Y;
                p.Tap(Keys.Up);
                p.Seconds(.2);
                Assert.True(player.Position.Y < y - 10);
            }
        }

        [Fact]
        public void TheWheelPassesThroughTheGoal()
        {
            using (Play p = new Play())
            {
                L1 level = p.Start(new L1());
                Player player = Play.Get<Player>(level, "player");
                Vector2 goal = Play.Get<Goal>(level, "goal").Position;
                // The body sits 10 units above the goal with the wheel on it. After two updates
                // the goal has neither counted as a surface nor ended the level, unlike the body
                // touching it in the game tests.
                player.body.Position = goal - new Vector2(0, 10);
                Play.Get<Body>(player, "wheelBody").Position = goal;
                p.Run(2);
                Assert.False(Play.Get<bool>(player, "onSurface"));
                Assert.IsType<L1>(p.Top);
            }
        }

        [Fact]
        public void AScreenSwitchedTwiceOrReusedAddsItsNextScreenOnce()
        {
            using (Play p = new Play())
            {
                Screen title = p.Top;
                Screen inst = new InstScreen();
                // Two switches to the same screen, then one update, must leave exactly one copy of
                // it with the title gone.
                title.SwitchScreens(inst);
                title.SwitchScreens(inst);
                p.Run(1);
                Assert.Equal(new[] { inst }, p.Manager.screens);

                // Re-adding the title, which has already switched once, and exiting it must remove
                // it without adding the instructions a second time.
                p.Manager.AddScreen(title);
                title.ExitScreen();
                p.Run(1);
                Assert.Equal(new[] { inst }, p.Manager.screens);
            }
        }

        [Fact]
        public void BackgroundMusicPlayedAgainStopsTheMusicBefore()
        {
            using (Play p = new Play())
            {
                SoundEffect music = p.Game.Content.Load<SoundEffect>("music");
                p.Manager.PlayBackgroundMusic(music, true);
                SoundEffectInstance first = Play.Get<SoundEffectInstance>(p.Manager, "backgroundMusicInstance");
                // The second call must stop the instance that the first one started.
                p.Manager.PlayBackgroundMusic(music, true);
                Assert.Equal(SoundState.Stopped, first.State);
            }
        }

        [Fact]
        public void ThePanelShowsTheLevelBeneathButStopsItsClock()
        {
            using (Play p = new Play())
            {
                L1 level = p.Start(new L1());
                Body player = Play.Get<Player>(level, "player").body;
                p.Seconds(1);
                // A panel with zero time is pushed over the running level after a second; the
                // level's levelTime must then stay frozen while updates go on.
                p.Manager.AddScreen(new LevelEndPanel(TimeSpan.Zero, null));
                TimeSpan time = Play.Get<TimeSpan>(level, "levelTime");
                p.Seconds(1);
                Assert.Equal(time, Play.Get<TimeSpan>(level, "levelTime"));
                // A red channel above 200 at the player's position is taken as the level still
                // being drawn beneath the panel.
                Assert.True(p.Pixel((int)player.Position.X, (int)player.Position.Y).R > 200);
            }
        }

        /// <summary>Draws a text where the panel draws its time.</summary>
        class Text : Screen
        {
            readonly string text;
            public Text(string text) : base(TimeSpan.Zero, TimeSpan.Zero, true, true) { this.text = text; }
            public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
            {
                SpriteFont font = manager.game.Content.Load<SpriteFont>("Fonts/endgamescorefont");
                // The text is centred on x 320 by subtracting half its measured width, at y 200,
                // in the panel's font.
                spriteBatch.DrawString(font, text, new Vector2(320 - font.MeasureString(text).X / 2f, 200), Color.White);
            }
        }

        [Fact]
        public void ThePanelWritesTheTimeAsMinutesSecondsAndTenthsOverTheLevel()
        {
            using (Play p = new Play())
            {
                Rectangle line = new Rectangle(0, 200, 640, 60);
                p.Manager.screens.Clear();
                // 65.43 s should read "1:5.4": 1 minute, 5 seconds with no leading zero, and 4
                // tenths, with the hundredths dropped.
                p.Manager.AddScreen(new Text("1:5.4"));
                Color[] expected = p.Shot(line);
                p.Start(new L3());
                p.Manager.AddScreen(new LevelEndPanel(TimeSpan.FromSeconds(65.43), null));
                Color[] shot = p.Shot(line);
                // Only whether a pixel is pure white is compared, so the level background behind
                // the panel's text does not matter.
                for (int i = 0; i < shot.Length; i++)
                    Assert.Equal(expected[i] == Color.White, shot[i] == Color.White);
            }
        }
    }
}
