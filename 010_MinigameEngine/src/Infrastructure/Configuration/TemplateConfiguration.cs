/*
 * Pair of template XML elements; either may be null, and TemplateHolder handles each case.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    using System.Xml.Linq;

    public class TemplateConfiguration
    {
        public XElement TemplateExecution { get; private set; }

        public XElement TemplateParameters { get; private set; }

        public TemplateConfiguration(XElement templateExecution, XElement templateParameters)
        {
            this.TemplateExecution = templateExecution;
            this.TemplateParameters = templateParameters;
        }
    }
}
