/*
 * Draws one string in its own SpriteBatch Begin and End, scaled so a line is Size units high and
 * tinted white by Fading; the fade helpers change Fading by a rate per second of frame time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A line of text Size units high, white at Fading, placed on the 2D screen as relativeTo
    /// says.
    /// </summary>
    public class cTexto2D
    {
        cBase dBase;
        float fading = 1f;

        public string Texto = "";
        public float Size = 40f;
        public Vector2 Position2D;
        public cRelative relativeTo = cRelative.Izquierda;
        public bool fixedResolution;

        public cTexto2D(cBase dBase)
        {
            this.dBase = dBase;
        }

        public float Fading
        {
            get { return fading; }
            // Clamping keeps fades in [0, 1], so repeated increments stop at full.
            set { fading = MathHelper.Clamp(value, 0f, 1f); }
        }

        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }

        public void Draw()
        {
            // Nothing is drawn when fully faded or with no text.
            if (fading <= 0 || string.IsNullOrEmpty(Texto))
                return;

            SpriteFont fuente = dBase.Fuente;
            Vector2 medida = fuente.MeasureString(Texto);
            Vector2 posicion = Position2D;
            Vector2 origen = Vector2.Zero;
            switch (relativeTo)
            {
                case cRelative.Centro: origen = medida / 2; break;
                case cRelative.top: origen = new Vector2(medida.X / 2, 0); break;
                case cRelative.relativeTopRight:
                    // X is measured from the right edge, so X 20 puts the text's right end at
                    // ANCHO_PANTALLA − 20.
                    posicion.X = cBase.ANCHO_PANTALLA - posicion.X;
                    origen = new Vector2(medida.X, 0);
                    break;
            }

            // Size over LineSpacing fits the font to Size; for example, Size 40 with LineSpacing
            // 20 scales by 2, then by dBase's scale.
            Vector2 escala = dBase.EscalaTamano(fixedResolution) * Size / fuente.LineSpacing;
            dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            dBase.SpriteBatch.DrawString(fuente, Texto, dBase.APantalla(posicion), Color.White * fading, 0, origen, escala, SpriteEffects.None, 0);
            dBase.SpriteBatch.End();
        }
    }
}
