using System.Collections.Generic;

namespace Evtero.Graphics
{
    /// <summary>
    /// Makes states on the device, one for each description: equal descriptions share a state.
    /// </summary>
    public class StatesManager<TDescription, TState>
        where TDescription : struct, IGraphicsResourceDescription
        where TState : GraphicsResource
    {
        private readonly IGraphicsDevice _device;
        private readonly Dictionary<TDescription, TState> _states = new Dictionary<TDescription, TState>();

        public StatesManager(IGraphicsDevice device)
        {
            _device = device;
        }

        public TState GetResource(TDescription description)
        {
            TState state;
            if (!_states.TryGetValue(description, out state))
            {
                state = _device.CreateState<TState>(description);
                _states.Add(description, state);
            }
            return state;
        }
    }
}
