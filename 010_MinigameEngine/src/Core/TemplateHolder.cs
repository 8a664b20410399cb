/*
 * Parses a template's XML once, at construction, into named execute sequences and parameter
 * configurations that Round and MiniGameExecute read. A missing execution element gives a null
 * TemplateExecute. A missing parameters element gives an empty sequence, so ParametersProcessor
 * always receives a value.
 */
namespace MinigameEngine.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Infrastructure.Configuration;
    using Infrastructure.Executor;
    using Infrastructure.Executor.Container;
    using Infrastructure.Parameters;
    using System.Xml.Linq;

    public class TemplateHolder
    {
        public TemplateHolder(TemplateConfiguration configuration)
        {
            TemplateExecute = ParseExecute(configuration.TemplateExecution);
            Parameters = ParseParameters(configuration.TemplateParameters);
        }

        public IEnumerable<ParameterConfiguration> Parameters { get; private set; }

        public IDictionary<string, Tuple<string, List<List<IExecuteContainer>>>> TemplateExecute
        {
            get;
            private set;
        }

        private IDictionary<string, Tuple<string, List<List<IExecuteContainer>>>> ParseExecute(XElement configuration)
        {
            if (configuration == null)
            {
                return null;
            }
            // The ReadOnlyDictionary wrapper blocks adding or removing sequences, but the lists
            // inside each tuple can still be changed.
            return new ReadOnlyDictionary<string, Tuple<string, List<List<IExecuteContainer>>>>(ExecuteParser.Load(configuration));
        }

        private IEnumerable<ParameterConfiguration> ParseParameters(XElement root)
        {
            if (root == null)
            {
                return Enumerable.Empty<ParameterConfiguration>();
            }
            return ParametersParser.Load(root);
        }
    }
}
