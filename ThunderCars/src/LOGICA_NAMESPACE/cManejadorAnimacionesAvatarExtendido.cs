/*
 * Loads six driving clips into the animation handler, binding each to one cAnimationName slot:
 * neutral, celebrating, right, left and the two fast spins. Each asset path joins the game prefix,
 * an "Animaciones/" folder and the folder number index+1, so an index of 0 reads from
 * ".../Animaciones/1/conduciendoNeutro". The same nombrePadre is passed to every load.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
namespace LOGICA_NAMESPACE
{
    public class cManejadorAnimacionesAvatarExtendido : cManejadorAnimacionesAvatarSoloCustomExtended
    {                                      
        public cManejadorAnimacionesAvatarExtendido(cBase dBase, string nombrePadre)
            : base(dBase)
        {
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoNeutro", cAnimationName.neutro, nombrePadre);
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoCelebrando", cAnimationName.celebrando, nombrePadre);
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoDerecha", cAnimationName.derecha, nombrePadre);
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoIzquierda", cAnimationName.izquierda, nombrePadre);
            // Spin file 1 maps to the left spin and file 2 to the right;
            // cAvatarExtendido.HacerPirueta picks between these two names.
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoPiruetaRapida1", cAnimationName.piruetaRapidaIzquierda, nombrePadre);
            LoadAnimationData(dBase.GamePrefix + "Animaciones/" + (index+1).ToString() + "/conduciendoPiruetaRapida2", cAnimationName.piruetaRapidaDerecha, nombrePadre);
        }
    }
}
