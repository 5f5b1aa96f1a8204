using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Indie_Quanevel.GSMan
{
    /// <summary>
    /// Provides some methods to help with input handling.
    /// </summary>
    public static class InputHelper
    {
        /// <summary>
        /// The currently active keyboard state.
        /// </summary>
        public static KeyboardState keyboardState { get; private set; }

        /// <summary>
        /// The previously active keyboard state.
        /// </summary>
        public static KeyboardState oldKeyboardState { get; private set; }

        /// <summary>
        /// The current state of the gamepads.
        /// </summary>
        public static GamePadState[] gamePadState { get; private set; }

        /// <summary>
        /// The previous state of the gamepads.
        /// </summary>
        public static GamePadState[] oldGamePadState { get; private set; }

        /// <summary>
        /// The last known state of the mouse.
        /// </summary>
        public static MouseState mouseState { get; private set; }

        /// <summary>
        /// The previous state of the mouse.
        /// </summary>
        public static MouseState oldMouseState { get; private set; }

        /// <summary>
        /// The main active player used to access input methods. No input method allows 
        /// controller input from a non-active controller.
        /// </summary>
        public static PlayerIndex mainPlayer = PlayerIndex.One;

        /// <summary>
        /// Initialized the helper class for use, before any calls to Update().
        /// </summary>
        public static void Initialize()
        {
            keyboardState = Keyboard.GetState();
            oldKeyboardState = keyboardState;

            mouseState = Mouse.GetState();
            oldMouseState = mouseState;

            // Four slots indexed by PlayerIndex One to Four as 0 to 3.
            gamePadState = new GamePadState[4];
            oldGamePadState = new GamePadState[4];

            for (int i = 0; i < 4; i++)
            {
                gamePadState[i] = GamePad.GetState((PlayerIndex)i);
                oldGamePadState[i] = gamePadState[i];
            }
        }

        /// <summary>
        /// Updates the state of the helper class. Call once a frame to allow 
        /// for proper input detection.
        /// </summary>
        public static void Update()
        {
            // Must run exactly once per frame; a second call in the same frame clears every
            // just-pressed and just-released result.
            oldKeyboardState = keyboardState;
            keyboardState = Keyboard.GetState();

            oldMouseState = mouseState;
            mouseState = Mouse.GetState();

            for (int i = 0; i < 4; i++)
            {
                oldGamePadState[i] = gamePadState[i];
                gamePadState[i] = GamePad.GetState((PlayerIndex)i);
            }

        }

        /// <summary>
        /// Checks wether the provided key is currently pressed.
        /// </summary>
        /// <param name="key">Key to be checked.</param>
        /// <returns>True if the key is held, False otherwise.</returns>
        public static bool IsKeyDown(Keys key)
        {
            return keyboardState.IsKeyDown(key);
        }

        /// <summary>
        /// Checks if the provided key is not currently pressed.
        /// </summary>
        /// <param name="key">Key to be checked.</param>
        /// <returns>True if the key is not down, False otherwise.</returns>
        public static bool IsKeyUp(Keys key)
        {
            return keyboardState.IsKeyUp(key);
        }


        /// <summary>
        /// Checks for a "key press". A key press is defined as the 
        /// key not being pressed last check, but now it is.
        /// </summary>
        /// <param name="key">Key to be checked.</param>
        /// <returns>True if key was just pressed, false otherwise.</returns>
        public static bool KeyJustPressed(Keys key)
        {
            return oldKeyboardState.IsKeyUp(key) && keyboardState.IsKeyDown(key);
        }

        /// <summary>
        /// True only on the single frame after the key is let go.
        /// </summary>
        public static bool KeyJustReleased(Keys key)
        {
            return oldKeyboardState.IsKeyDown(key) && keyboardState.IsKeyUp(key);
        }

        public static MouseState GetMouseState()
        {
            return mouseState;
        }

        public static MouseState GetOldMouseState()
        {
            return oldMouseState;
        }

        public static void SetMousePosition(Vector2 position)
        {
            Mouse.SetPosition((int)position.X, (int)position.Y);
            // Refreshes the current state so the next Update stores the new position as old, and
            // no jump registers as movement.
            mouseState = Mouse.GetState();
        }

        /// <summary>
        /// Unlike ButtonJustReleased, player must be 0 to 3 here; -1 or anything out of range fails
        /// on the array index.
        /// </summary>
        public static bool ButtonJustPressed(int player, Buttons button)
        {
            if (!gamePadState[player].IsConnected)
                return false;

            return gamePadState[player].IsButtonDown(button)
                && oldGamePadState[player].IsButtonUp(button);
        }

        public static bool ButtonJustPressed(PlayerIndex player, Buttons button)
        {
            return ButtonJustPressed((int)player, button);
        }

        public static bool ButtonJustReleased(int player, Buttons button)
        {
            // Player -1 means any connected pad.
            if (player == -1)
            {
                if (gamePadState[0].IsConnected && gamePadState[0].IsButtonUp(button) && oldGamePadState[0].IsButtonDown(button) ||
                    gamePadState[1].IsConnected && gamePadState[1].IsButtonUp(button) && oldGamePadState[1].IsButtonDown(button) ||
                    gamePadState[2].IsConnected && gamePadState[2].IsButtonUp(button) && oldGamePadState[2].IsButtonDown(button) ||
                    gamePadState[3].IsConnected && gamePadState[3].IsButtonUp(button) && oldGamePadState[3].IsButtonDown(button))
                    return true;

                return false;
            }

            else if (player > -1 && player < 4)
                return gamePadState[player].IsConnected && gamePadState[player].IsButtonUp(button) && oldGamePadState[player].IsButtonDown(button);

            else
                throw new Exception("Player number supplied was out of bounds. Players should be between 0 and 3 (or -1 for any player).");
        }

        public static bool ButtonJustReleased(PlayerIndex player, Buttons button)
        {
            return ButtonJustReleased((int)player, button);
        }

        /// <summary>
        /// A flick is crossing 0.3 upwards between two frames; holding the stick up counts only
        /// once.
        /// </summary>
        public static bool LeftThumbstickFlickUp(int player)
        {
            if (player == -1)
            {
                if (gamePadState[0].IsConnected && gamePadState[0].ThumbSticks.Left.Y > 0.3f && oldGamePadState[0].ThumbSticks.Left.Y <= 0.3f ||
                    gamePadState[1].IsConnected && gamePadState[1].ThumbSticks.Left.Y > 0.3f && oldGamePadState[1].ThumbSticks.Left.Y <= 0.3f||
                    gamePadState[2].IsConnected && gamePadState[2].ThumbSticks.Left.Y > 0.3f && oldGamePadState[2].ThumbSticks.Left.Y <= 0.3f||
                    gamePadState[3].IsConnected && gamePadState[3].ThumbSticks.Left.Y > 0.3f && oldGamePadState[3].ThumbSticks.Left.Y <= 0.3f)
                    return true;

                return false;
            }

            else if (player > -1 && player < 4)
            {
                if (gamePadState[player].IsConnected && gamePadState[player].ThumbSticks.Left.Y > 0.3f && oldGamePadState[player].ThumbSticks.Left.Y <= 0.3f)
                    return true;

                return false;
            }

            else
                throw new Exception("Player number supplied was out of bounds. Players should be between 0 and 3 (or -1 for any player).");
        }

        /// <summary>
        /// Mirror of LeftThumbstickFlickUp for crossing -0.3 downwards.
        /// </summary>
        public static bool LeftThumbstickFlickDown(int player)
        {
            if (player == -1)
            {
                if (gamePadState[0].IsConnected && gamePadState[0].ThumbSticks.Left.Y < -0.3f && oldGamePadState[0].ThumbSticks.Left.Y >= -0.3f ||
                    gamePadState[1].IsConnected && gamePadState[1].ThumbSticks.Left.Y < -0.3f && oldGamePadState[1].ThumbSticks.Left.Y >= -0.3f||
                    gamePadState[2].IsConnected && gamePadState[2].ThumbSticks.Left.Y < -0.3f && oldGamePadState[2].ThumbSticks.Left.Y >= -0.3f||
                    gamePadState[3].IsConnected && gamePadState[3].ThumbSticks.Left.Y < -0.3f && oldGamePadState[3].ThumbSticks.Left.Y >= -0.3f)
                    return true;

                return false;
            }

            else if (player > -1 && player < 4)
            {
                if (gamePadState[player].IsConnected && gamePadState[player].ThumbSticks.Left.Y < -0.3f && oldGamePadState[player].ThumbSticks.Left.Y >= -0.3f)
                    return true;

                return false;
            }

            else
                throw new Exception("Player number supplied was out of bounds. Players should be between 0 and 3 (or -1 for any player).");
        }
    }
}
