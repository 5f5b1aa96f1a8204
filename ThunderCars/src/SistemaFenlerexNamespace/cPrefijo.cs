using System.Globalization;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Language of the game and the suffixes that texture names take from it. The language is the
    /// one of the system (Spanish, French or Catalan), and English for any other.
    /// </summary>
    public class cPrefijo
    {
        /// <summary>
        /// One member a language; the other spellings that the files use are the same values.
        /// </summary>
        public enum cTipoIdioma
        {
            INGLES,
            ESPANOL,
            FRANCES,
            catalan,
            english = INGLES,
            EN = INGLES,
            spanish = ESPANOL,
            CASTELLANO = ESPANOL,
            french = FRANCES
        }

        /// <summary>
        /// How a texture name is completed: Idioma (or AUTO) takes GetSufixAuto, Comun takes
        /// GetSufixSoloIdiomaAuto, and NO (with all its other spellings) is used as given.
        /// </summary>
        public enum cTipoPrefijo
        {
            Idioma,
            Comun,
            NO,
            AUTO = Idioma,
            Zoom = NO,
            SIN_PREFIJO = NO,
            defecto = NO,
            bothPrefix = NO,
            BLANCO = NO
        }

        public static cTipoIdioma GetTipoIdioma()
        {
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "es": return cTipoIdioma.ESPANOL;
                case "fr": return cTipoIdioma.FRANCES;
                case "ca": return cTipoIdioma.catalan;
                default: return cTipoIdioma.INGLES;
            }
        }

        public static string GetSufixSoloIdiomaAuto()
        {
            switch (GetTipoIdioma())
            {
                case cTipoIdioma.ESPANOL: return "_ES";
                case cTipoIdioma.FRANCES: return "_FR";
                case cTipoIdioma.catalan: return "_CA";
                default: return "_EN";
            }
        }

        /// <summary>
        /// There is one platform, so the automatic suffix is the language one.
        /// </summary>
        public static string GetSufixAuto()
        {
            return GetSufixSoloIdiomaAuto();
        }

        public static string CompletarNombre(string nombre, cTipoPrefijo tipo)
        {
            switch (tipo)
            {
                case cTipoPrefijo.Idioma: return nombre + GetSufixAuto();
                case cTipoPrefijo.Comun: return nombre + GetSufixSoloIdiomaAuto();
                default: return nombre;
            }
        }
    }

    /// <summary>
    /// Controller buttons. Mando* are the face buttons by their place (Abajo A, Derecha B,
    /// Izquierda X, Arriba Y), cursor_* the directions, iddle the button that drives.
    /// </summary>
    public enum cPad
    {
        NINGUNO,
        MandoAbajo,
        MandoDerecha,
        MandoIzquierda,
        MandoArriba,
        cursor_izquierda,
        cursor_derecha,
        iddle,
        Start,
        Back,
        ControlA
    }

    /// <summary>
    /// What a text's Position2D stands for: its left end, its centre, its centre at the top, or
    /// its right end measured from the right edge of the screen.
    /// </summary>
    public enum cRelative
    {
        Izquierda,
        Centro,
        top,
        relativeTopRight
    }
}
