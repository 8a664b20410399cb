namespace Evtero.Actions
{
    /// <summary>
    /// How an action applies its value to a property: set it, add to it or scale it. The same
    /// values as the scene resources' Evtero.SceneV2.Resource.Operation.
    /// </summary>
    public enum Operation
    {
        Set,
        Add,
        Mult
    }
}
