/*
 * Holds a SceneObject and turns a back request into the OnClose event. The request is reported as
 * handled even when nothing subscribed.
 */
using System;
using Evtero.Scene;
using Slots.Common.Navigation;


namespace BrivaRix.Common.Stages.Slot
{
    public class SceneObjectHolder : ISceneObjectHolder
    {
        public SceneObject SceneObject { get; private set; }

        public event Action OnClose;

        public SceneObjectHolder(SceneObject scene)
        {
            SceneObject = scene;
        }

        public bool OnNavigateBack()
        {
            if (OnClose != null)
            {
                OnClose();
            }

            return true;
        }
    }
}
