/*
 * Holds one component's settings and converts its string names into enum values when it is
 * constructed.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    using System;
    using Enums;

    public class ComponentConfiguration
    {        
        public ComponentConfiguration(string type, string behaviour,ComponentTemplateConfiguration template,
            string sendType, string name, ComponentCreateConfiguration creation = null, ComponentTemplateConfiguration placeHolder = null, int interval = 0)
        {
            // The type is required: Enum.Parse throws on null, empty or unknown names, and the
            // match is case-sensitive.
            Type = (ComponentType) Enum.Parse(typeof (ComponentType), type);
            // An empty behaviour becomes Static and an empty send type becomes None; Interval
            // defaults to 0.
            Behaviour = string.IsNullOrEmpty(behaviour) ? BehaviourType.Static : (BehaviourType)Enum.Parse(typeof(BehaviourType), behaviour);
            Template = template;
            Creation = creation;
            PlaceHolder = placeHolder;
            Interval = interval;
            SendValue = string.IsNullOrEmpty(sendType) ? SendType.None : (SendType)Enum.Parse(typeof(SendType), sendType);
            Name = name;
        }

        public string Name { get; private set; }

        public BehaviourType Behaviour { get; private set; }

        public int Interval { get; private set; }

        public ComponentType Type { get; private set; }

        public ComponentTemplateConfiguration Template { get; private set; }

        public ComponentTemplateConfiguration PlaceHolder { get; private set; }

        public ComponentCreateConfiguration Creation { get; private set; }

        public SendType SendValue { get; private set; }
    }
}
