namespace Evtero
{
    /// <summary>Where the running game is in its life.</summary>
    public enum GameState
    {
        Active,
        Paused,
        Destroyed
    }
}
