using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Executor.Extensions;

namespace MinigameEngine.Infrastructure.Parameters
{
    /// <summary>
    /// Reads a Parameters section: &lt;Parameters&gt;&lt;Parameter name="Key" value="..."/&gt;&lt;/Parameters&gt;.
    /// </summary>
    public static class ParametersParser
    {
        private const string ValueAttribute = "value";

        /// <summary>
        /// Parameters in document order; a missing attribute gives null.
        /// </summary>
        public static IEnumerable<ParameterConfiguration> Load(XElement root)
        {
            return root.Elements(MiniGameConfigurationConstrants.ParameterNodeName)
                       .Select(x => new ParameterConfiguration(
                           x.GetAttributeAsString(MiniGameConfigurationConstrants.CommonNameAttributeKey),
                           x.GetAttributeAsString(ValueAttribute)))
                       .ToList();
        }
    }
}
