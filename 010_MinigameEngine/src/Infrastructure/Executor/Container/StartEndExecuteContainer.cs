/*
 * Base for actions that move between a start and an end value, adding startValue, endValue and
 * speed attributes to the shared action data. The values stay strings so subclasses can evaluate
 * them against the message context later.
 */
using System.Globalization;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    public abstract class StartEndExecuteContainer : ActionExecuteContainer
    {
        private const string StartValueAttribute = "startValue";
        private const string EndValueAttribute = "endValue";
        private const string SpeedAttribute = "speed";
        private const double DefaultSpeed = 1.0;

        protected StartEndExecuteContainer(ExecuteType type)
            : base(type)
        {
        }

        public string StartValue { get; set; }
        public string EndValue { get; set; }
        protected double Speed;

        public override void Load(XElement element)
        {
            base.Load(element);
            StartValue = element.GetAttributeAsString(StartValueAttribute);
            EndValue = element.GetAttributeAsString(EndValueAttribute);
            // A missing speed attribute falls back to DefaultSpeed, which is 1.0.
            Speed = element.GetAttributeAsDouble(SpeedAttribute, DefaultSpeed);
        }

        public override XElement Save()
        {
            var xElement = base.Save();
            xElement.AddAtrribute(StartValueAttribute, StartValue);
            xElement.AddAtrribute(EndValueAttribute, EndValue);
            // The invariant culture keeps the decimal point fixed, so 1.5 is saved as "1.5" and
            // not "1,5" on locales that use a decimal comma.
            xElement.AddAtrribute(SpeedAttribute, Speed.ToString(CultureInfo.InvariantCulture));
            return xElement;
        }
    }
}
