using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MainNamespace;
using SistemaFenlerexNamespace;
using LOGICA_NAMESPACE;

namespace Tests.ThunderCars
{
    /// <summary>
    /// Runs MainGame through the GameDriver, with its files in a folder of its own. The game
    /// keeps counters and loaded models in statics, as for one game a process; those are reset
    /// first.
    /// </summary>
    sealed class Driver : GameDriver<MainGame>
    {
        const BindingFlags Statics = BindingFlags.NonPublic | BindingFlags.Static;
        static readonly string Root = Path.Combine(Path.GetTempPath(), "thundercars-tests-" + Environment.ProcessId);

        static Driver()
        {
            AppDomain.CurrentDomain.ProcessExit += delegate
            {
                if (Directory.Exists(Root))
                    Directory.Delete(Root, true);
            };
        }

        public readonly string Data;

        public Driver(string data = null)
        {
            foreach (Type t in new[] { typeof(cCoche), typeof(cAvatarExtendido), typeof(cPlanetaGenerico), typeof(cManejadorAnimacionesAvatarSoloCustomExtended) })
                t.GetField("_INDEX", Statics).SetValue(null, 0);
            ((IList)typeof(cObstaculo).GetField("listaModelos", Statics).GetValue(null)).Clear();
            typeof(cLight2D).GetField("basicEffect", Statics).SetValue(null, null);

            Data = data ?? Path.Combine(Root, Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Data);
            Hold();
            Game = new MainGame();
            Game.RunOneFrame();
            // The intro, then the loading frame once drawn, then the load.
            Run(10);
            Draw();
            Run(2);
        }

        public ThunderCarsGame Tc { get { return Get<ThunderCarsGame>(Game, "ThunderCarsGame"); } }
        public cBaseExtendida Base { get { return Get<cBaseExtendida>(Tc, "dBaseExtendida"); } }
        public cLogica Logica { get { return Get<cLogica>(Tc, "manejadorLogica"); } }
        public cCoche Car { get { return Logica.ListaCochesActivos[0]; } }
        public string State { get { return Get<object>(Tc, "estadoJuegoActual").ToString(); } }
        public string RaceState { get { return Get<object>(Tc, "estadoPartidaActual").ToString(); } }

        /// <summary>Presses the key for one update, then runs a quarter of a second released.</summary>
        public void Tap(Keys key) { Run(1, key); Seconds(0.25); }

        /// <summary>From the press-start overlay to the settled world menu.</summary>
        public void ToMenu()
        {
            Tap(Keys.Enter);
            Seconds(1.5);
        }

        /// <summary>Starts a race from the menu and lets the car go.</summary>
        public void StartRace()
        {
            ToMenu();
            Tap(Keys.X);
            Seconds(2.2);
            Tap(Keys.Space);
        }

        /// <summary>Weighs the given type alone on the obstacle and picks it anew.</summary>
        public static void PickOnly(cObstaculo o, cObstaculo.cTipo tipo)
        {
            for (int t = 0; t <= (int)cObstaculo.cTipo.nada; t++)
                o.CambiarProbabilidad((cObstaculo.cTipo)t, t == (int)tipo ? 1 : 0);
            o.GenerarNuevoAleatorio(Vector3.Zero);
        }

        /// <summary>
        /// Leaves every planet's obstacles to pick nada alone, so that no obstacle acts on the car;
        /// the game's own resets keep picking nada.
        /// </summary>
        public void ClearObstacles()
        {
            foreach (cPlanetaGenerico planeta in Get<List<cPlanetaGenerico>>(Logica, "ListaPlanetas"))
                foreach (cObstaculo o in Get<List<cObstaculo>>(planeta, "listaObstaculos"))
                    PickOnly(o, cObstaculo.cTipo.nada);
        }

        public string File(string name) { return Path.Combine(Data, "ThunderCarsContainer_0400", name); }
    }
}
