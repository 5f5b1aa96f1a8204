/*
 * Draws a textured skybox mesh with an animated sun or moon sprite tied to the shared time of day.
 * tipo is fixed at construction and picks the skybox texture and a nine-frame sprite. Update is
 * called with the player's car: it moves the sprite, fades the box by HoraDelDia and turns the box
 * by the car's movement counter. Draw renders the sprite over the mesh.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    //----------------------------
    public class cSkybox : cObjeto3D
    {
        public enum cTipo
{
    sol,
    luna
}
        //----------------------
        cBaseExtendida dBaseExtendida;

        cTipo tipo;

        cFondoAnimado fondoAstro;


        //----------------------
        public cSkybox(cBaseExtendida dBaseExtendida, cTipo tipo, float scale)
            : base(dBaseExtendida, "Mallas/skybox", cTipoRender.CON_TEXTURA, cTipoPhy.NORMAL)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.tipo = tipo;
            Scale = scale * Vector3.One;
            LightEnabled = false;
            AutoLocalWorld = false;

            switch (tipo)
            {
                case cTipo.sol:
                    ManualTextureLoadByDirectPath = dBase.GamePrefix + "Mallas/skybox1";
                    fondoAstro = new cFondoAnimado(dBaseExtendida, "fondoSol", new Vector2(512, -256 - 128), new Vector2(1000,1000), 9, cPrefijo.cTipoPrefijo.NO, true);
                    break;
                case cTipo.luna:
                    ManualTextureLoadByDirectPath = dBase.GamePrefix + "Mallas/skybox2";
                    fondoAstro = new cFondoAnimado(dBaseExtendida, "fondoLuna", new Vector2(512, -256 - 128), new Vector2(1000,1000), 9, cPrefijo.cTipoPrefijo.NO, true);
                    break;
            }

            Reset();
            
        }

        public void Reset()
        {
            
        }

        public void Update(cCoche coche)
        {
            fondoAstro.Update(24f);

            switch (tipo)
            {
                case cTipo.sol:
                    // Sun: HoraDelDia 0 puts the sprite at Y -384 with box Fading 1, and
                    // HoraDelDia 1 puts it at Y -984 with Fading 0.
                    fondoAstro.Position2DY = -256 - 128 - dBaseExtendida.HoraDelDia * 600f;
                    Fading = 1f - dBaseExtendida.HoraDelDia;
                    break;
                case cTipo.luna:
					// Moon: X runs from -88 at HoraDelDia 0 to 512 at 1, while Fading rises from 0
					// to 1, the opposite of the sun.
					fondoAstro.Position2DX = 512 - (1f - dBaseExtendida.HoraDelDia) * 600f;
                    Fading = dBaseExtendida.HoraDelDia;
                    break;
            }

            // This is 0.1 degree per counter unit, so 3600 units make one full turn about Z.
            Rotation = MathHelper.ToRadians(0.1f * coche.GetContadorMovimiento()) * Vector3.UnitZ;
        }
		
		public override void CalculateLocalWorldExtendedBefore()
        {
            // Rotation comes after the translation in the product, so the box turns about the
            // world Z axis through the origin rather than about its own centre.
            localWorld = Matrix.CreateScale(scale) * Matrix.CreateTranslation(Position) * Matrix.CreateRotationZ(Rotation.Z);
        }
		
        //----------------------
        public override void Draw()
        {
            // The mesh is drawn first so the sun or moon sprite ends up on top of it.
            base.Draw();
			fondoAstro.Draw();
        }
    }

    //----------------------------
}
