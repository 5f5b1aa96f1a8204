using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A model from GamePrefix + its path, drawn through the current drawing camera with its
    /// local world. The base works the local world out for every object at the start of each
    /// frame: CalculateLocalWorldExtendedBefore first, then, when AutoLocalWorld, from Scale,
    /// Rotation and Position.
    /// </summary>
    public class cObjeto3D
    {
        public enum cTipoRender { normal, alpha, alphaTotal, opacoNoTiling, Sombreado, CON_TEXTURA }

        /// <summary>
        /// How the object would take part in 3D physics; this engine has none for 3D objects.
        /// </summary>
        public enum cTipoPhy { ninguna, ghost, NORMAL, Ninguno = ninguna }

        protected cBase dBase;
        Model modelo;
        Matrix[] huesos;
        Texture2D texturaManual;
        float fading = 1f;

        protected Matrix localWorld = Matrix.Identity;
        protected Vector3 scale = Vector3.One;
        public cTipoRender tipoRender;
        public Vector3 Position;
        public Vector3 Rotation;
        public bool AutoLocalWorld = true;
        public bool LightEnabled = true;
        public float MaxFading = 1f;
        public RasterizerState DefaultCull = RasterizerState.CullCounterClockwise;
        public Texture2D LightmapTexture;

        /// <summary>
        /// A place out of sight, a different one each time.
        /// </summary>
        public static Vector3 POSICIONATOMARPORCULO
        {
            get { return new cGenericDataFenlerex().PosicionBaseGenerica; }
        }

        public cObjeto3D(cBase dBase, string modelPath, cTipoRender tipoRender, cTipoPhy tipoPhy)
        {
            this.dBase = dBase;
            this.tipoRender = tipoRender;
            SetModeloDirectamente(dBase.Game.Content.Load<Model>(dBase.GamePrefix + modelPath));
            dBase.RegistrarObjeto3D(this);
        }

        public void SetModeloDirectamente(Model modelo)
        {
            this.modelo = modelo;
            huesos = new Matrix[modelo.Bones.Count];
        }

        public string ManualTextureLoadByDirectPath
        {
            set { texturaManual = dBase.Game.Content.Load<Texture2D>(value); }
        }

        public Matrix LocalWorld
        {
            get { return localWorld; }
            set { localWorld = value; }
        }

        public Vector3 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0f, 1f); }
        }

        public Vector3 WorldPosition
        {
            get { return localWorld.Translation; }
        }

        public virtual void CalculateLocalWorldExtendedBefore()
        {
        }

        /// <summary>
        /// Hides what lies beyond the drawing camera's far plane.
        /// </summary>
        public virtual void ComprobarSiHayQueDibujarFramePorDrawingDistance()
        {
            MaxFading = Vector3.Distance(dBase.ActualDrawingCamera.Position, WorldPosition) < cCamera.DISTANCIA_DIBUJADO ? 1f : 0f;
        }

        internal void CalculateLocalWorld()
        {
            CalculateLocalWorldExtendedBefore();
            if (AutoLocalWorld)
            {
                localWorld = Matrix.CreateScale(scale) * Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationY(Rotation.Y)
                    * Matrix.CreateRotationZ(Rotation.Z) * Matrix.CreateTranslation(Position);
            }
        }

        public virtual void Draw()
        {
            cCamera camara = dBase.ActualDrawingCamera;
            if (camara == null)
                return;
            ComprobarSiHayQueDibujarFramePorDrawingDistance();
            float alpha = fading * MaxFading;
            if (alpha <= 0)
                return;

            GraphicsDevice device = dBase.Game.GraphicsDevice;
            bool transparente = alpha < 1 || tipoRender == cTipoRender.alpha || tipoRender == cTipoRender.alphaTotal;
            device.BlendState = transparente ? BlendState.AlphaBlend : BlendState.Opaque;
            // Opaque passes write depth; the passes with _3DModeON off only test against it.
            device.DepthStencilState = dBase._3DModeON ? DepthStencilState.Default : DepthStencilState.DepthRead;
            device.RasterizerState = tipoRender == cTipoRender.CON_TEXTURA ? RasterizerState.CullNone : DefaultCull;
            device.SamplerStates[0] = tipoRender == cTipoRender.opacoNoTiling ? SamplerState.LinearClamp : dBase.SamplerState3D;

            modelo.CopyAbsoluteBoneTransformsTo(huesos);
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = huesos[mesh.ParentBone.Index] * localWorld;
                    efecto.View = camara.ViewMatrix;
                    efecto.Projection = camara.ProjectionMatrix;
                    efecto.Alpha = alpha;
                    efecto.LightingEnabled = LightEnabled;
                    if (LightEnabled)
                        efecto.EnableDefaultLighting();
                    efecto.FogEnabled = dBase.FogEnabled;
                    efecto.FogEnd = cCamera.DISTANCIA_DIBUJADO;
                    if (tipoRender == cTipoRender.Sombreado)
                        efecto.Texture = LightmapTexture;
                    else if (tipoRender == cTipoRender.CON_TEXTURA)
                        efecto.Texture = texturaManual;
                    efecto.TextureEnabled = efecto.Texture != null;
                }
                mesh.Draw();
            }
        }
    }

    /// <summary>
    /// A camera with its place on the 2D screen: ViewportPosition is the top-left corner and
    /// ViewportScale the size, in units of the 1024x768 screen.
    /// </summary>
    public class cCamera
    {
        public const float DISTANCIA_DIBUJADO = 1000f;

        cBase dBase;
        public float FOV = 45f;
        public float NearPlaneDistance = 1f;
        public Vector3 Position;
        public Vector3 LookAt = -Vector3.UnitZ;
        public Vector3 UpVector = Vector3.Up;
        public Vector2 ViewportPosition;
        public Vector2 ViewportScale = new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA);

        public cCamera(cBase dBase, string name)
        {
            this.dBase = dBase;
        }

        public Matrix ViewMatrix
        {
            get { return Matrix.CreateLookAt(Position, LookAt, UpVector); }
        }

        public Matrix ProjectionMatrix
        {
            get { return Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(FOV), Viewport.AspectRatio, NearPlaneDistance, DISTANCIA_DIBUJADO); }
        }

        public Viewport Viewport
        {
            get
            {
                Vector2 esquina = dBase.APantalla(new Vector2(ViewportPosition.X, -ViewportPosition.Y));
                Vector2 tamano = dBase.APantalla(new Vector2(ViewportScale.X, -ViewportScale.Y));
                return new Viewport((int)esquina.X, (int)esquina.Y, (int)tamano.X, (int)tamano.Y);
            }
        }
    }

    /// <summary>
    /// A flat shape in the 3D world that a 2D light follows.
    /// </summary>
    public class cPlano3D
    {
        public Vector3 Position;
        public float PlaneRotation;
        public float LuzMaxima = 1f;
    }
}
