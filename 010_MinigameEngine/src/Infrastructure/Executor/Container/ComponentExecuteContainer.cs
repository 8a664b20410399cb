/*
 * Turns a message into executors that switch elements' state machines and set reflected component
 * properties. Load reads the event, source-state, loop and iteration settings plus name, value and
 * format property entries. GetExecutorCore evaluates these through the message context and pairs
 * each evaluated value with the element at the same index. It builds one state executor per
 * element that has an event id, and one property-change executor per element for each property.
 * Save writes the settings back in a form Load can read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero;
using Evtero.Scene;
using Evtero.States;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    public class ComponentExecuteContainer : ElementExecuteContainer
    {
        private const string RootSceneId = "root";
        private const string EventIdAttribute = "eventId";
        private const string LoopAttribute = "loop";
        private const string IterationsAttribute = "iterations";

        private const string PropertyCollectionElement = "properties";
        private const string PropertyElement = "property";

        private const string ValueAttribute = "value";
        private const string NameAttribute = "name";
        private const string DataFormatAttribute = "dataFormat";

        private const string FromStateAttribute = "fromState";
        /// <summary>
        /// Passed to each state executor as its iteration count; it stays 1 unless an iterations
        /// attribute sets it.
        /// </summary>
        protected int IterationCount;

        public ComponentExecuteContainer()
            : base(ExecuteType.ComponentAction)
        {
            Properties = new Dictionary<string, ComponentProperty>();
            IterationCount = 1;
        }

        public string EventId { get; set; }
        public string FromState { get; set; }

        public Dictionary<string, ComponentProperty> Properties { get; private set; }

        public override void Load(XElement el)
        {
            base.Load(el);
            EventId = el.GetAttributeAsString(EventIdAttribute);
            // Loop depends only on whether the attribute exists, so loop="false" still sets it to
            // true.
            Loop = el.Attribute(LoopAttribute) != null;

            FromState = el.GetAttributeAsString(FromStateAttribute);
            var iterations = el.GetAttributeAsString(IterationsAttribute);
            if (!string.IsNullOrEmpty(iterations))
            {
                // Convert.ToInt32 throws on a non-numeric value such as iterations="two".
                IterationCount = Convert.ToInt32(iterations);
            }

            // Descendants finds property elements at any depth, including the ones Save nests
            // under the properties element.
            var propertyMap = el.Descendants(PropertyElement);
            foreach (var property in propertyMap)
            {
                var nameAttribute = property.Attribute(NameAttribute);
                var valueAttribute = property.Attribute(ValueAttribute);
                // Entries missing either a name or a value are skipped.
                if (nameAttribute != null && valueAttribute != null)
                {
                    var value = new ComponentProperty {Value = valueAttribute.Value};
                    var dataFormat = property.Attribute(DataFormatAttribute);
                    if (dataFormat != null)
                    {
                        value.DataFormat = dataFormat.Value;
                    }
                    // Dictionary.Add throws if two entries share the same name.
                    Properties.Add(nameAttribute.Value, value);
                }
            }
        }

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, List<string> elements,
            MessageContext context)
        {
            // With no elements there is nothing to pair values with, so no executor is built.
            if (!elements.Any())
            {
                return Enumerable.Empty<IOnceExecute>();
            }

            var executers = new List<IOnceExecute>();
            var eventIds = context.EvalAsEnumerable<string>(EventId).ToList();
            var fromStateIds = context.EvalAsEnumerable<string>(FromState).ToList();
            // Event ids and source states are matched to elements by position, and the null check
            // skips any element for which GetValueByIndex returns no event id.
            if (eventIds.Any())
            {
                for (var i = 0; i < elements.Count; i++)
                {
                    var eventId = eventIds.GetValueByIndex(i);
                    var fromState = fromStateIds.GetValueByIndex(i);
                    var element = elements[i];
                    if (eventId != null)
                    {
                        executers.Add(CreateStateExecuter(scene, element, eventId, fromState, Loop, IterationCount));
                    }
                }
            }

            foreach (var property in Properties)
            {
                // A formatter is built only when a data format is given; otherwise null is passed
                // to the evaluation.
                Func<object, string> formatter = null;
                if (!string.IsNullOrEmpty(property.Value.DataFormat))
                {
                    formatter = FormatHelper.GetFormatter(property.Value.DataFormat);
                }
                var values = context.EvalAsEnumerable<object>(property.Value.Value, formatter).ToList();
                if (values.Any())
                {
                    for (var i = 0; i < elements.Count; i++)
                    {
                        var value = values.GetValueByIndex(i);
                        var element = elements[i];
                        // The property name is itself evaluated through the context, once for each
                        // element.
                        var propertyName = context.EvalAsString(property.Key);
                        var battleEntityComponentPropertySetAndValue = GetPropertySet(scene, element, propertyName, value);
                        // There is one executor for each element and property pair. It receives
                        // every matching component and the value already converted to the
                        // property's type.
                        executers.Add(new PropertyChangeOnceExecute(
                            battleEntityComponentPropertySetAndValue.Item1, battleEntityComponentPropertySetAndValue.Item2, propertyName, true));
                    }
                }
            }

            // Several executors are wrapped into one group that waits for all of them and carries
            // the IsInitial flag. Zero or one executor is returned as is.
            if (executers.Count > 1)
            {
                return
                    new[]
                    {
                        new GroupOnceExecute(executers, IsInitial, GroupWaitType.All)
                    };
            }

            return executers;
        }

        public override XElement Save()
        {
            var xElement = base.Save();
            xElement.AddAtrribute(EventIdAttribute, EventId);
            xElement.AddAtrribute(FromStateAttribute, FromState);
            // Only a non-default count is written, which matches Load's default of 1.
            if (IterationCount != 1)
            {
                xElement.AddAtrribute(IterationsAttribute, IterationCount);
            }
            var propertyMap = new XElement(PropertyCollectionElement);

            foreach (var property in Properties)
            {
                var propertyElement = new XElement(PropertyElement);
                propertyElement.AddAtrribute(NameAttribute, property.Key);
                propertyElement.AddAtrribute(ValueAttribute, property.Value.Value);
                propertyElement.AddAtrribute(DataFormatAttribute, property.Value.DataFormat);
                propertyMap.Add(propertyElement);
            }
            // The properties wrapper is left out when there are no properties.
            if (propertyMap.HasElements)
            {
                xElement.Add(propertyMap);
            }

            return xElement;
        }


        /// <summary>
        /// Finds the element by unique id, or else the first element holding a state with the event
        /// id. Throws ArgumentException when the element, the target state or a given source state
        /// is missing. With a source state it returns a StateFromOnceExecute, otherwise a plain
        /// StateOnceExecute.
        /// </summary>
        private StateOnceExecute CreateStateExecuter(SceneObject scene, string elementId, string eventId,
            string fromState, bool loop, int iteration = 1)
        {
            var element = scene.FindByUniqueId(elementId) ?? scene.FindElementsByStateId(eventId).FirstOrDefault();
            if (element == null)
            {
                throw new ArgumentException(string.Format("Can't to find element: {0} with state: {1}", elementId,
                    eventId));
            }
            var state = element.StateMachine.FindStateById<State>(eventId);
            if (state == null)
            {
                throw new ArgumentException(
                    string.Format("The state machine does not contains state with id: {0}.", eventId));
            }
            if (!string.IsNullOrEmpty(fromState))
            {
                var fromStateObj = element.StateMachine.FindStateById<State>(fromState);
                if (fromStateObj == null)
                {
                    throw new ArgumentException(
                        string.Format("The state machine does not contains state with id: {0}.", fromState));
                }
                return new StateFromOnceExecute(element.StateMachine, state, fromStateObj, loop, IsInitial, iteration);
            }
            return new StateOnceExecute(element.StateMachine, state, loop, IsInitial, iteration);
        }

        /// <summary>
        /// Collects every reflected component with the given id that exposes the property, converts
        /// the value to that property's type and returns both. The type is read from the first
        /// match and applies to all matches. Throws ArgumentException when no component qualifies.
        /// </summary>
        private static Tuple<List<ReflectComponent>, object> GetPropertySet(SceneObject scene, string elementId, string propertyName, object value)
        {
            var elements = scene.FindAllByUniqueId(elementId).ToList();
            // The id "root", in any letter case, stands for the scene itself when no element
            // carries that id.
            if (!elements.Any() &&
                string.Compare(elementId, RootSceneId, StringComparison.OrdinalIgnoreCase) == 0)
            {
                elements.Add(scene);
            }
            var propertyMaps = elements
                .OfType<ReflectComponent>()
                .Where(x => x.PropertyMap.ContainsProperty(propertyName))
                .ToList();

            if (!propertyMaps.Any())
            {
                throw new ArgumentException(string.Format("There are no elements with id: {0} and property {1}",
                    elementId, propertyName));
            }

            var propMap = propertyMaps.First().PropertyMap.GetPropertyHolder(propertyName);
            var elementType = propMap.PropertyType.Type;

            object newValue;
            if (elementType.GetTypeInfo().IsEnum)
            {
                // Enums are parsed by member name ignoring case, so "left" matches a member named
                // Left. Other types go through Convert.ChangeType, which turns "3" into 3 for an
                // int property.
                newValue = Enum.Parse(elementType, value.ToString(), true);
            }
            else
            {
                newValue = Convert.ChangeType(value, elementType);
            }
            return new Tuple<List<ReflectComponent>, object>(propertyMaps, newValue);
        }
    }
}
