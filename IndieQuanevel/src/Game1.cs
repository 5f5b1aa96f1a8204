using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Indie_Quanevel.GSMan;

namespace Indie_Quanevel
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        ScreenManager scMan;
        RenderTarget2D renTarget;
        SoundEffect music;
        SoundEffectInstance musicInstance;
        Vector2 viewScale, viewOffset;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            InputHelper.Initialize();
            graphics.PreferredBackBufferWidth = GameSettings.drawWidth;
            graphics.PreferredBackBufferHeight = GameSettings.drawHeight;
            graphics.ApplyChanges();

            scMan = new ScreenManager(this);
            scMan.AddScreen(new TitleScreen());

            // Scale by whichever axis fits tighter, so the fixed game area keeps its aspect ratio
            // inside the window. At 640x480 both ratios are 1.
            float vertical_scale = (float)GameSettings.drawHeight / (float)GameSettings.gameHeight;
            float horizontal_scale = (float)GameSettings.drawWidth / (float)GameSettings.gameWidth;
            if (horizontal_scale > vertical_scale)
            {
                horizontal_scale = vertical_scale;
            }
            else
            {
                vertical_scale = horizontal_scale;
            }

            viewScale = new Vector2(horizontal_scale, vertical_scale);
            // Center the scaled image. For example, a 1280x720 window gives scale 1.5, a 960x720
            // image, and an offset of (160, 0).
            viewOffset = new Vector2((GameSettings.drawWidth - horizontal_scale * GameSettings.gameWidth) / 2,
                                       (GameSettings.drawHeight - vertical_scale * GameSettings.gameHeight) / 2);

			// Every screen draws into this fixed game-size target. Draw then stretches it onto the
			// back buffer using viewScale and viewOffset.
			renTarget = new RenderTarget2D(
				GraphicsDevice,
				GameSettings.gameWidth,
				GameSettings.gameHeight,
				false,
				GraphicsDevice.PresentationParameters.BackBufferFormat,
				DepthFormat.None,
				0,
				RenderTargetUsage.PreserveContents);
			
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // This loops for the whole run and does not use ScreenManager's background music, so
            // stopping that music does not stop this.
            music = Content.Load<SoundEffect>("music");
            musicInstance = music.CreateInstance();
            musicInstance.IsLooped = true;
            musicInstance.Play();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Input has to be refreshed before any screen reads it, or "just pressed" and "just
            // released" checks would compare stale states.
            InputHelper.Update();
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();
            scMan.UpdateScreens(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // render on render target
            GraphicsDevice.SetRenderTarget(renTarget);            
            // Deferred draws the sprites in the order of the calls, so what a screen draws later
            // lies on top.
            spriteBatch.Begin(SpriteSortMode.Deferred,
                                BlendState.AlphaBlend,
                                SamplerState.PointClamp,
                                DepthStencilState.Default,
                                RasterizerState.CullNone);

            // The clear happens after Begin, but a SpriteBatch only sends its sprites at End, so
            // the clear still comes before the sprites.
            GraphicsDevice.Clear(Color.Black);
            scMan.DrawScreens(spriteBatch, gameTime);

            spriteBatch.End();

            // render to screen
            GraphicsDevice.SetRenderTarget(null);
            // This color shows only in the letterbox bars outside the scaled game area.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin(SpriteSortMode.BackToFront,
                                BlendState.AlphaBlend,
                                SamplerState.PointClamp,
                                DepthStencilState.Default,
                                RasterizerState.CullNone);

            spriteBatch.Draw(renTarget, viewOffset, null, Color.White, 0, Vector2.Zero, viewScale, SpriteEffects.None, 0);

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
