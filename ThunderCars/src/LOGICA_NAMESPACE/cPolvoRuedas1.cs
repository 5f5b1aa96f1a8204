/*
 * Configures a 3D particle effect by filling in the settings object the base system hands to
 * InitializeSettings, covering texture, colour, lifetime, motion, rotation and size ranges.
 */
using SistemaFenlerexNamespace;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace LOGICA_NAMESPACE
{
    public class cPolvoRuedas1 : ParticleSystem3D
    {
        public cPolvoRuedas1(SistemaFenlerexNamespace.cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase, listaParticulas)
        { 
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";

            

            settings.MaxParticles = 130;
            Vector3 color = Color.GreenYellow.ToVector3();
            // Min and max colour are equal, so every particle gets GreenYellow at half alpha with
            // no random tint.
            settings.MinColor = new Color(color.X, color.Y, color.Z, 0.5f);
            settings.MaxColor = new Color(color.X, color.Y, color.Z, 0.5f);


            // Lifetime is drawn once, when this method runs, and falls between 1 and 2 seconds; a
            // NextDouble of 0.25 gives 1.25 seconds.
            settings.Duration = TimeSpan.FromSeconds(1f + 1f * (float)dBase.Random.NextDouble());
            


            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.01f;
            settings.MaxVerticalVelocity = 0.02f;
            



            // Caida de las cositas
            settings.Gravity = new Vector3(0,0,0);

            settings.EndVelocity = 1.0f;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = (float)Math.PI;

            // Start sizes of 0.008 to 0.012 are below end sizes of 0.02 to 0.03, so particles grow
            // over their lifetime.
            settings.MinStartSize = 0.008f;
            settings.MaxStartSize = 0.012f;
            settings.MinEndSize = 0.02f;
            settings.MaxEndSize = 0.03f;

        }
        

    }
}
