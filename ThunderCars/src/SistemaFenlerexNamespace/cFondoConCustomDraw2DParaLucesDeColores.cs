/*
 * Draws a background texture through SpriteBatch with a BasicEffect as its effect. This places the
 * 2D sprite in 3D space, using a world matrix built from MainPosition and the current drawing
 * camera's view and projection. The base always receives Vector2.Zero as its position, and
 * placement comes from MainPosition alone. Colour and alpha come from the inherited DiffuseColor
 * and Fading values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SistemaFenlerexNamespace
{
    // Fondo que se encarga de dibujar la textura en Draw2D usando una posición Vector3
    public class cFondoConCustomDraw2DParaLucesDeColores : cFondo
    {        
        /// <summary>
        /// Shared by every instance and created only by the first constructor, on that instance's
        /// graphics device.
        /// </summary>
        static BasicEffect basicEffect;
        private Vector3 mainPosition = Vector3.Zero;

        public cFondoConCustomDraw2DParaLucesDeColores(cBase dBase, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo)
            : base(dBase, textureName, (Vector2.Zero), sca, tipoPrefijo)
        {
            if (basicEffect == null)
            {
                basicEffect = new BasicEffect(dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;                
                basicEffect.VertexColorEnabled = false;// Teniendo esto a true, me aparece por el plano de forma opaca
            }
        }

        public Vector3 MainPosition
        {
            get { return mainPosition; }
            set { mainPosition = value; }
        }

        public override void Draw()
        {
            if (dibujarEsteFrame)
            {              
                // The negative Y scale turns SpriteBatch's downward-growing Y into upward world Y,
                // stretching that axis by 1.33, and the result is then moved to mainPosition.
                basicEffect.World = Matrix.CreateScale(1f, -1.33f, 1f) * Matrix.CreateTranslation(mainPosition);
                basicEffect.View = dBase.ActualDrawingCamera.ViewMatrix;
                basicEffect.Projection = dBase.ActualDrawingCamera.ProjectionMatrix;
                basicEffect.DiffuseColor = DiffuseColor;
                basicEffect.Alpha = Fading;

                // Each Draw opens and closes its own batch, so the matrices, colour and alpha just
                // set on the shared effect apply to this sprite alone.
                dBase.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, basicEffect);
                if (Mirror)
                {
                    dBase.SpriteBatch.Draw(texture, destinationRect, null, color, Rotation2D, origin, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    dBase.SpriteBatch.Draw(texture, destinationRect, null, color, Rotation2D, origin, SpriteEffects.None, 0);
                }
                dBase.SpriteBatch.End();
            }            
        }
    }
}
