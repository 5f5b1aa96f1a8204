/*
 * Builds a 2D light map and overlays it on the scene as this background's texture. The constructor
 * registers the manager on the extended base, stores an inverse copy of each light texture,
 * creates the fog and black layers, and preallocates a pool of lights. ActivarLuz hands pooled
 * lights out in order, and Reset empties the active list. Generate renders black plus every active
 * light into a 512x512 render target and forces it in as this background's texture. Generate, the
 * per-light updates, the colour passes and the overlay all run only while GlobalIlumination2D is
 * below 1, while fog is handled regardless.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
namespace SistemaFenlerexNamespace
{
    public class cManejadorIluminacion2D : cFondo
    {        
        /// <summary>
        /// Light types are numbered 1 to 9 in texture keys, from luz_1 to luz_9.
        /// </summary>
        public const int NUM_LIGTH_TYPES = 9;
        /// <summary>
        /// Size of the light pool; ActivarLuz throws once this many lights are active, until Reset.
        /// </summary>
        private const int MAX_LUCES = 60;

        /// <summary>
        /// Filled once in the constructor; entries are reset and reused, never replaced.
        /// </summary>
        private List<cLight2D> static_listaLuces = new List<cLight2D>();
        /// <summary>
        /// Always the first Count entries of the pool, in pool order, because ActivarLuz takes pool
        /// slot Count each time.
        /// </summary>
        private List<cLight2D> dinamic_listaLucesActivadas = new List<cLight2D>();

        private cBaseExtendida dBaseExtendida;

        private cFondo fondoNieblaTrasero;
        private cFondo fondoNieblaDelantero;

        private static BlendState blendState = new BlendState();

        private cFondo fondoNegro;

        private RenderTarget2D renderTarget;

        public cManejadorIluminacion2D(cBaseExtendida dBaseExtendida)
            :base(dBaseExtendida, "invisible", new Vector2(512, -384), new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.SIN_PREFIJO)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Other code reaches this manager through dBaseExtendida.ManejadorIluminacion2D from
            // here on.
            dBaseExtendida.ManejadorIluminacion2D = this;

            // For i = 0 this builds luzColorManual_1 from luz_1, up to i = 8 giving
            // luzColorManual_9 from luz_9.
            for (int i = 0; i < NUM_LIGTH_TYPES; i++)
            {
                // lo que haga aqui no afectará a los demás juegos, porq solo agrega una textura con esa key que está entera y negativa
                dBaseExtendida.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("luzColorManual_" + (i + 1).ToString(), dBaseExtendida.Utils.GenerateTotalInverseTexture2D(dBase.GetTexture("luz_" + (i + 1).ToString())));
            }

            fondoNieblaTrasero = new cFondo(dBaseExtendida, "blanco", new Vector2(512, -384), 2f*new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.SIN_PREFIJO);
            // The rear fog starts fully transparent, and nothing here changes it later; the front
            // fog's Fading instead follows GlobalFog2D in Update.
            fondoNieblaTrasero.Fading = 0;


            fondoNieblaDelantero = new cFondo(dBaseExtendida, "blanco", new Vector2(512, -384), 2f * new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.SIN_PREFIJO);

            // Drawn first in Generate, so unlit areas of the render target stay black.
            fondoNegro = new cFondo(dBaseExtendida, "negro", new Vector2(512, -384), 2f * new Vector2(cBase.ANCHO_PANTALLA, cBase.ALTO_PANTALLA), cPrefijo.cTipoPrefijo.SIN_PREFIJO);

            for (int i = 0; i < MAX_LUCES; i++)              
            {
                // Every pooled light starts with texture luz_1, size 330 and blue colour; Activar
                // later receives its own type, colour and intensities.
                static_listaLuces.Add(new cLight2D(dBaseExtendida, "luz_1", new Vector2(512, -384), (330f)*Vector2.One, cPrefijo.cTipoPrefijo.SIN_PREFIJO));
                static_listaLuces[i].DiffuseColor = Color.Blue.ToVector3();
            }
            
            // Fixed at 512x512 pixels, independent of the screen size given to the base.
            renderTarget = new RenderTarget2D(dBase.Game.GraphicsDevice, 512, 512);
        }

        public void Reset()
        {
            // Only the active list is cleared; pooled lights are reset in place, so the next
            // ActivarLuz starts again at slot 0.
            dinamic_listaLucesActivadas.Clear();
            for (int i = 0; i < static_listaLuces.Count; i++)
            {
                static_listaLuces[i].Reset();
            }
        }

        public void ActivarLuz(cPlano3D planoAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed, bool detras)
        {
            int numLucesDinamicasActivadas = dinamic_listaLucesActivadas.Count;
            // Throws once all 60 slots are active.
            if (numLucesDinamicasActivadas >= MAX_LUCES)
            {
                throw new Exception("MAX_LUCES es " + MAX_LUCES + " > " + numLucesDinamicasActivadas);
            }
            
            // The next free slot is index Count: with 3 lights active, slot 3 is added and
            // activated, keeping the active list a prefix of the pool.
            dinamic_listaLucesActivadas.Add(static_listaLuces[numLucesDinamicasActivadas]);

            static_listaLuces[numLucesDinamicasActivadas].Activar(planoAsociado, sca1, sca2, offset, tipo, color, intensityA, intensityB, timeVariation, speed, detras);
        }

        public void Generate()
        {
            // At 1 or more the light map isn't rebuilt, matching Draw, which then skips the
            // overlay.
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                dBase.Game.GraphicsDevice.Clear(Color.White);
                dBase.Game.GraphicsDevice.SetRenderTarget(renderTarget);
                fondoNegro.Draw(); // Esto tb es solo para la generacion
                for (int i = 0; i < dinamic_listaLucesActivadas.Count; i++)
                {
                    dinamic_listaLucesActivadas[i].Generate();
                }
                // Rebinding the back buffer first is needed because a render target can't be used
                // as a texture while it is still bound.
                dBase.Game.GraphicsDevice.SetRenderTarget(null);
                ForceTextureForVideo(renderTarget);
            }
        }

        public void Update()
        {
            // Front fog opacity follows GlobalFog2D every frame, whatever the illumination level.
            fondoNieblaDelantero.Fading = dBaseExtendida.GlobalFog2D;
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {                
                for (int i = 0; i < dinamic_listaLucesActivadas.Count; i++)
                {
                    dinamic_listaLucesActivadas[i].Update();
                }
            }
        }

        public void DrawfondoColorDetrasDeTodo()
        {
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                for (int i = 0; i < dinamic_listaLucesActivadas.Count; i++)
                {
                    dinamic_listaLucesActivadas[i].DrawfondoColorDetrasDeTodo();
                }
            }
        }

        public void DrawfondoColorDelanteDeTodo()
        {
            // Rear fog is drawn before the lights' front colour pass, whatever the illumination
            // level.
            fondoNieblaTrasero.Draw();
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {                
                for (int i = 0; i < dinamic_listaLucesActivadas.Count; i++)
                {
                    dinamic_listaLucesActivadas[i].DrawfondoColorDelanteDeTodo();
                }
            }
        }

        public override void Draw() // esto no lo hago para q se use desde fuera. es un metodo virtual dado por esencial.
        {            
            // Front fog draws first, so the light overlay lands on top of it.
            fondoNieblaDelantero.Draw();
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                // Overlay opacity is the inverse of illumination: 0.25 gives Fading 0.75, and 0
                // gives a fully opaque light map.
                Fading = 1 - dBaseExtendida.GlobalIlumination2D;
                base.Draw();
            }
        }
    }
}
