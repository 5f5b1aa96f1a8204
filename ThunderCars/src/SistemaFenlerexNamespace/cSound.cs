using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A sound effect from GamePrefix + "Sonidos/", looped or not. Music and effects are played
    /// or kept silent by the two switches of the options screen.
    /// </summary>
    public class cSound
    {
        public enum cTipoSonido { Efecto, Musica }

        cBase dBase;
        SoundEffectInstance instancia;
        cTipoSonido tipoSonido = cTipoSonido.Efecto;

        public cSound(cBase dBase, string name, bool enBucle)
        {
            this.dBase = dBase;
            instancia = dBase.Game.Content.Load<SoundEffect>(dBase.GamePrefix + "Sonidos/" + name).CreateInstance();
            instancia.IsLooped = enBucle;
            dBase.ListaSonidos.Add(this);
        }

        public cTipoSonido TipoSonido
        {
            get { return tipoSonido; }
            set { tipoSonido = value; AplicarVolumen(); }
        }

        public bool IsPlaying
        {
            get { return instancia.State == SoundState.Playing; }
        }

        public void Play()
        {
            AplicarVolumen();
            instancia.Stop();
            instancia.Play();
        }

        public void Stop()
        {
            instancia.Stop();
        }

        /// <summary>
        /// Called when a switch changes, so a sound already playing goes silent or comes back.
        /// </summary>
        public void AplicarVolumen()
        {
            bool activado = tipoSonido == cTipoSonido.Musica ? dBase.MusicaActivada : dBase.EfectosActivados;
            instancia.Volume = activado ? 1f : 0f;
        }
    }
}
