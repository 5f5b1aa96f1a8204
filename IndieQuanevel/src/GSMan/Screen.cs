using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Indie_Quanevel.GSMan
{
    /// <summary>
    /// Base for anything the screen manager stacks; tracks a transition state and progress from 0
    /// (hidden) to 1 (fully shown), advanced each Update.
    /// </summary>
    public abstract class Screen
    {

        public ScreenManager manager;  // The screen manager this screen is managed in.
        protected ScreenState screenState = ScreenState.Hidden;

        public double transitionProgress = 0;  // How far through the transition we are (0 = beginning, 1 = end)
        /// <summary>
        /// Progress 0..1 mapped onto 0..255, e.g. 0.5 gives 127 after the cast truncates.
        /// </summary>
        public byte transitionAlpha
        {
            get { return (byte)(transitionProgress * 255); }
        }

        /// <summary>
        /// Screens to add once this one finishes exiting through SwitchScreens.
        /// </summary>
        Screen[] movingOntoScreens;

        public bool blocksUpdate = true;  // Defines whether the update loop should run for screens beneath this one
        public bool blocksDraw = true;    // Defines whether the draw loop should run for screens beneath this one

        public bool contentLoaded = false;  // Defines whether this screen's content has been loaded
        public bool initialized = false;  // Defines whether this screen has been initialized

        public TimeSpan transitionOnTime = TimeSpan.Zero;  // How long the transition onto this screen takes (def. 0)
        public TimeSpan transitionOffTime = TimeSpan.Zero;  // How long the transition off this screen takes (def. 0)

        protected bool removeOnTransitionOut = true;  // Defines whether this screen should be removed when its transition off ends

        public event EventHandler onFinishedEntering;
        public event EventHandler onFinishedExiting;

        public Screen(TimeSpan transOnTime, TimeSpan transOffTime, bool blocksDraw, bool blocksUpdate)
        {
            transitionOnTime = transOnTime;
            transitionOffTime = transOffTime;
            this.blocksDraw = blocksDraw;
            this.blocksUpdate = blocksUpdate;
        }

        //Initialize this screen's content (instantiate objects and set default variable values)
        public virtual void Initialize()
        {
            initialized = true;
        }

        // Load this screen's content (Called when the screen is entered, may be called multiple times)
        public virtual void LoadContent(ContentManager Content)
        {
            contentLoaded = true;
        }

        //Draw this screen
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

        }

        //Update this screen and handle state changes
        public virtual void Update(GameTime gameTime)
        {
            switch (screenState)
            {
                case ScreenState.Hidden:
                    transitionProgress = 0;
                    break;
                case ScreenState.Entering:
                    // A zero transitionOnTime divides by zero, which for doubles gives +Infinity,
                    // so the first frame of Entering jumps straight to 1.
                    transitionProgress += gameTime.ElapsedGameTime.TotalMilliseconds / transitionOnTime.TotalMilliseconds;
                    // Progress is clamped to 1 and the event fires once, because the state leaves
                    // Entering in the same step.
                    if (transitionProgress >= 1)
                    {
                        transitionProgress = 1;
                        if (onFinishedEntering != null)
                        {
                            onFinishedEntering(this, new EventArgs());
                        }
                        screenState = ScreenState.Static;
                    }
                    break;
                case ScreenState.Static:
                    transitionProgress = 1;
                    break;
                case ScreenState.Exiting:
                    // Same zero-duration rule as entering: a zero transitionOffTime finishes the
                    // exit on the first frame.
                    transitionProgress -= gameTime.ElapsedGameTime.TotalMilliseconds / transitionOffTime.TotalMilliseconds;
                    if (transitionProgress <= 0)
                    {
                        transitionProgress = 0;
                        if (onFinishedExiting != null)
                        {
                            onFinishedExiting(this, new EventArgs());
                        }
                        screenState = ScreenState.Hidden;
                        // When SwitchScreens or ExitScreen also subscribed a handler that removes
                        // this screen, RemoveScreen runs twice.
                        if (removeOnTransitionOut)
                        {
                            manager.RemoveScreen(this);
                        }
                    }
                    break;
            }
        }

        public void SetScreenState(ScreenState state)
        {
            screenState = state;
        }

        //This function is used to enter a series of screens on top of a screen and remove the current screen on closing (in an animated fashion)
        public void SwitchScreens(Screen[] newScreens)
        {
            // The handler is taken off before it is added, so calling this twice switches once.
            screenState = ScreenState.Exiting;
            movingOntoScreens = newScreens;
            onFinishedExiting -= new EventHandler(SwitchScreenFinishedTransitioning);
            onFinishedExiting += new EventHandler(SwitchScreenFinishedTransitioning);
        }

        //Overload to allow switching to a single state
        public void SwitchScreens(Screen newScreen)
        {
            SwitchScreens(new Screen[] { newScreen });
        }

        //This function is used to exit from the current screen to the one below (in an animated fashion)
        public void ExitScreen()
        {
            // Each finished handler takes itself off, so a reused screen acts only on its latest
            // switch or exit.
            screenState = ScreenState.Exiting;
            onFinishedExiting -= new EventHandler(ExitScreenFinishedTransitioning);
            onFinishedExiting += new EventHandler(ExitScreenFinishedTransitioning);
        }

        //Finish switching screens
        private void SwitchScreenFinishedTransitioning(object sender, EventArgs e)
        {
            // This screen is removed before the new screens are added, so they go on whatever is
            // beneath it.
            onFinishedExiting -= new EventHandler(SwitchScreenFinishedTransitioning);
            manager.RemoveScreen(this);
            for (int i = 0; i < movingOntoScreens.Length; i++)
            {
                manager.AddScreen(movingOntoScreens[i]);
            }
        }

        //Finish exiting the screen
        private void ExitScreenFinishedTransitioning(object sender, EventArgs e){
            onFinishedExiting -= new EventHandler(ExitScreenFinishedTransitioning);
            manager.RemoveScreen(this);
        }

    }
}
