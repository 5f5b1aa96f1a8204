/*
 * Places a checkpoint mesh around basePosition. The constructor fixes its scale, a height of 1.05
 * along Y and a Z tilt from rotZOffset, and CalculateLocalWorldExtendedBefore builds localWorld by
 * hand because AutoLocalWorld is off.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cCheckpoint : cObjeto3D
    {
        cBaseExtendida dBaseExtendida;

        float rotXOffset = 0f;
        Vector3 basePosition;

        public float DistanciaParaColision = 0.015f;

        public cCheckpoint(cBaseExtendida dBaseExtendida, Vector3 pos, float rotZOffset)
            : base(dBaseExtendida, "Mallas/checkpoint", cObjeto3D.cTipoRender.normal, cObjeto3D.cTipoPhy.ninguna)
        {
            this.dBaseExtendida = dBaseExtendida;

            AutoLocalWorld = false;
            basePosition = pos;
            LightEnabled = false;

            Scale = 0.017f * new Vector3(1, 1, 1);
            DistanciaParaColision = 0.5f;

            Position = 1.05f * Vector3.UnitY;
            Rotation = MathHelper.ToRadians(rotZOffset) * Vector3.UnitZ +
                MathHelper.ToRadians(rotXOffset) * Vector3.UnitX;
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            // In row-vector order the steps are: scale, lift by Position plus 0.005 in Y, turn
            // about X then Z, then move to basePosition. The mesh therefore sits 1.05 + 0.005 =
            // 1.055 units from basePosition in the tilted direction.
            localWorld =
                Matrix.CreateScale(scale) *
                Matrix.CreateTranslation(Position + 0.005f * Vector3.UnitY) *
                Matrix.CreateRotationX(Rotation.X) *
                Matrix.CreateRotationZ(Rotation.Z) *
                Matrix.CreateTranslation(basePosition);
        }
    }
}
