/*
 * Drives a MonoGame game frame by frame through reflection. Run calls the game's own Update with a
 * GameTime that grows by a fixed frame each call, and Draw draws at the current Time. Hold
 * replaces the keys that MonoGame's Keyboard reports. Get and Set reach private fields by name
 * anywhere up the base chain. Held keys stay held across calls until the next Hold. Dispose
 * releases them before disposing the game.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Tests
{
    /// <summary>
    /// Runs a game under Xvfb at 60 updates a second of game time, holding keys the way SDL
    /// reports them to MonoGame's Keyboard.
    /// </summary>
    abstract class GameDriver<TGame> : IDisposable where TGame : Game
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// TicksPerSecond / 60 is integer division: 10,000,000 / 60 gives 166,666 ticks, so sixty
        /// frames add up to 9,999,960 ticks, 40 ticks short of a second.
        /// </summary>
        static readonly TimeSpan Frame = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);

        public TGame Game;
        public TimeSpan Time;

        /// <summary>
        /// GetField on a type does not return private fields declared in its base classes, so the
        /// lookup walks from the runtime type up the base chain. The nearest declaration of the
        /// name wins, and a name found nowhere throws MissingFieldException.
        /// </summary>
        static FieldInfo Field(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Any);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(field);
        }

        public static T Get<T>(object o, string field) { return (T)Field(o, field).GetValue(o); }

        public static void Set(object o, string field, object value) { Field(o, field).SetValue(o, value); }

        public static void Hold(params Keys[] keys)
        {
            // Keyboard's non-public SetKeys gets a fresh list of exactly these keys, so a call
            // with none releases every key. The state is static and lasts until the next call.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>Runs the given number of updates while the keys are held.</summary>
        public void Run(int frames, params Keys[] keys)
        {
            Hold(keys);
            for (int i = 0; i < frames; i++)
            {
                Time += Frame;
                // Time moves on before Update, so the first update already sees one frame of total
                // time. Update and Draw are protected on Game, hence the non-public binding flags.
                typeof(TGame).GetMethod("Update", Any).Invoke(Game, new object[] { new GameTime(Time, Frame) });
            }
        }

        /// <summary>
        /// Seconds become whole updates by rounding: 3.9 s gives 234 updates and 0.25 s gives 15.
        /// </summary>
        public void Seconds(double s, params Keys[] keys) { Run((int)Math.Round(s * 60), keys); }

        public void Draw()
        {
            typeof(TGame).GetMethod("Draw", Any).Invoke(Game, new object[] { new GameTime(Time, Frame) });
        }

        public void Dispose()
        {
            // Keys are released first because the keyboard state outlives this game and would
            // otherwise still be held in the next test's game.
            Hold();
            Game.Dispose();
        }
    }
}
