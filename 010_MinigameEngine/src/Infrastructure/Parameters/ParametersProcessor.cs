using System;
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Infrastructure.Parameters
{
    /// <summary>
    /// Gives every message the round sees the configured parameters as defaults: a key the
    /// message does not hold gets the parameter's value, evaluated over the message, so a
    /// parameter can use keys set before it. Keys the message holds are left alone.
    /// </summary>
    public class ParametersProcessor : IDisposable
    {
        private readonly List<ParameterConfiguration> _parameters = new List<ParameterConfiguration>();

        public ParametersProcessor(IEnumerable<ParameterConfiguration> parameters)
        {
            Add(parameters);
        }

        /// <summary>
        /// A parameter named like one already held takes its place; others are appended.
        /// </summary>
        public void Add(IEnumerable<ParameterConfiguration> parameters)
        {
            foreach (var parameter in parameters)
            {
                var index = _parameters.FindIndex(x => x.Name == parameter.Name);
                if (index >= 0)
                {
                    _parameters[index] = parameter;
                }
                else
                {
                    _parameters.Add(parameter);
                }
            }
        }

        public void ProceedMessage(IRoundMessage message)
        {
            var context = new MessageContext(message);
            foreach (var parameter in _parameters)
            {
                if (message.GetPropertyValue(parameter.Name) == null)
                {
                    message.SetValue(parameter.Name, context.Eval(parameter.Value));
                }
            }
        }

        public void Dispose()
        {
            _parameters.Clear();
        }
    }
}
