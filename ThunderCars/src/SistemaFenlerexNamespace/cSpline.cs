using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A Catmull-Rom curve through its points, walked at a speed given in segments (from one
    /// point to the next) per second. Update wraps round to the start; UpdateUntilEnd stops at
    /// the last point and sets EndState.
    /// </summary>
    public class cSpline
    {
        protected cBase dBase;
        List<Vector3> puntos = new List<Vector3>();
        float posicion;
        bool endState;

        public cSpline(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// The flag marks the last point of the curve.
        /// </summary>
        public void AddPoint(Vector3 punto, bool ultimo)
        {
            puntos.Add(punto);
        }

        public void AddPoint2D(Vector2 punto, bool ultimo)
        {
            AddPoint(new Vector3(punto, 0), ultimo);
        }

        public void Clear()
        {
            puntos.Clear();
            Restart();
        }

        public void Restart()
        {
            posicion = 0;
            endState = false;
        }

        public bool EndState
        {
            get { return endState; }
        }

        public void Update(float velocidad)
        {
            int segmentos = puntos.Count - 1;
            if (segmentos <= 0)
                return;
            posicion += velocidad * dBase.LastMilliseconds / 1000f;
            endState = posicion >= segmentos;
            posicion %= segmentos;
        }

        public void UpdateUntilEnd(float velocidad)
        {
            int segmentos = puntos.Count - 1;
            posicion += velocidad * dBase.LastMilliseconds / 1000f;
            if (posicion >= segmentos)
            {
                posicion = segmentos < 0 ? 0 : segmentos;
                endState = true;
            }
        }

        public Vector3 GetActualPoint()
        {
            if (puntos.Count == 0)
                return Vector3.Zero;
            int i = (int)posicion;
            if (i >= puntos.Count - 1)
                return puntos[puntos.Count - 1];
            return Vector3.CatmullRom(Punto(i - 1), Punto(i), Punto(i + 1), Punto(i + 2), posicion - i);
        }

        public Vector2 GetActualPoint2D()
        {
            Vector3 p = GetActualPoint();
            return new Vector2(p.X, p.Y);
        }

        Vector3 Punto(int i)
        {
            return puntos[MathHelper.Clamp(i, 0, puntos.Count - 1)];
        }
    }

    /// <summary>
    /// The straight line from A to B, walked as a spline of those two points.
    /// </summary>
    public class cRecta : cSpline
    {
        public cRecta(cBase dBase)
            : base(dBase)
        {
        }

        public void setAB2D(Vector2 a, Vector2 b)
        {
            Clear();
            AddPoint2D(a, false);
            AddPoint2D(b, true);
        }
    }
}
