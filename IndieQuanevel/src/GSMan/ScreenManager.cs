using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Indie_Quanevel.GSMan
{
    /// <summary>
    /// Keeps screens in a list where the last one added is the top one. Drawing goes from the
    /// bottom up and updating goes from the top down.
    /// </summary>
    public class ScreenManager
    {
        public Game game;
        public List<Screen> screens = new List<Screen>();
        private List<Screen> screensToDraw = new List<Screen>();
        private List<Screen> screensToUpdate = new List<Screen>();

        SoundEffect backgroundMusic;
        SoundEffectInstance backgroundMusicInstance;
        bool backgroundMusicLoops;
        public bool backgroundMusicIsPlaying { get; private set; }

        public ScreenManager(Game game)
        {
            this.game = game;
            backgroundMusicIsPlaying = false;
            backgroundMusicLoops = false;
        }

        public void AddScreen(Screen screen)
        {
            // Set the manager before Initialize and LoadContent, so those calls can already use
            // it.
            screen.manager = this;
            if (!screen.initialized)
            {
                screen.Initialize();
            }
            if (!screen.contentLoaded)
                screen.LoadContent(game.Content);

            screens.Add(screen);
        }

        public void RemoveScreen(Screen screen)
        {
            screens.Remove(screen);
        }

        public void DrawScreens(SpriteBatch spriteBatch, GameTime gameTime)
        {
            foreach (Screen screen in screens)
            {
                // A screen that blocks drawing hides every screen below it, so only the topmost
                // blocking screen and those above it are drawn.
                if (screen.blocksDraw)
                    screensToDraw.Clear();

                screensToDraw.Add(screen);

            }
            foreach (Screen screen in screensToDraw)
            {
                screen.Draw(gameTime, spriteBatch);
            }
            screensToDraw.Clear();
        }

        public void UpdateScreens(GameTime gameTime)
        {
            // This copy in reverse order lets a screen remove itself or add another during Update
            // without changing the list being iterated.
            screensToUpdate = new List<Screen>();
            foreach (Screen screen in screens)
            {
                screensToUpdate.Insert(0, screen);
            }
            foreach (Screen screen in screensToUpdate)
            {
                screen.Update(gameTime);
                // The first screen that blocks updates stops screens beneath it from updating that
                // frame.
                if (screen.blocksUpdate)
                    break;
            }
            screensToUpdate.Clear();

        }

        public void PlayBackgroundMusic(SoundEffect song, bool loop)
        {
            backgroundMusicLoops = loop;
            backgroundMusic = song;

            // A fresh instance each call; the earlier one is stopped first.
            StopBackgroundMusic();
            backgroundMusicInstance = song.CreateInstance();

            if (backgroundMusicLoops)
                backgroundMusicInstance.IsLooped = true;

            backgroundMusicInstance.Play();
            backgroundMusicIsPlaying = true;
        }

        public void StopBackgroundMusic()
        {
            if (backgroundMusicIsPlaying)
            {
                backgroundMusicInstance.Stop();
                backgroundMusicIsPlaying = false;
            }
        }

    }

}
