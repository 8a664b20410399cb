namespace Evtero.ActiveObject
{
    /// <summary>Hands out dispatchers to active objects and takes them back.</summary>
    public interface IAODispatcherCreator
    {
        IActiveObjectDispatcher CreateAODispatcher();

        void ReleaseAODispatcher(IActiveObjectDispatcher dispatcher);
    }
}
