/*
 * Manages thirteen screen splat sprites, with four parallel lists sharing one index per splat.
 * ActivarManchasEnPantalla scatters and shows all of them at once. Update scrolls each visible
 * splat by the car's speed, grows it toward its target size, slides it further once its own timer
 * runs out, and fades it once it drops below -450. Reset hides them all.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;


namespace LOGICA_NAMESPACE
{
    public class cManejadorManchasPantalla
    {

        private cBase dBase;

        private List<cFondo> listaManchasPantalla = new List<cFondo>();
        /// <summary>
        /// Per-splat slide speed, used once that splat's timer has run out.
        /// </summary>
        private List<int> listaVelocidadesDesaparicionManchasPantalla = new List<int>();
        private List<cTimer> listaTemporizadoresAntesDeQuitarManchasPantalla = new List<cTimer>();
        private List<int> listaEscalaObjetivoManchas = new List<int>();

        /// <summary>
        /// Scratch vectors reused across splats and calls.
        /// </summary>
        private Vector2 posicionActualManchaPantalla = Vector2.Zero;
        private Vector2 escalaActualManchasPantalla = Vector2.Zero;

        public cManejadorManchasPantalla(cBase dBase)
        {
            this.dBase = dBase;

            //CREAMOS 13 MANCHAS ALEATORIAMENTE DISTRIBUIDAS POR LA PANTALLA
            for (int i = 0; i < 13; i++)
            {
                //CREACIÓN DE COSAS
                listaManchasPantalla.Add(new cFondo(dBase, "manchaPantalla", Vector2.Zero, new Vector2(1, 1), cPrefijo.cTipoPrefijo.bothPrefix));

                listaManchasPantalla[i].Fading = 0f;
                listaVelocidadesDesaparicionManchasPantalla.Add(1);
                listaTemporizadoresAntesDeQuitarManchasPantalla.Add(new cTimer(dBase));
                listaEscalaObjetivoManchas.Add(1);
            }
        }

        public void ActivarManchasEnPantalla()
        {
            // One speed (5 to 19) and one delay (0.1 to about 1.1) are drawn per activation and
            // shared by every splat.
            float velocidad = 5 + (int)(15 * dBase.Random.NextDouble());
            float tiempo = 0.1f + (float)(1f * dBase.Random.NextDouble());
            /*RECOLOCAMOS MANCHAS PANTALLA */

            //POSICIÓN ALEATORIA EN LA PARTE SUPERIOR DE LA PANTALLA Y RANDOM PARA EL RESTO DE COSAS
            for (int i = 0; i < listaManchasPantalla.Count; i++)
            {
                // X falls in [-50, 1224) and Y in (-868, 50]; the target scale is 200 to 899 and
                // fading 0.8 to 0.9. Scale restarts at 1, so each splat grows from small.
                posicionActualManchaPantalla.X = -50 + 1274 * (float)dBase.Random.NextDouble();
                posicionActualManchaPantalla.Y = 50 - 918 * (float)dBase.Random.NextDouble();
                listaEscalaObjetivoManchas[i] = 200 + (int)(700 * dBase.Random.NextDouble());
                listaManchasPantalla[i].Fading = 0.8f + 0.1f * (float)dBase.Random.NextDouble(); ;

                listaManchasPantalla[i].Position2D = posicionActualManchaPantalla;
                listaTemporizadoresAntesDeQuitarManchasPantalla[i].ActualTime = tiempo;

                escalaActualManchasPantalla.X = 1f;
                escalaActualManchasPantalla.Y = 1f;

                listaManchasPantalla[i].Scale2D = escalaActualManchasPantalla;
                listaVelocidadesDesaparicionManchasPantalla[i] = (int)velocidad;

            }
        }

        public void Reset()
        {
            for (int i = 0; i < listaManchasPantalla.Count; i++)
            {
                // Zero fading makes Update skip the splat until the next activation.
                listaManchasPantalla[i].Fading = 0f;
                listaTemporizadoresAntesDeQuitarManchasPantalla[i].ActualTime = 0f;
                listaEscalaObjetivoManchas[i] = 1;
            }
        }

        public void Update(cCoche cocheActual)
        {
            /*MANEJADOR MANCHAS PANTALLA*/
            for (int i = 0; i < listaManchasPantalla.Count; i++)
            {
                // Only splats with fading above zero are moved.
                if (listaManchasPantalla[i].Fading > 0)
                {
                    //Movimiento en Y
                    listaManchasPantalla[i].Position2DY -= cocheActual.GetVelocidadMovimientoActual();
                    if (listaManchasPantalla[i].Position2D.Y < -450)
                        listaManchasPantalla[i].DecrementarFading(0.5f);
                    else
                        if (listaManchasPantalla[i].Scale2D.X < listaEscalaObjetivoManchas[i])
                        {
                            // Grows by 4 per elapsed millisecond, with Y kept equal to X. At 16 ms
                            // that is +64 a frame, so a splat aiming for 500 reaches it in 8
                            // frames (1 + 8*64 = 513), overshooting by up to one step.
                            listaManchasPantalla[i].ScaleX += 4 * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            listaManchasPantalla[i].ScaleY = listaManchasPantalla[i].Scale2D.X;
                        }
                    if (listaTemporizadoresAntesDeQuitarManchasPantalla[i].GetZero())
                    {
                        // After the delay runs out, the splat also slides by speed * ms / 100 in
                        // integer arithmetic; speed 10 at 16 ms moves 160/100 = 1 unit.
                        posicionActualManchaPantalla = listaManchasPantalla[i].Position2D;
                        //Movimiento en Y
                        posicionActualManchaPantalla.Y -= listaVelocidadesDesaparicionManchasPantalla[i] * dBase.GameTime.ElapsedGameTime.Milliseconds / 100;
                        listaManchasPantalla[i].Position2D = posicionActualManchaPantalla;
                    }

                    listaTemporizadoresAntesDeQuitarManchasPantalla[i].Update();
                }

            }

        }

        public void Draw()
        {
            // Draws all 13, hidden ones included, matching the count made in the constructor.
            for (int i = 0; i < 13; i++)
                listaManchasPantalla[i].Draw();
        }
    }

}
