using System;
using System.Collections.Generic;

namespace Evtero.Graphics
{
    /// <summary>
    /// What drawing shares on one device: the state managers and the programs, one for each
    /// program type and set of defines. Programs die with the device's context, so they are
    /// dropped when the device is lost and made again when asked for.
    /// </summary>
    public class RenderSupport
    {
        private readonly IGraphicsDevice _device;
        private readonly BlendStatesManager _blendStatesManager;
        private readonly StatesManager<StencilDescription, StencilState> _stencilStatesManager;
        private readonly StatesManager<SamplerDescription, SamplerState> _samplerStatesManager;
        private readonly Dictionary<ProgramDescription, AbstractProgram> _programs = new Dictionary<ProgramDescription, AbstractProgram>();

        public RenderSupport(IGraphicsDevice device)
        {
            _device = device;
            _blendStatesManager = new BlendStatesManager(device);
            _stencilStatesManager = new StatesManager<StencilDescription, StencilState>(device);
            _samplerStatesManager = new StatesManager<SamplerDescription, SamplerState>(device);
            _device.DeviceLost += OnDeviceLost;
        }

        public IGraphicsDevice Device
        {
            get { return _device; }
        }

        public BlendStatesManager BlendStatesManager
        {
            get { return _blendStatesManager; }
        }

        public StatesManager<StencilDescription, StencilState> StencilStatesManager
        {
            get { return _stencilStatesManager; }
        }

        public StatesManager<SamplerDescription, SamplerState> SamplerStatesManager
        {
            get { return _samplerStatesManager; }
        }

        public T GetProgram<T>(ulong defines) where T : class, IProgram
        {
            var description = new ProgramDescription { Defines = defines, Type = typeof(T) };
            AbstractProgram program;
            if (!_programs.TryGetValue(description, out program))
            {
                program = _device.CreateProgram(description);
                _programs.Add(description, program);
            }
            return (T)(object)program;
        }

        private void OnDeviceLost()
        {
            _programs.Clear();
        }
    }
}
