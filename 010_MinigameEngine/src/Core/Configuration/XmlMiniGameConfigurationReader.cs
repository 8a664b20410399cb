/*
 * Parses a minigame XML document into a MiniGameConfiguration. The constructor loads the whole
 * stream. Read walks MiniGame/Rounds/Round, reads each round's attributes, and turns its
 * Components section into ComponentConfiguration objects. It passes the round's Execute and
 * Parameters elements through as raw XElements. The Templates section's Execute and Parameters go
 * into a TemplateConfiguration the same way. Missing attributes come back as null, and missing
 * Template, PlaceHolder or Creation sections as null configurations.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Configuration;

namespace MinigameEngine.Core.Configuration
{
    public class XmlMiniGameConfigurationReader : IMiniGameConfigurationReader
    {
        private readonly XDocument xDocument;

        public XmlMiniGameConfigurationReader(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");

            // Parsing happens here, so malformed XML fails in the constructor rather than in Read.
            xDocument = XDocument.Load(stream);
        }

        public MiniGameConfiguration Read()
        {
            // Only a root element named MiniGame is matched. Under any other root name the rounds
            // array is empty.
            var rounds = xDocument.Elements(MiniGameConfigurationConstrants.MiniGameNodeName)
                                  .Elements(MiniGameConfigurationConstrants.RoundsNodeName)
                                  .Elements(MiniGameConfigurationConstrants.RoundNodeName).ToArray();

            // SingleOrDefault gives null when the element is absent and throws when there is more
            // than one.
            var templates = xDocument.Elements(MiniGameConfigurationConstrants.MiniGameNodeName)
                                  .Elements(MiniGameConfigurationConstrants.TemplatesNodeName)
                                  .Elements(MiniGameConfigurationConstrants.TemplatesExecute).SingleOrDefault();

            var parameters = xDocument.Elements(MiniGameConfigurationConstrants.MiniGameNodeName)
                                  .Elements(MiniGameConfigurationConstrants.TemplatesNodeName)
                                  .Elements(MiniGameConfigurationConstrants.ParametersNodeName).SingleOrDefault();

            var templateConfiguration = new TemplateConfiguration(templates, parameters);

            var roundConfigurations = new List<RoundConfiguration>(rounds.Count());

            foreach (var round in rounds)
            {
                var name = GetAttributeValue(round, MiniGameConfigurationConstrants.CommonNameAttributeKey);
                var type = GetAttributeValue(round, MiniGameConfigurationConstrants.RoundType);
                // Jump defaults to true when the attribute is missing. A value that is present
                // must parse as a boolean, or Read throws.
                var jump = GetBoolAttributeValue(round, MiniGameConfigurationConstrants.Jump, true);
                var scene = GetAttributeValue(round, MiniGameConfigurationConstrants.RoundScene);
                var sceneAlign = GetAttributeValue(round, MiniGameConfigurationConstrants.RoundSceneAlign);
                var returns = GetAttributeValue(round, MiniGameConfigurationConstrants.RoundReturns);
                var dimPercent = GetAttributeValue(round, MiniGameConfigurationConstrants.DimPercent);

                var componentsConfiguration = new List<ComponentConfiguration>();
                // Descendants searches the whole round subtree, so a nested Components element is
                // found too, and two of them make SingleOrDefault throw.
                var componentsSection = round.Descendants(MiniGameConfigurationConstrants.RoundComponents).SingleOrDefault();
                if (componentsSection != null)
                {
                    foreach (XElement loopingElement in componentsSection.Descendants(MiniGameConfigurationConstrants.RoundComponent))
                    {
                        // Template and PlaceHolder share the same attributes and the same
                        // configuration type.
                        var templateSection = loopingElement.Descendants(MiniGameConfigurationConstrants.ComponentTemplate).SingleOrDefault();
                        var placeHolderSection = loopingElement.Descendants(MiniGameConfigurationConstrants.ComponentPlaceholder).SingleOrDefault();
                        var createSection = loopingElement.Descendants(MiniGameConfigurationConstrants.ComponentCreate).SingleOrDefault();
                        var templateConfig = templateSection != null
                                                ? new ComponentTemplateConfiguration
                                                (
                                                    GetAttributeValue(templateSection, MiniGameConfigurationConstrants.ComponentTemplateValue),
                                                    GetIntAttributeValue(templateSection, MiniGameConfigurationConstrants.ComponentTemplateCount),
                                                    GetAttributeValue(templateSection, MiniGameConfigurationConstrants.ComponentTemplateSourceScene)
                                                )
                                                : null;
                        var placeholderConfig = placeHolderSection != null
                                                ? new ComponentTemplateConfiguration
                                                (
                                                    GetAttributeValue(placeHolderSection, MiniGameConfigurationConstrants.ComponentTemplateValue),
                                                    GetIntAttributeValue(placeHolderSection, MiniGameConfigurationConstrants.ComponentTemplateCount),
                                                    GetAttributeValue(placeHolderSection, MiniGameConfigurationConstrants.ComponentTemplateSourceScene)
                                                )
                                                : null;

                        // Creation attributes are read by literal names that match the constants
                        // the writer uses: sourceScene, sourceId and template.
                        var createConfig = createSection != null
                                                ? new ComponentCreateConfiguration
                                                (
                                                    GetAttributeValue(createSection, "sourceScene"),
                                                    GetAttributeValue(createSection, "sourceId"),
                                                    GetAttributeValue(createSection, "template")
                                                )
                                                : null;

                        // Type, behaviour, send value and name are passed as raw attribute
                        // strings. A missing interval becomes 0.
                        componentsConfiguration.Add(new ComponentConfiguration
                                                    (
                                                        GetAttributeValue(loopingElement, MiniGameConfigurationConstrants.ComponentType),
                                                        GetAttributeValue(loopingElement, MiniGameConfigurationConstrants.ComoponentBehaviour),
                                                        templateConfig,
                                                        GetAttributeValue(loopingElement, MiniGameConfigurationConstrants.SendValue),
                                                        GetAttributeValue(loopingElement, MiniGameConfigurationConstrants.CommonNameAttributeKey),
                                                        createConfig,
                                                        placeholderConfig,
                                                        GetIntAttributeValue(loopingElement, MiniGameConfigurationConstrants.ComponentInterval)
                                                    ));
                    }
                }
                // Execute and Parameters are kept as XElements rather than parsed, and are null
                // when absent.
                var execute = round.Descendants(MiniGameConfigurationConstrants.ComponentExecute).SingleOrDefault();
                var parametersConfiguration = round.Descendants(MiniGameConfigurationConstrants.ParametersNodeName).SingleOrDefault();
                var roundConfiguration = new RoundConfiguration
                    (
                        name,
                        type,
                        scene,
                        sceneAlign,
                        jump,
                        execute,
                        parametersConfiguration,
                        dimPercent,
                        componentsConfiguration,
                        returns
                    );
                roundConfigurations.Add(roundConfiguration);
            }
            // The minigame name is read from the root element, whatever that element is called.
            var miniGameName = GetAttributeValue(xDocument.Root, MiniGameConfigurationConstrants.CommonNameAttributeKey);
            var result = new MiniGameConfiguration
                                   (
                                       miniGameName,
                                       roundConfigurations,
                                       templateConfiguration
                                   );
            return result;
        }

        private static int GetIntAttributeValue(XElement element, string name)
        {
            // A missing attribute gives 0, because Convert.ToInt32 returns 0 for a null string.
            // Non-numeric text throws FormatException.
            return Convert.ToInt32(GetAttributeValue(element, name));
        }

        private static string GetAttributeValue(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            if (attribute == null)
                return null;
            return attribute.Value;
        }

        private static bool GetBoolAttributeValue(XElement element, string name, bool defaultValue)
        {
            var attribute = element.Attribute(name);
            // Boolean.Parse accepts "true" or "false" in any case and with surrounding whitespace,
            // and throws on anything else.
            return attribute == null ? defaultValue : Boolean.Parse(attribute.Value);
        }
    }
}
