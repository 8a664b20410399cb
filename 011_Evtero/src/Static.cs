namespace Evtero
{
    /// <summary>The game running now, for code that is handed no game.</summary>
    public static class Static
    {
        /// <summary>The last game made and not yet disposed.</summary>
        public static Game Game { get; internal set; }
    }
}
