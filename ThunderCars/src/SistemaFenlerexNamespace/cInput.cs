using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Keyboard, mouse and the four gamepads, read once a frame. Each cPad is a gamepad button and
    /// a key (see README); the directions also take the left stick and the d-pad.
    /// </summary>
    public class cInput
    {
        cBase dBase;
        KeyboardState teclado, tecladoAnterior;
        MouseState raton, ratonAnterior;
        GamePadState[] mandos = new GamePadState[4];
        GamePadState[] mandosAnteriores = new GamePadState[4];
        float bloqueoBotones, bloqueoCursores;
        float tiempoVibracion;
        int mandoVibrando;

        public cInput(cBase dBase)
        {
            this.dBase = dBase;
        }

        public void Update()
        {
            tecladoAnterior = teclado;
            teclado = Keyboard.GetState();
            ratonAnterior = raton;
            raton = Mouse.GetState();
            for (int i = 0; i < 4; i++)
            {
                mandosAnteriores[i] = mandos[i];
                mandos[i] = GamePad.GetState((PlayerIndex)i);
            }

            float segundos = dBase.LastMilliseconds / 1000f;
            bloqueoBotones -= segundos;
            bloqueoCursores -= segundos;

            if (tiempoVibracion > 0)
            {
                tiempoVibracion -= segundos;
                if (tiempoVibracion <= 0)
                    GamePad.SetVibration((PlayerIndex)mandoVibrando, 0, 0);
            }
        }

        /// <summary>
        /// Ignores the buttons for the first time given and the directions for the second, so a
        /// press that changed the screen does not act on the next one.
        /// </summary>
        public void Reset(float segundosBotones, float segundosCursores)
        {
            bloqueoBotones = segundosBotones;
            bloqueoCursores = segundosCursores;
        }

        public void NuevaVibracion(float izquierda, float derecha, float segundos)
        {
            mandoVibrando = dBase.MandoJugando ?? 0;
            GamePad.SetVibration((PlayerIndex)mandoVibrando, izquierda, derecha);
            tiempoVibracion = segundos;
        }

        /// <summary>
        /// True while the button is held.
        /// </summary>
        public bool GetButtonPressedAS(cPad pad)
        {
            return !Bloqueado(pad) && Abajo(pad, teclado, mandos);
        }

        /// <summary>
        /// True on the frame the button goes down.
        /// </summary>
        public bool GetButtonJustPressed(cPad pad)
        {
            return !Bloqueado(pad) && Abajo(pad, teclado, mandos) && !Abajo(pad, tecladoAnterior, mandosAnteriores);
        }

        /// <summary>
        /// The controller (0 to 3) whose button went down this frame, or null when it was a key.
        /// </summary>
        public int? MandoQuePulsa(cPad pad)
        {
            for (int i = 0; i < 4; i++)
                if (mandos[i].IsButtonDown(Boton(pad)) && !mandosAnteriores[i].IsButtonDown(Boton(pad)))
                    return i;
            return null;
        }

        public bool MandoConectado(int mando)
        {
            return mandos[mando].IsConnected;
        }

        /// <summary>
        /// The phone's back key: the gamepad's Back button, or Escape.
        /// </summary>
        public bool BackApretadoEnPhone
        {
            get { return GetButtonJustPressed(cPad.Back); }
        }

        /// <summary>
        /// True on the frame the left mouse button is released inside the rectangle.
        /// </summary>
        public bool ClickEn(Rectangle rectangulo)
        {
            return bloqueoBotones <= 0 && raton.LeftButton == ButtonState.Released
                && ratonAnterior.LeftButton == ButtonState.Pressed && rectangulo.Contains(raton.Position);
        }

        bool Bloqueado(cPad pad)
        {
            if (pad == cPad.cursor_izquierda || pad == cPad.cursor_derecha)
                return bloqueoCursores > 0;
            return bloqueoBotones > 0;
        }

        static bool Abajo(cPad pad, KeyboardState teclado, GamePadState[] mandos)
        {
            if (pad == cPad.NINGUNO)
                return false;
            if (teclado.IsKeyDown(Tecla(pad)))
                return true;
            for (int i = 0; i < 4; i++)
            {
                if (mandos[i].IsButtonDown(Boton(pad)))
                    return true;
                if (pad == cPad.cursor_izquierda && mandos[i].IsButtonDown(Buttons.LeftThumbstickLeft))
                    return true;
                if (pad == cPad.cursor_derecha && mandos[i].IsButtonDown(Buttons.LeftThumbstickRight))
                    return true;
            }
            return false;
        }

        static Keys Tecla(cPad pad)
        {
            switch (pad)
            {
                case cPad.MandoAbajo: return Keys.A;
                case cPad.MandoDerecha: return Keys.B;
                case cPad.MandoIzquierda: return Keys.X;
                case cPad.MandoArriba: return Keys.Y;
                case cPad.cursor_izquierda: return Keys.Left;
                case cPad.cursor_derecha: return Keys.Right;
                case cPad.iddle: return Keys.Space;
                case cPad.Start: return Keys.Enter;
                case cPad.Back: return Keys.Escape;
                default: return Keys.LeftControl;
            }
        }

        static Buttons Boton(cPad pad)
        {
            switch (pad)
            {
                case cPad.MandoAbajo: return Buttons.A;
                case cPad.MandoDerecha: return Buttons.B;
                case cPad.MandoIzquierda: return Buttons.X;
                case cPad.MandoArriba: return Buttons.Y;
                case cPad.cursor_izquierda: return Buttons.DPadLeft;
                case cPad.cursor_derecha: return Buttons.DPadRight;
                case cPad.iddle: return Buttons.RightTrigger;
                case cPad.Start: return Buttons.Start;
                case cPad.Back: return Buttons.Back;
                case cPad.ControlA: return Buttons.LeftShoulder;
                default: return Buttons.BigButton;
            }
        }
    }
}
