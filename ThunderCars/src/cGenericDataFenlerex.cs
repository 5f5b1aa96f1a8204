/*
 * Gives each instance a distinct base position far from the origin, using a static counter shared
 * by all instances; the 2D position copies the X and Y of the 3D one.
 */
using Microsoft.Xna.Framework;

public class cGenericDataFenlerex
{
    private static Vector3 POSICIONLEJANA = new Vector3(999999);
    private static Vector2 POSICIONLEJANA2D = new Vector2(999999);

    private Vector3 posicionBaseGenerica = POSICIONLEJANA;
    private Vector2 posicionBaseGenerica2D = POSICIONLEJANA2D;

    /// <summary>
    /// Shared by all instances and never reset here, so the first instance gets index 1.
    /// </summary>
    private static int GENERIC_INDEX = 0;
    public int GenericIndex = 0;


    public cGenericDataFenlerex()
    {
        GENERIC_INDEX++;
        GenericIndex = GENERIC_INDEX;

        // Example: the second instance gets 999999 + 100 * 2 = 1000199 on every axis.
        posicionBaseGenerica = POSICIONLEJANA + 100 * GENERIC_INDEX * Vector3.One;
        posicionBaseGenerica2D.X = posicionBaseGenerica.X;
        posicionBaseGenerica2D.Y = posicionBaseGenerica.Y;
    }

    public Vector3 PosicionBaseGenerica
    {
        get
        {
            return posicionBaseGenerica;
        }
    }
    public Vector2 PosicionBaseGenerica2D
    {
        get
        {
            return posicionBaseGenerica2D;
        }
    }

}
// cGenericDataFenlerex
