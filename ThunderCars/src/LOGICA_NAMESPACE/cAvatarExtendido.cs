/*
 * Drives an avatar's animation state from game calls. Each steering or celebration method asks its
 * animation handler to activate a named clip with a blend value. UpdateOthers advances that
 * handler each frame, copies its bone transforms and expression onto the avatar, and falls back to
 * the neutral clip once the current one ends. The constructor builds the handler before calling
 * NoGirar, so the avatar starts in the neutral pose.
 */
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework;
namespace LOGICA_NAMESPACE
{
    public class cAvatarExtendido : cAvatarSoloCustomExtended
    {        
        private cManejadorAnimacionesAvatarExtendido manejadorAnimaciones;

        private int index;
        /// <summary>
        /// Shared by every instance: each constructor stores the current value in index and then
        /// increments it, so the first avatar built gets 0 and the second gets 1.
        /// </summary>
        private static int _INDEX = 0;

        public cAvatarExtendido(cBase dBase, string nombrePadre)
            : base(dBase)
        {
            index = _INDEX;
            _INDEX++;
            manejadorAnimaciones = new cManejadorAnimacionesAvatarExtendido(dBase, nombrePadre);
            NoGirar();
        }

        public Matrix LocalWorld
        {
            set
            {                
                // Write-only. For a row-vector point the rotation comes first, then the offset,
                // then the scale, and the supplied matrix last. Because scaling follows the
                // offset, (0.3, -0.55, -0.3) ends up as (72, -132, -72) before value is applied.
                localWorld = 
                    Matrix.CreateRotationY(MathHelper.ToRadians(180)) *
                    Matrix.CreateTranslation(new Vector3(0.3f, -(0.55f), -0.3f)) *
                    Matrix.CreateScale(240) *
                    value;
            }
        }

        protected override void UpdateMovement()
        {
            GestionarPlayer();
        }
        
        public void GirarIzquierda()
        {
            manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.izquierda, 0.15f);
        }

        public void GirarDerecha()
        {
            manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.derecha, 0.15f);
        }

        public void NoGirar()
        {
            manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.neutro, 1.0f);
        }

        public void Celebrar()
        {
            manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.celebrando, 0.25f);
        }

        public void HacerPirueta()
        {
            // Next(0, 100) yields 0 to 99, so values 0 to 49 pick the left spin and 50 to 99 the
            // right, giving even odds.
            if (dBase.Random.Next(0, 100) < 50)
            {
                manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.piruetaRapidaIzquierda, 1.0f);
            }
            else
            {
                manejadorAnimaciones.Activate(cManejadorAnimacionesAvatarSoloCustomExtended.cAnimationName.piruetaRapidaDerecha, 1.0f);
            }         
        }

        private void GestionarPlayer()
        {            
        }

        protected override void UpdateOthers()
        {
            // All animation work is skipped while the first player's avatar renderer isn't ready.
            if (dBase.AvatarRendererPrimerJugador.Ready) // para evitar uso de cpu cuando los avatares están liberados
            {                
                // When the active clip has reached its end state, the neutral clip is reactivated
                // before the update, so turns, celebrations and spins return to neutral on their
                // own.
                if (manejadorAnimaciones.EndState)
                {
                    NoGirar();
                }

                manejadorAnimaciones.UpdateUntilEnd();

                // Copied after the update so the avatar uses this frame's pose and expression.
                CurrentBoneTransforms = manejadorAnimaciones.CurrentBoneTransforms;
                CustomExpression = manejadorAnimaciones.CustomExpression;
            }        
        }  
    }
}
