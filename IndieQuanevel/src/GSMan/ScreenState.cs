namespace Indie_Quanevel.GSMan
{
    /// <summary>
    /// Transition phases of a screen.
    /// </summary>
    public enum ScreenState
    {
        Entering,
        Static,
        Exiting,
        Hidden
    }
}
