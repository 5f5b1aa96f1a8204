/*
 * Sets up a wheel-dust particle system: faint GreenYellow particles that move slowly, spin and
 * grow, with a lifetime of one to two seconds and at most 130 particles.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using System;
using System.Collections.Generic;

namespace LOGICA_NAMESPACE
{
    public class cPolvoRuedas2 : ParticleSystem3D
    {
        public cPolvoRuedas2(cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase, listaParticulas)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 130;

            // Min and max colours are identical, GreenYellow at alpha 0.5, so colour does not vary
            // between particles.
            Vector3 c = Color.GreenYellow.ToVector3();

            settings.MinColor = new Color(c.X, c.Y, c.Z, 0.5f);
            settings.MaxColor = new Color(c.X, c.Y, c.Z, 0.5f);

            // 1 plus NextDouble gives a duration in [1, 2) seconds, drawn once per
            // InitializeSettings call. For example, NextDouble 0.3 gives 1.3 s.
            settings.Duration = System.TimeSpan.FromSeconds(1.0f + 1.0f * (float)dBase.Random.NextDouble());

            // velocidad hacia arriba
            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;
            settings.MinVerticalVelocity = 0.01f;
            settings.MaxVerticalVelocity = 0.02f;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 1f;

            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = MathHelper.Pi;

            // End sizes are 2.5 times the start bounds: 0.008 grows to 0.020 and 0.012 to 0.030.
            settings.MinStartSize = 0.008f;
            settings.MaxStartSize = 0.012f;

            settings.MinEndSize = 0.020f;
            settings.MaxEndSize = 0.030f;
        }
    }
}
