/*
 * Converts between XML and a map from state name to groups of execution containers. Load reads
 * each linkedState element under the root, keyed by its Name attribute with an optional Template,
 * and turns every child element into a group whose items are built by ExecuteFactory from their
 * type attribute and filled by the container's own Load. Save writes the same shape back, wrapping
 * each group in a paralleldata element and letting each container serialize itself. Save writes no
 * Template attribute, so a round trip through Save and Load gives null templates.
 */
namespace MinigameEngine.Infrastructure.Executor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using MinigameEngine.Infrastructure.Executor.Container;
    using MinigameEngine.Infrastructure.Executor.Extensions;

    public static class ExecuteParser
    {
        private const string ExecuteElementTypeAttribute = "type";
        private const string LinkedNameAttribute = "Name";
        private const string LinkedTemplateAttribute = "Template";
        private const string LinkedState = "linkedState";
        private const string ParallelElement = "paralleldata";

        /// <summary>
        /// A linkedState without a Name attribute throws NullReferenceException, and two with the
        /// same Name make Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, Tuple<string, List<List<IExecuteContainer>>>> Load(XElement root)
        {
            var result =
                new Dictionary<string, Tuple<string, List<List<IExecuteContainer>>>>();
            foreach (var item in root.Elements(LinkedState))
            {
                var state = item.Attribute(LinkedNameAttribute).Value;
                var template = item.Attribute(LinkedTemplateAttribute)?.Value;
                var actions = new List<List<IExecuteContainer>>();
                // Every child element counts as a group whatever its name, so this does not check
                // for paralleldata.
                foreach (var parallel in item.Elements())
                {
                    var parallelActions = new List<IExecuteContainer>();
                    foreach (var element in parallel.Elements())
                    {
                        var elementTypeString = element.GetAttributeAsString(ExecuteElementTypeAttribute);
                        // A missing or empty type falls back to ExecuteType.State, while a name
                        // that Enum.Parse cannot match exactly, case included, throws
                        // ArgumentException.
                        var elementType = string.IsNullOrEmpty(elementTypeString)
                                              ? ExecuteType.State
                                              : (ExecuteType)Enum.Parse(typeof(ExecuteType), elementTypeString);
                        var container = ExecuteFactory.CreateContainer(elementType);
                        container.Load(element);
                        parallelActions.Add(container);
                    }

                    // Empty groups are dropped, so group positions in the list can differ from
                    // element order, and only the first container of each kept group is marked
                    // initial.
                    if (parallelActions.Any())
                    {
                        parallelActions.First().IsInitial = true;
                        actions.Add(parallelActions);
                    }
                }

                result.Add(state, new Tuple<string, List<List<IExecuteContainer>>>(template, actions));
            }

            return result;
        }

        /// <summary>
        /// Groups are written even when empty, and Load later skips such empty paralleldata
        /// elements.
        /// </summary>
        public static IEnumerable<XElement> Save(Dictionary<string, List<List<IExecuteContainer>>> data)
        {
            var result = new List<XElement>() { };
            foreach (var key in data.Keys)
            {
                var elem = new XElement(LinkedState, new XAttribute(LinkedNameAttribute, key));
                foreach (var containersParallel in data[key])
                {
                    var parallelElement = new XElement(ParallelElement);
                    foreach (var action in containersParallel)
                    {
                        parallelElement.Add(action.Save());
                    }

                    elem.Add(parallelElement);
                }

                result.Add(elem);
            }

            return result;
        }
    }
}
