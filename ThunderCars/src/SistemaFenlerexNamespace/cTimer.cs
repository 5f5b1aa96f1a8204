namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Counts down in seconds to zero, by the time of the last frame, each time Update runs.
    /// </summary>
    public class cTimer
    {
        cBase dBase;
        float actualTime;

        public cTimer(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// Never below zero.
        /// </summary>
        public float ActualTime
        {
            get { return actualTime; }
            set { actualTime = value < 0 ? 0 : value; }
        }

        /// <summary>
        /// Sets the time as given, without the check of ActualTime.
        /// </summary>
        public float ActualTimeSinProteccion
        {
            set { actualTime = value; }
        }

        public bool GetZero()
        {
            return actualTime <= 0;
        }

        public void Update()
        {
            if (actualTime > 0)
            {
                actualTime -= dBase.LastMilliseconds / 1000f;
                if (actualTime < 0)
                    actualTime = 0;
            }
        }
    }
}
