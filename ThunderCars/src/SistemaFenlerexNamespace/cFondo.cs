using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A texture of the dictionary drawn centred at Position2D on the 1024x768 screen, Scale2D
    /// units large, with Fading as its alpha. fixedResolution keeps its proportions instead of
    /// stretching with the window.
    /// </summary>
    public class cFondo
    {
        protected cBase dBase;
        cPrefijo.cTipoPrefijo tipoPrefijo;
        string textureName;
        Texture2D texturaForzada;
        Vector2 position2D;
        Vector2 scale2D;
        float fading = 1f;
        float maxFading = 1f;

        public Vector3 DiffuseColor = Vector3.One;
        public float Rotation2D;
        public bool Mirror;
        public bool fixedResolution;

        /// <summary>
        /// A place out of sight, a different one each time, so that hidden sprites never overlap.
        /// </summary>
        public static Vector2 POSICIONATOMARPORCULO2D
        {
            get { return new cGenericDataFenlerex().PosicionBaseGenerica2D; }
        }

        public cFondo(cBase dBase, string textureName, Vector2 pos, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo)
        {
            this.dBase = dBase;
            this.tipoPrefijo = tipoPrefijo;
            TextureName = textureName;
            position2D = pos;
            scale2D = size;
        }

        /// <summary>
        /// The name in the dictionary; a name set here takes the suffix of the prefix type.
        /// </summary>
        public string TextureName
        {
            get { return textureName; }
            set { textureName = cPrefijo.CompletarNombre(value, tipoPrefijo); }
        }

        /// <summary>
        /// A name that already carries its suffix.
        /// </summary>
        public string TextureNameWithManualSufix
        {
            set { textureName = value; }
        }

        public void ForceTextureForVideo(Texture2D textura)
        {
            texturaForzada = textura;
        }

        public Vector2 Position2D
        {
            get { return position2D; }
            set { position2D = value; }
        }

        public float Position2DX
        {
            get { return position2D.X; }
            set { position2D.X = value; }
        }

        public float Position2DY
        {
            get { return position2D.Y; }
            set { position2D.Y = value; }
        }

        public Vector2 Scale2D
        {
            get { return scale2D; }
            set { scale2D = value; }
        }

        public float ScaleX
        {
            get { return scale2D.X; }
            set { scale2D.X = value; }
        }

        public float ScaleY
        {
            get { return scale2D.Y; }
            set { scale2D.Y = value; }
        }

        /// <summary>
        /// Between 0 and 1; what is drawn is never above MaxFading.
        /// </summary>
        public float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0f, 1f); }
        }

        public float MaxFading
        {
            get { return maxFading; }
            set { maxFading = value; }
        }

        /// <summary>
        /// Raises Fading by f a second.
        /// </summary>
        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }

        protected Texture2D texture
        {
            get { return texturaForzada ?? dBase.GetTexture(textureName); }
        }

        protected float Alpha
        {
            get { return Math.Min(fading, maxFading); }
        }

        protected Color color
        {
            get { return new Color(DiffuseColor) * Alpha; }
        }

        protected Vector2 origin
        {
            get { return new Vector2(texture.Width / 2f, texture.Height / 2f); }
        }

        /// <summary>
        /// The sprite's rectangle in units of the 2D screen, at its centre.
        /// </summary>
        protected Rectangle destinationRect
        {
            get { return new Rectangle((int)position2D.X, (int)-position2D.Y, (int)scale2D.X, (int)scale2D.Y); }
        }

        protected bool dibujarEsteFrame
        {
            get { return Alpha > 0; }
        }

        protected virtual bool Proporcional
        {
            get { return fixedResolution; }
        }

        /// <summary>
        /// Where the sprite is in the window, in pixels.
        /// </summary>
        public Rectangle RectanguloEnPantalla
        {
            get { return dBase.RectanguloEnPantalla(position2D, scale2D, Proporcional); }
        }

        public virtual void Draw()
        {
            if (dibujarEsteFrame)
                dBase.Dibujar(texture, position2D, scale2D, Proporcional, color, Rotation2D, Mirror);
        }
    }

    /// <summary>
    /// A cFondo that runs through the textures name_1 to name_numFrames.
    /// </summary>
    public class cFondoAnimado : cFondo
    {
        string nombreBase;
        int numFrames;
        bool enBucle;
        float frameActual;

        public cFondoAnimado(cBase dBase, string textureName, Vector2 pos, Vector2 size, int numFrames, cPrefijo.cTipoPrefijo tipoPrefijo, bool enBucle)
            : base(dBase, textureName + "_1", pos, size, tipoPrefijo)
        {
            nombreBase = textureName;
            this.numFrames = numFrames;
            this.enBucle = enBucle;
        }

        /// <summary>
        /// Moves on at framesPorSegundo.
        /// </summary>
        public void Update(float framesPorSegundo)
        {
            frameActual += framesPorSegundo * dBase.LastMilliseconds / 1000f;
            if (frameActual >= numFrames)
                frameActual = enBucle ? frameActual % numFrames : numFrames - 1;
            TextureName = nombreBase + "_" + ((int)frameActual + 1);
        }
    }

    /// <summary>
    /// A cFondo pressed by either of its two controller buttons, or by a click on it while it
    /// shows. CubicScale keeps it square on the window.
    /// </summary>
    public class cBoton : cFondo
    {
        cPad pad1, pad2;

        public bool CubicScale;

        public cBoton(cBase dBase, string textureName, Vector2 pos, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo, cPad pad1, cPad pad2)
            : base(dBase, textureName, pos, size, tipoPrefijo)
        {
            this.pad1 = pad1;
            this.pad2 = pad2;
        }

        protected override bool Proporcional
        {
            get { return CubicScale || fixedResolution; }
        }

        public bool GetPressed()
        {
            return dBase.Input.GetButtonJustPressed(pad1) || dBase.Input.GetButtonJustPressed(pad2)
                || (dibujarEsteFrame && dBase.Input.ClickEn(RectanguloEnPantalla));
        }
    }
}
