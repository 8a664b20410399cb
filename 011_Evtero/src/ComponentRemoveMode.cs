namespace Evtero
{
    /// <summary>
    /// What becomes of a component taken out of its collection; the collection hands the mode to
    /// its ComponentRemoved handlers, which do the work. Deinitialize is the default. For a scene
    /// object (SceneObject.RemoveChild, IComponentManager.Remove) the modes fall in five groups;
    /// see SceneObject.
    /// </summary>
    public enum ComponentRemoveMode
    {
        None,
        Deinitialize,
        Dispose,
        Delete,
        Release,
        ReleaseAndDelete,
        DisposeAndPop,
        Remove,
        Immediately,
        KeepRenderTargets,
        DoNotDispose,
        CascadeToChildren,
        Hide,
        Finalize,
        Destroy,
        Detach,
        Disable,
        LeaveInMemory,
        LeaveWithInactiveStatus,
        ReadyToDeleteWhenNotInScene,
        RemoveAndDelete
    }
}
