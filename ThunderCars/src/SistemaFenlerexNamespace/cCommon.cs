/*
 * Builds and runs the overlays every game shares, drawn on the 1024x768 screen. The constructor
 * loads five textures into the base's dictionary and makes the overlays over them, leaving all but
 * press-start hidden. Update, called each frame, fades the press-start overlay in until Start or a
 * click on it, then records the controller and guest status and fades the overlay out. After that
 * it shows or hides the guest, controller and trial notices from that state. cUtils holds a
 * texture helper that inverts every channel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// What every game shows the same way: the press-start overlay, and the notices of a guest
    /// player, of a disconnected controller and of a trial, with the purchase button.
    /// </summary>
    public class cCommon
    {
        /// <summary>
        /// This is the middle of the screen: X runs to 1024, and Y runs negative downward, so -384
        /// is halfway down.
        /// </summary>
        static readonly Vector2 CENTRO = new Vector2(512, -384);
        static readonly Vector2 PANTALLA = new Vector2(1024, 768);

        cBase dBase;
        cTimer temporizadorLockedInDemo;
        bool pressStartActivo = true;

        public cFondo fondoPressStart;
        public cFondo fondoEresUnGuest;
        public cFondo fondoInsertarGamepad;
        public cFondo fondoLockedInDemo;
        public cBoton botonPurchase;

        public cCommon(cBase dBase)
        {
            this.dBase = dBase;
            dBase.LoadTextureInDictionaryDirect("fondoPressStart");
            dBase.LoadTextureInDictionaryDirect("fondoEresUnGuest");
            dBase.LoadTextureInDictionaryDirect("fondoInsertarGamepad");
            dBase.LoadTextureInDictionaryDirect("fondoLockedInDemo");
            dBase.LoadTextureInDictionaryDirect("botonPurchase");

            fondoPressStart = new cFondo(dBase, "fondoPressStart", CENTRO, PANTALLA, cPrefijo.cTipoPrefijo.NO);
            fondoEresUnGuest = new cFondo(dBase, "fondoEresUnGuest", new Vector2(512, -60), new Vector2(400, 60), cPrefijo.cTipoPrefijo.NO);
            fondoInsertarGamepad = new cFondo(dBase, "fondoInsertarGamepad", CENTRO, PANTALLA, cPrefijo.cTipoPrefijo.NO);
            fondoLockedInDemo = new cFondo(dBase, "fondoLockedInDemo", CENTRO, PANTALLA, cPrefijo.cTipoPrefijo.NO);
            botonPurchase = new cBoton(dBase, "botonPurchase", CENTRO, new Vector2(200, 100), cPrefijo.cTipoPrefijo.NO, cPad.MandoArriba, cPad.MandoArriba);
            // These start hidden; Update sets their Fading to 0 or 1 every frame.
            fondoEresUnGuest.Fading = 0;
            fondoInsertarGamepad.Fading = 0;
            fondoLockedInDemo.Fading = 0;
            botonPurchase.Fading = 0;
            temporizadorLockedInDemo = new cTimer(dBase);
        }

        public bool PressStartActivo
        {
            get { return pressStartActivo; }
        }

        /// <summary>
        /// The purchase button, while it shows, opens the marketplace; a game still in trial
        /// afterwards shows that it stays locked.
        /// </summary>
        public void GestionarOpcionDeCompra()
        {
            // GetPressed answers the button's controller button even while the button is hidden,
            // so a Fading above 0 is what limits the purchase to when the button shows.
            if (botonPurchase.Fading > 0 && botonPurchase.GetPressed())
            {
                Guide.ShowMarketplace((PlayerIndex)(dBase.MandoJugando ?? 0));
                // A nonzero timer makes Update show the locked notice until the timer reaches
                // zero.
                if (Guide.IsTrialMode)
                    temporizadorLockedInDemo.ActualTime = 2f;
            }
        }

        public void VolverAPressStart()
        {
            // Update keeps raising the overlay's Fading from here on.
            pressStartActivo = true;
            fondoPressStart.IncrementarFading(2);
        }

        /// <summary>
        /// Start on the overlay signs the player in: with no profile on this controller the
        /// player goes on as a guest.
        /// </summary>
        internal void Update()
        {
            if (pressStartActivo)
            {
                // At 2 a second, an overlay at 0 is fully shown after half a second.
                fondoPressStart.IncrementarFading(2);
                // A click counts only once the overlay is fully shown, but Start counts at any
                // time.
                if (dBase.Input.GetButtonJustPressed(cPad.Start) || (fondoPressStart.Fading >= 1 && dBase.Input.ClickEn(fondoPressStart.RectanguloEnPantalla)))
                {
                    dBase.MandoJugando = dBase.Input.MandoQuePulsa(cPad.Start);
                    // A keyboard start leaves MandoJugando null, so the first controller is used.
                    PlayerIndex jugador = (PlayerIndex)(dBase.MandoJugando ?? 0);
                    if (Gamer.SignedInGamers[jugador] == null)
                        Guide.ShowSignIn(1, false);
                    // Guest status is read after the sign-in request, so a player who signs in
                    // there is not a guest.
                    dBase.EsInvitado = Gamer.SignedInGamers[jugador] == null;
                    pressStartActivo = false;
                    dBase.Input.Reset(0.25f, 0.3f);
                }
            }
            else
            {
                fondoPressStart.DecrementarFading(2);
            }

            // These notices switch fully on or off at once instead of fading.
            fondoEresUnGuest.Fading = !pressStartActivo && dBase.EsInvitado ? 1 : 0;
            // A keyboard player (null) never sees the controller notice.
            fondoInsertarGamepad.Fading = dBase.MandoJugando != null && !dBase.Input.MandoConectado(dBase.MandoJugando.Value) ? 1 : 0;
            fondoLockedInDemo.Fading = temporizadorLockedInDemo.GetZero() ? 0 : 1;
            temporizadorLockedInDemo.Update();
        }

        internal void Draw()
        {
            fondoPressStart.Draw();
        }
    }

    /// <summary>
    /// Texture helpers.
    /// </summary>
    public class cUtils
    {
        /// <summary>
        /// A copy with every channel, alpha too, turned to its opposite.
        /// </summary>
        public Texture2D GenerateTotalInverseTexture2D(Texture2D textura)
        {
            Color[] datos = new Color[textura.Width * textura.Height];
            textura.GetData(datos);
            for (int i = 0; i < datos.Length; i++)
                datos[i] = new Color(255 - datos[i].R, 255 - datos[i].G, 255 - datos[i].B, 255 - datos[i].A);
            Texture2D inversa = new Texture2D(textura.GraphicsDevice, textura.Width, textura.Height);
            inversa.SetData(datos);
            return inversa;
        }
    }
}
