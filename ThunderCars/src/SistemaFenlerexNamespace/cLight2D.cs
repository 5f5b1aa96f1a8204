/*
 * Draws a 2D light sprite bound to a cPlano3D, plus a colour glow drawn by a companion fondoColor.
 * Activar sets the plane, colour and textures, and builds two splines: one pulses intensity
 * between intensityB and intensityA, the other pulses scale between sca2 and sca1. Each frame,
 * Update copies the plane's position and rotation and advances the splines. Generate draws the
 * main sprite in world space with a multiplicative blend. The glow is drawn either behind or in
 * front of everything, as chosen by Detras.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace SistemaFenlerexNamespace
{
    public class cLight2D : cFondo
    {
        public const float INFINITE_TIME_VARIATION = 999999;
        private static BasicEffect basicEffect = null;
        /// <summary>
        /// Static and shared by every light. The first light writes its values, before any light
        /// binds it to the device, so all instances blend the same way.
        /// </summary>
        private static BlendState blendState = new BlendState();

        cBaseExtendida dBaseExtendida;
        Vector3 mainPosition = Vector3.Zero;

        cFondoConCustomDraw2DParaLucesDeColores fondoColor;
        cPlano3D PlanoAsociado;
        float intensityA = 1;
        float intensityB = 1;
        float timeVariation = 1;
        float speed = 1;
        cSpline splineIntensidad;
        float intensidadActual;
        Vector2 scalaActual = Vector2.One;
        cSpline splineScala;
        bool Detras = true;

        public cLight2D(cBaseExtendida dBaseExtendida, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo)
            : base(dBaseExtendida, textureName, Vector2.Zero, sca, tipoPrefijo)
        {
            this.dBaseExtendida = dBaseExtendida;

            // The shared effect and blend state are set up once, by the first light constructed.
            if (basicEffect == null)
            {
                // A source factor of Zero and a destination factor of SourceColor give result =
                // destination * source, a multiplicative blend. A pixel at 0.8 under a texel of
                // 0.5 becomes 0.4, so the sprite darkens or tints what is already drawn.
                blendState.AlphaSourceBlend = Blend.Zero;
                blendState.ColorSourceBlend = blendState.AlphaSourceBlend;
                blendState.AlphaDestinationBlend = Blend.SourceColor;
                blendState.ColorDestinationBlend = blendState.AlphaDestinationBlend;
                basicEffect = new BasicEffect(this.dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;
                basicEffect.VertexColorEnabled = false;
            }

            fondoColor = new cFondoConCustomDraw2DParaLucesDeColores(dBaseExtendida, "luzColorManual_1",
                                                                        Vector2.Zero, Scale2D, cPrefijo.cTipoPrefijo.defecto);
            fondoColor.DiffuseColor = Color.Yellow.ToVector3();
            fondoColor.Fading = 0.5f;

            splineIntensidad = new cSpline(dBase);
            // A flat spline at 1 until Activar replaces it.
            splineIntensidad.AddPoint2D(Vector2.One, false);
            splineIntensidad.AddPoint2D(Vector2.One, true);

            splineScala = new cSpline(dBase);
            splineScala.AddPoint2D(Vector2.One, false);
            splineScala.AddPoint2D(Vector2.One, true);
        }

        public void Activar(cPlano3D plano3DAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, string tipo, Color diffuseColor,
                            float intensityA, float intensityB, float timeVariation, float speed, 
                            bool detras)
        {
            this.intensityA = intensityA;
            this.intensityB = intensityB;
            this.timeVariation = timeVariation;
            this.speed = speed;
            this.Detras = detras;
            

            // Four points B, A, A, B: the pulse starts at intensityB, holds at intensityA and
            // returns. The Update of 100 * speed starts it part way along.
            splineIntensidad.Clear();
            splineIntensidad.AddPoint2D(intensityB * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityB * Vector2.One, true);
            splineIntensidad.Restart();

            splineIntensidad.Update(100 * speed);

            splineScala.Clear();
            // The same shape for scale, from sca2 up to sca1 and back; multiplying by Vector2.One
            // leaves the value as it is.
            splineScala.AddPoint2D(sca2 * Vector2.One, false);
            splineScala.AddPoint2D(sca1 * Vector2.One, false);
            splineScala.AddPoint2D(sca1 * Vector2.One, false);
            splineScala.AddPoint2D(sca2 * Vector2.One, true);
            splineScala.Restart();

            splineScala.Update(100 * speed);


            DiffuseColor = diffuseColor.ToVector3();
            PlanoAsociado = plano3DAsociado;
            Position2D = offset;
            // This is the raw spline value. The next Update replaces it with that value times
            // PlanoAsociado.LuzMaxima, divided by cBase.RelacionResBase.
            Scale2D = splineScala.GetActualPoint2D();
            fondoColor.Scale2D = splineScala.GetActualPoint2D();


            TextureName = "luz_" + tipo;
            fondoColor.TextureName = "luzColorManual_" + tipo;
            fondoColor.DiffuseColor = diffuseColor.ToVector3();


        }

        public Vector3 MainPosition
        {
            get { return mainPosition; }
            set { mainPosition = value; }
        }

        public void Reset()
        {
            // Returns to flat splines at 1 with the glow behind. PlanoAsociado is kept, so Update
            // still follows the last plane.
            splineIntensidad.Clear();
            splineIntensidad.AddPoint2D(Vector2.One, false);
            splineIntensidad.AddPoint2D(Vector2.One, true);
            splineIntensidad.Restart();

            splineScala.Clear();
            splineScala.AddPoint2D(Vector2.One, false);
            splineScala.AddPoint2D(Vector2.One, true);
            splineScala.Restart();

            Detras = true;
        }

        public void Generate()
        {
            if (dibujarEsteFrame)
            {
                // The negative Y scale flips SpriteBatch's downward Y so it points up in world
                // space. The sprite is placed at mainPosition, which Update copies from the plane.
                basicEffect.World = Matrix.CreateScale(1, -1.33f, 1) * Matrix.CreateTranslation(mainPosition);
                basicEffect.View = this.dBase.ActualDrawingCamera.ViewMatrix;
                basicEffect.Projection = this.dBase.ActualDrawingCamera.ProjectionMatrix;
                basicEffect.DiffuseColor = Vector3.One;
                basicEffect.Alpha = 1;

                // Each light opens and closes its own SpriteBatch pass so it can bind the shared
                // blend state and effect.
                dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, blendState, null, null, null, basicEffect);

                if (Mirror == true)
                    dBase.SpriteBatch.Draw(texture, destinationRect, null,
                                          color, Rotation2D, origin, SpriteEffects.FlipHorizontally, 0);
                else
                    dBase.SpriteBatch.Draw(texture, destinationRect, null,
                                          color, Rotation2D, origin, SpriteEffects.None, 0);

                dBase.SpriteBatch.End();
            }
        }

        public virtual void Update()
        {
            // PlanoAsociado is only set by Activar, so Activar must run before Update.
            mainPosition = PlanoAsociado.Position;
            Rotation2D = -PlanoAsociado.PlaneRotation;

            intensidadActual = splineIntensidad.GetActualPoint().X;
            // The spline's X becomes the glow's fading cap, while fondoColor.Fading follows the
            // inverse of the global 2D lighting: at a lighting of 0.3, Fading is 0.7.
            fondoColor.MaxFading = intensidadActual;

            scalaActual = splineScala.GetActualPoint2D() * PlanoAsociado.LuzMaxima;
            Scale2D = scalaActual / cBase.RelacionResBase;

            fondoColor.Fading = 1 - dBaseExtendida.GlobalIlumination2D;
            fondoColor.DiffuseColor = DiffuseColor;
            fondoColor.Scale2D = Scale2D;
            fondoColor.MainPosition = mainPosition;
            fondoColor.Rotation2D = Rotation2D;

            // Both splines advance after their values are read, so the change shows on the next
            // call.
            splineScala.Update(speed);
            splineIntensidad.Update(speed);
        }

        public void DrawfondoColorDetrasDeTodo()
        {
            // Exactly one of this method and DrawfondoColorDelanteDeTodo draws the glow, as they
            // test opposite values of Detras.
            if (dibujarEsteFrame == true && Detras == true)
            {
                fondoColor.Draw();
            }
        }

        public void DrawfondoColorDelanteDeTodo()
        {
            if (dibujarEsteFrame == true && Detras == false)
            {
                fondoColor.Draw();
            }
        }
    }
}
