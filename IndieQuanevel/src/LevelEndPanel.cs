/*
 * Shows the result over a finished level: a faint dark overlay, the level time and a prompt
 * texture, while the level stays drawn underneath but stops updating. Releasing Space clears every
 * screen from the manager and starts the next level, or a closing screen when there is none.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Indie_Quanevel.GSMan;

namespace Indie_Quanevel
{
    class LevelEndPanel : Screen
    {
        Level nextLevel;

        TimeSpan levelTime;
        TimeSpan screenTime;

        Texture2D backTex;
        Texture2D spaceTex;

        SpriteFont scoreFont;

        /// <summary>
        /// Passing false for blocksDraw and true for blocksUpdate keeps the level visible beneath
        /// the panel while freezing it.
        /// </summary>
        public LevelEndPanel(TimeSpan time, Level nextLevel)
            : base(TimeSpan.Zero, TimeSpan.Zero, false, true)
        {
            this.nextLevel = nextLevel;

            levelTime = time;
            screenTime = TimeSpan.Zero;
        }

        public override void LoadContent(ContentManager Content)
        {
            backTex = Content.Load<Texture2D>("pixel");
            scoreFont = Content.Load<SpriteFont>("Fonts/endgamescorefont");
            spaceTex = Content.Load<Texture2D>("space");

            base.LoadContent(Content);
        }

        public override void Update(GameTime gameTime)
        {
            if (InputHelper.KeyJustReleased(Microsoft.Xna.Framework.Input.Keys.Space))
            {
                // Clearing the list directly drops the level and this panel at once, with no exit
                // transitions.
                manager.screens.Clear();
                if (nextLevel != null)
                {
                    manager.AddScreen(nextLevel);
                }
                else
                {
                    manager.AddScreen(new MoreToComeScreen());
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The pixel texture is stretched over the whole game area with alpha 30, darkening the
            // level only slightly.
            spriteBatch.Draw(backTex, new Rectangle(0, 0, GameSettings.gameWidth, GameSettings.gameHeight), new Color(0, 0, 0, 30));
            // Minutes, seconds and tenths with no zero padding, e.g. 1 min 5 s 432 ms shows as
            // 1:5.4.
            string levelTimeString = levelTime.Minutes + ":" + levelTime.Seconds + "." + (levelTime.Milliseconds / 100);
            spriteBatch.DrawString(scoreFont, levelTimeString, new Vector2(GameSettings.gameWidth / 2f - scoreFont.MeasureString(levelTimeString).X / 2f, 200), Color.White);
            spriteBatch.Draw(spaceTex, new Vector2(GameSettings.gameWidth / 2f - spaceTex.Width / 2f, GameSettings.gameHeight - 50), Color.White);
            base.Draw(gameTime, spriteBatch);
        }
    }
}
