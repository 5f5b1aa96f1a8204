using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// How the particles of a system look and move; a subclass fills it in InitializeSettings.
    /// </summary>
    public class ParticleSettings
    {
        public string TextureName;
        public int MaxParticles = 100;
        public TimeSpan Duration = TimeSpan.FromSeconds(1);
        public float MinHorizontalVelocity, MaxHorizontalVelocity;
        public float MinVerticalVelocity, MaxVerticalVelocity;
        public Vector3 Gravity;
        public float EndVelocity = 1f;
        public Color MinColor = Color.White, MaxColor = Color.White;
        public float MinRotateSpeed, MaxRotateSpeed;
        public float MinStartSize = 1f, MaxStartSize = 1f;
        public float MinEndSize = 1f, MaxEndSize = 1f;
    }

    /// <summary>
    /// A 3D particle system: it takes its settings from InitializeSettings and joins the list of
    /// systems it is given.
    /// </summary>
    public class ParticleSystem3D
    {
        protected cBase dBase;
        protected ParticleSettings settings = new ParticleSettings();

        public ParticleSystem3D(cBase dBase, List<ParticleSystem3D> listaParticulas)
        {
            this.dBase = dBase;
            InitializeSettings(settings);
            listaParticulas.Add(this);
        }

        protected virtual void InitializeSettings(ParticleSettings settings)
        {
        }
    }
}
