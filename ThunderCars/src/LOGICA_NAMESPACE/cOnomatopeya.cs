/*
 * Shows on-screen onomatopoeia from a small pool in round-robin order. Each Enable call starts the
 * current cOnomatopeyaIndividual and moves the index on, and Update and Draw pass through to every
 * pool entry. The constructor adds one entry, so every call reuses and restarts that same one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using System;

namespace LOGICA_NAMESPACE
{
    public class cOnomatopeya
    {
        /// <summary>
        /// Used by EnableInDefaultPosition; Enable takes the position from the caller.
        /// </summary>
        Vector2 DEFAULT_POSITION = new Vector2(712, -384);
        const int NUM_ONOMATOPEYAS_SIMULTANEAS = 1;
        private List<cOnomatopeyaIndividual> listaOnomatopopeyas = new List<cOnomatopeyaIndividual>();
        private int indiceOnomatopeyaActual = 0;

        public cOnomatopeya(cBase dBase)
        {
            listaOnomatopopeyas.Add(new cOnomatopeyaIndividual(dBase, new Vector2(0, 0)));
        }

        private void IncrementarIndiceActual()
        {
            indiceOnomatopeyaActual++;
            // Wraps to 0 past the last entry; with one entry the index is always 0.
            if (indiceOnomatopeyaActual >= listaOnomatopopeyas.Count)
                indiceOnomatopeyaActual = 0;
        }

        public void EnableInDefaultPosition(cOnomatopeyaIndividual.cTipo tipo)
        {
            listaOnomatopopeyas[indiceOnomatopeyaActual].Enable(DEFAULT_POSITION, tipo);
            IncrementarIndiceActual();
        }
        public void Enable(Vector2 pos, cOnomatopeyaIndividual.cTipo tipo)
        {
            listaOnomatopopeyas[indiceOnomatopeyaActual].Enable(pos, tipo);
            IncrementarIndiceActual();
        }
        public void Update(GameTime gameTime)
        {
            for (int a = 0; a < listaOnomatopopeyas.Count; a++)
                listaOnomatopopeyas[a].Update(gameTime);
        }
        public void Draw()
        {
            for (int a = 0; a < listaOnomatopopeyas.Count; a++)
                listaOnomatopopeyas[a].Draw();
        }
    }
}
