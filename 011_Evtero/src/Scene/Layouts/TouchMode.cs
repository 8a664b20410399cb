namespace Evtero.Scene.Layouts
{
    /// <summary>
    /// Where a layout takes touches.
    /// </summary>
    public enum TouchMode
    {
        /// <summary>On its items only.</summary>
        Items,
        /// <summary>Anywhere in its area.</summary>
        Domain
    }
}
