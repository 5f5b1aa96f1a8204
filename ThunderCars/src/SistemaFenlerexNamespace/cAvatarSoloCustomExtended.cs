using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The player's avatar, drawn by the first player's avatar renderer with the pose its
    /// subclass gives it.
    /// </summary>
    public class cAvatarSoloCustomExtended
    {
        protected cBase dBase;
        protected Matrix localWorld = Matrix.Identity;
        protected IList<Matrix> CurrentBoneTransforms;
        protected AvatarExpression CustomExpression;

        public cAvatarSoloCustomExtended(cBase dBase)
        {
            this.dBase = dBase;
        }

        public void Update()
        {
            UpdateMovement();
            UpdateOthers();
        }

        protected virtual void UpdateMovement()
        {
        }

        protected virtual void UpdateOthers()
        {
        }

        public void Draw()
        {
            AvatarRenderer renderer = dBase.AvatarRendererPrimerJugador;
            cCamera camara = dBase.ActualDrawingCamera;
            if (renderer == null || !renderer.Ready || camara == null || CurrentBoneTransforms == null)
                return;
            renderer.World = localWorld;
            renderer.View = camara.ViewMatrix;
            renderer.Projection = camara.ProjectionMatrix;
            renderer.Draw(CurrentBoneTransforms, CustomExpression);
        }
    }

    /// <summary>
    /// The avatar's animations by name, each read from a text file that holds its length in
    /// seconds. The animations have no keyframes (the art is missing), so the bones stay at rest.
    /// </summary>
    public class cManejadorAnimacionesAvatarSoloCustomExtended
    {
        public enum cAnimationName { neutro, celebrando, derecha, izquierda, piruetaRapidaIzquierda, piruetaRapidaDerecha }

        static int _INDEX = 0;
        protected int index;
        protected cBase dBase;
        Dictionary<cAnimationName, float> duraciones = new Dictionary<cAnimationName, float>();
        Matrix[] huesos = new Matrix[AvatarRenderer.BoneCount];
        cAnimationName actual;
        float duracion;
        float tiempo;

        public AvatarExpression CustomExpression;

        public cManejadorAnimacionesAvatarSoloCustomExtended(cBase dBase)
        {
            this.dBase = dBase;
            index = _INDEX;
            _INDEX++;
            for (int i = 0; i < huesos.Length; i++)
                huesos[i] = Matrix.Identity;
        }

        public IList<Matrix> CurrentBoneTransforms
        {
            get { return huesos; }
        }

        public bool EndState
        {
            get { return tiempo >= duracion; }
        }

        protected void LoadAnimationData(string path, cAnimationName name, string nombrePadre)
        {
            using (StreamReader lector = new StreamReader(TitleContainer.OpenStream(Path.Combine(dBase.Game.Content.RootDirectory, path + ".txt"))))
                duraciones[name] = float.Parse(lector.ReadLine(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Starts the animation unless it is already running; tiempoMezcla is the time to blend
        /// into it.
        /// </summary>
        public void Activate(cAnimationName name, float tiempoMezcla)
        {
            if (name == actual && !EndState)
                return;
            actual = name;
            duracion = duraciones[name];
            tiempo = 0;
        }

        public void UpdateUntilEnd()
        {
            tiempo = System.Math.Min(tiempo + dBase.LastMilliseconds / 1000f, duracion);
        }
    }
}
