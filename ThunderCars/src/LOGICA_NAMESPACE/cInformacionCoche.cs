namespace LOGICA_NAMESPACE
{
    /// <summary>
    /// Guarda un manojo de informacion que es util para las IAS y tableros de
    /// opciones de generacion del mundo.
    /// </summary>
    public class cInformacionCoche
    {
        /// <summary>
        /// This is the index of the car in its list.
        /// </summary>
        public int IndexEnLista;
        /// <summary>
        /// This value accumulates the car's movement.
        /// </summary>
        public float ContadorMovimiento;
    }
}
