/*
 * Sets one named property to a fixed value on each component in a list, looking the property up by
 * name in each component's own PropertyMap.
 */
using System.Collections.Generic;
using Evtero;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class PropertyChangeOnceExecute : BaseOnceExecute
    {
        private readonly List<ReflectComponent> _propertyHolders;
        private readonly string _propertyName;
        private readonly object _value;

        public PropertyChangeOnceExecute(List<ReflectComponent> holders, object value, string propertyName, bool isInitial) : base(isInitial)
        {
            _propertyHolders = holders;
            _value = value;
            _propertyName = propertyName;
        }

        public override void Dispose()
        {
            // Clears the same list that was passed to the constructor, not a copy.
            _propertyHolders.Clear();
            base.Dispose();
        }

        protected override void InternalStart()
        {
            foreach (var propertyHolder in _propertyHolders)
            {
                var prop = propertyHolder.PropertyMap.GetPropertyHolder(_propertyName);
                prop.SetObject(propertyHolder, _value);
            }

            // Done is raised inside Start, so MiniGameExecute sees it before the step's other
            // executors have started and holds the advance.
            if (IsInitial)
            {
                RaiseDoneEvent();
            }
        }
    }
}
