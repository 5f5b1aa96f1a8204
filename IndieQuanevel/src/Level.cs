/*
 * Runs one playable level as a screen. The constructor builds a Farseer world with downward
 * gravity, the tumbler, the player and the goal, then calls SetUpLevel so a subclass can add
 * platforms, rolling mines and loose blocks through the Add methods. Positions given to the
 * constructor and the Add methods are offsets from the centre of the game area. Each frame Update
 * advances the level clock and steps the shared world, and Draw paints every object and the level
 * name. A player touching the goal stacks an end panel carrying the elapsed time and the next
 * level.
 */
using System;
using System.Collections.Generic;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Common;
using Indie_Quanevel.GSMan;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Collision;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics.Contacts;

namespace Indie_Quanevel
{
    abstract class Level : Screen
    {
        public World world { get; private set; }
        Level nextLevel;
        TimeSpan levelTime;
        string levelName;
        SpriteFont nameFont;

        Tumbler tumbler;
        Player player;
        Goal goal;

        /// <summary>
        /// Passed to the tumbler and to every platform, where it becomes the platform body's
        /// angular velocity.
        /// </summary>
        protected float spinSpeed;

        List<Platform> platforms;
        List<RollingMine> rollingMines;
        List<LooseBlock> looseBlocks;

        /// <summary>
        /// nextLevel may be null; the end panel then moves on to a closing screen instead of
        /// another level.
        /// </summary>
        public Level(string levelName, Vector2 playerStartPosition, Vector2 goalPosition, float spinSpeed, Level nextLevel)
            : base(TimeSpan.Zero, TimeSpan.Zero, true, true)
        {
            this.spinSpeed = spinSpeed;

            levelTime = TimeSpan.Zero;

            this.nextLevel = nextLevel;

            this.levelName = levelName;

            // Gravity points down the screen, since screen y grows downward; every body in this
            // level is created in this one world.
            world = new World(Vector2.UnitY * 250f);

            tumbler = new Tumbler(world, spinSpeed, this);
            // Player and goal positions are offsets from the centre of the game area, so (0,25)
            // puts the player 25 units below centre.
            player = new Player(world, new Vector2(GameSettings.gameWidth / 2f, GameSettings.gameHeight / 2f) + playerStartPosition);
            goal = new Goal(world, goalPosition + new Vector2(GameSettings.gameWidth / 2f, GameSettings.gameHeight / 2f));
            // The handler sits on the goal's first fixture, so OnHitGoal gets that fixture as f1
            // and the touching fixture as f2.
            goal.body.FixtureList[0].OnCollision += OnHitGoal;
            // Welding the goal to the tumbler's body makes it turn with the tumbler instead of
            // falling under gravity.
            JointFactory.CreateWeldJoint(world, tumbler.body, goal.body, goalPosition, Vector2.Zero);

            // These lists must exist before SetUpLevel runs, because the Add methods append to
            // them.
            platforms = new List<Platform>();
            rollingMines = new List<RollingMine>();
            looseBlocks = new List<LooseBlock>();

            // SetUpLevel is virtual and called from this constructor, so a subclass override runs
            // before that subclass's own constructor body.
            SetUpLevel();
        }

        public virtual void SetUpLevel()
        {

        }

        public override void LoadContent(ContentManager Content)
        {
            tumbler.LoadContent(Content);
            player.LoadContent(Content);

            nameFont = Content.Load<SpriteFont>("Fonts/leveltitle");


            Vertices vertices = PolygonTools.CreateRectangle(8, 8);
            PolygonShape square = new PolygonShape(vertices);

            Vertices vertices2 = PolygonTools.CreateCircle(8, 16);
            PolygonShape circle = new PolygonShape(vertices2);

            // Objects added in SetUpLevel get their textures only here, so Draw depends on
            // LoadContent having run first.
            foreach (Platform platform in platforms)
            {
                platform.LoadContent(Content);
            }

            foreach (RollingMine mine in rollingMines)
            {
                mine.LoadContent(Content);
            }

            foreach (LooseBlock block in looseBlocks)
            {
                block.LoadContent(Content);
            }

            goal.LoadContent(Content);

            base.LoadContent(Content);
        }

        public override void Update(GameTime gameTime)
        {
            // The clock stops once the goal is reached: the end panel then blocks this level's
            // updates.
            levelTime += gameTime.ElapsedGameTime;
            player.Update(gameTime);

            // Stepping by the frame's elapsed seconds moves every body, including kinematic
            // platforms turning at their set angular velocity; the player is updated before the
            // step and the goal after it.
            world.Step((float)gameTime.ElapsedGameTime.TotalSeconds);

            goal.Update(gameTime);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            tumbler.Draw(spriteBatch);
            player.Draw(spriteBatch);
            foreach (Platform platform in platforms)
            {
                platform.Draw(spriteBatch);
            }

            foreach (RollingMine mine in rollingMines)
            {
                mine.Draw(spriteBatch);
            }

            foreach (LooseBlock block in looseBlocks)
            {
                block.Draw(spriteBatch);
            }

            goal.Draw(spriteBatch);

            // The upper-cased name is right-aligned by subtracting its measured width, e.g. a game
            // width of 800 and text 200 wide give x = 550, leaving a 50-unit margin.
            spriteBatch.DrawString(nameFont, levelName.ToUpper(), new Vector2(GameSettings.gameWidth - 50 - nameFont.MeasureString(levelName.ToUpper()).X, 50), new Color(20, 20, 20));

            base.Draw(gameTime, spriteBatch);
        }

        /// <summary>
        /// Here position is the top-left corner; Platform adds half the size to find the centre.
        /// </summary>
        public void AddPlatform(Vector2 position, int width, int height)
        {
            platforms.Add(new Platform(world, position, width, height, spinSpeed));
        }

        public void AddPlatform(Vector2 topLeft, Vector2 bottomRight)
        {
            platforms.Add(new Platform(world, topLeft, bottomRight, spinSpeed));
        }

        /// <summary>
        /// Takes the four edges as integers, e.g. (0, -70, 50, -50) makes a 50 by 20 platform.
        /// </summary>
        public void AddPlatform(int left, int top, int right, int bottom)
        {
            platforms.Add(new Platform(world, new Vector2(left, top), new Vector2(right, bottom), spinSpeed));
        }

        public void AddRollingMine(Vector2 position)
        {
            rollingMines.Add(new RollingMine(world, position));
        }

        public void AddLooseBlock(Vector2 topLeft, Vector2 bottomRight)
        {
            // Width and height are truncated to whole units, e.g. (1,-50) to (50,-31) gives a 49
            // by 19 block.
            looseBlocks.Add(new LooseBlock(world, topLeft, (int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y)));
        }

        //applies the transformation needed to get out of spinning space
        public Vector2 RotateToSpace(Vector2 origLocation)
        {
            // Rotates the point about (0,0) by the tumbler's current angle, e.g. an angle of pi/2
            // maps (1,0) to (0,1); the point is not shifted, so pass it as an offset.
            return new Vector2(
                (float)(Math.Cos(tumbler.Rotation) * (origLocation.X)
                - Math.Sin(tumbler.Rotation) * (origLocation.Y)),
                (float)(Math.Sin(tumbler.Rotation) * (origLocation.X)
                + Math.Cos(tumbler.Rotation) * (origLocation.Y))
                );
        }

        public bool OnHitGoal(Fixture f1, Fixture f2, Contact manifold)
        {
            // Only a contact with the player's first fixture counts; mines, blocks and other
            // bodies touching the goal are ignored.
            if (f2 == player.body.FixtureList[0])
            {
                // The panel receives the time so far and the next level, and the manager stacks it
                // over this level.
                manager.AddScreen(new LevelEndPanel(levelTime, nextLevel));
            }

            // Returning false tells Farseer to disable this contact, so nothing bounces off or
            // rests on the goal.
            return false;
        }
    }
}
