/*
 * Converts a round's raw string settings into typed values and fills in defaults for optional
 * ones.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Enums;

    public class RoundConfiguration
    {
        /// <summary>
        /// Used when dimPercent is null, empty or cannot be parsed; for example, "abc" leaves 0.5.
        /// </summary>
        private const double DefaltDimPercent = 0.5;

        public RoundConfiguration(string name, string type, string scene, string sceneAlign, bool jump,
            XElement executeSection, 
            XElement parametersSection, string dimPercent, 
            IEnumerable<ComponentConfiguration> components = null, string returns = null)
        {
            Name = name;
            // The round type is required, and an unknown name throws.
            Type = (RoundType)Enum.Parse(typeof(RoundType), type);
            // A missing alignment becomes Width; an unknown name throws.
            SceneAlign = (SceneAlign)Enum.Parse(typeof(SceneAlign), sceneAlign ?? SceneAlign.Width.ToString());
            Scene = scene;
            ExecuteSection = executeSection;
            ParametersSection = parametersSection;
            // Without components, Round.CreateComponents builds an empty list.
            Components = components ?? Enumerable.Empty<ComponentConfiguration>();
            Returns = GetReturnValues(returns);
            Jump = jump;
            DimPercent = DefaltDimPercent;
            double d;
            // Parsing uses the invariant culture, so "0.75" gives 0.75 whatever the machine's
            // locale is; the value's range is not checked.
            if (!string.IsNullOrEmpty(dimPercent) && double.TryParse(dimPercent, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                DimPercent = d;
            }
        }

        private RoundReturn GetReturnValues(string returns)
        {
            if (string.IsNullOrEmpty(returns))
            {
                return RoundReturn.None;
            }
            // The returns text is a '|'-separated list of flag names joined with OR; for example,
            // "A|B" gives A | B. Any unknown name makes Enum.Parse throw.
            var items = returns.Split('|');
            var roundReturn = RoundReturn.None;
            foreach (var returnValue in items)
            {
                roundReturn |= (RoundReturn)Enum.Parse(typeof(RoundReturn), returnValue);
            }
            return roundReturn;
        }

        public string Scene { get; private set; }
        public SceneAlign SceneAlign { get; private set; }
        public string Name { get; private set; }
        public RoundType Type { get; private set; }
        public IEnumerable<ComponentConfiguration> Components { get; private set; }
        public XElement ExecuteSection { get; private set; }
        public XElement ParametersSection { get; private set; }
        public RoundReturn Returns { get; private set; }
        public double DimPercent { get; private set; }
        public bool Jump { get; private set; }

    }
}
