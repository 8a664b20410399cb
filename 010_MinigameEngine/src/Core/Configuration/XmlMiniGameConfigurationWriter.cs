/*
 * Serializes a MiniGameConfiguration into the XML layout that XmlMiniGameConfigurationReader reads
 * and saves it to the given stream. Each round becomes a Round element with its attributes and a
 * Components element holding one Component per configuration. The round's raw Execute and
 * Parameters elements follow. The Templates section is added after Rounds only when a template
 * configuration exists. Optional values that are null are passed as null content, which XElement
 * skips.
 */
using System;
using System.IO;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Enums;

namespace MinigameEngine.Core.Configuration
{
    public class XmlMiniGameConfigurationWriter : IMiniGameConfigurationWriter
    {
        private readonly Stream stream;

        public XmlMiniGameConfigurationWriter(Stream stream)
        {
            // The stream is stored for Write and is not disposed by this class.
            if (stream == null) throw new ArgumentNullException("stream");
            this.stream = stream;
        }

        public void Write(MiniGameConfiguration configuration)
        {
            var miniGame = new XElement(MiniGameConfigurationConstrants.MiniGameNodeName,
                                         new XAttribute(MiniGameConfigurationConstrants.CommonNameAttributeKey, configuration.Name));
            var rounds = new XElement(MiniGameConfigurationConstrants.RoundsNodeName);
            foreach (var roundConfiguration in configuration.Rounds)
            {
                // Each of these values must be non-null, since XAttribute throws on a null value.
                // Returns is written only when it is not None, and a flags value whose ToString is
                // "A, B" becomes "A|B".
                var xRound = new XElement(MiniGameConfigurationConstrants.RoundNodeName,
                                          new XAttribute(MiniGameConfigurationConstrants.CommonNameAttributeKey, roundConfiguration.Name),
                                          new XAttribute(MiniGameConfigurationConstrants.RoundType, roundConfiguration.Type),
                                          new XAttribute(MiniGameConfigurationConstrants.RoundScene, roundConfiguration.Scene),
                                          new XAttribute(MiniGameConfigurationConstrants.RoundSceneAlign, roundConfiguration.SceneAlign),
                                          new XAttribute(MiniGameConfigurationConstrants.Jump, roundConfiguration.Jump),
                                          new XAttribute(MiniGameConfigurationConstrants.DimPercent, roundConfiguration.DimPercent),
                                          roundConfiguration.Returns != RoundReturn.None
                                              ? new XAttribute(MiniGameConfigurationConstrants.RoundReturns, roundConfiguration.Returns.ToString().Replace(", ", "|"))
                                              : null);
                var xComponents = new XElement(MiniGameConfigurationConstrants.RoundComponents);

                foreach (var component in roundConfiguration.Components)
                {
                    // When PlaceHolder is present, all three of its attributes are written, so its
                    // SourceScene must be set.
                    var xPlaceHolder = component.PlaceHolder != null
                                        ? new XElement(MiniGameConfigurationConstrants.ComponentPlaceholder,
                                             new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateValue, component.PlaceHolder.Value),
                                             new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateCount, component.PlaceHolder.Count),
                                             new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateSourceScene, component.PlaceHolder.SourceScene))
                                        : null;
                    // Template is optional, as the reader reads it. Its SourceScene is left out when
                    // null, because null content is ignored by XElement.
                    var xTemplate = component.Template != null
                                        ? new XElement(MiniGameConfigurationConstrants.ComponentTemplate,
                                                            new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateValue, component.Template.Value),
                                                            new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateCount, component.Template.Count),
                                                            component.Template.SourceScene != null ?
                                                                new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateSourceScene, component.Template.SourceScene) : null)
                                        : null;
                    // Creation is optional too; its values that are null are left out.
                    var xCreation = component.Creation != null
                                        ? new XElement(MiniGameConfigurationConstrants.ComponentCreate,
                                                            component.Creation.SourceScene != null ?
                                                                new XAttribute(MiniGameConfigurationConstrants.ComponentTemplateSourceScene, component.Creation.SourceScene) : null,
                                                            component.Creation.SourceId != null ?
                                                                new XAttribute(MiniGameConfigurationConstrants.ComponentSourceId, component.Creation.SourceId) : null,
                                                            component.Creation.TemplateId != null ?
                                                                new XAttribute(MiniGameConfigurationConstrants.ComponentCreateTemplate, component.Creation.TemplateId) : null)
                                        : null;

                    // Interval is written only when it is positive, which matches the reader's 0
                    // for a missing attribute. Name is written only when it is set.
                    var xComponent = new XElement(MiniGameConfigurationConstrants.RoundComponent,
                                             new XAttribute(MiniGameConfigurationConstrants.ComponentType, component.Type),
                                             new XAttribute(MiniGameConfigurationConstrants.ComoponentBehaviour, component.Behaviour),
                                             new XAttribute(MiniGameConfigurationConstrants.SendValue, component.SendValue),
                                             component.Interval > 0 ? new XAttribute(MiniGameConfigurationConstrants.ComponentInterval, component.Interval) : null,
                                             component.Name != null ? new XAttribute(MiniGameConfigurationConstrants.CommonNameAttributeKey, component.Name) : null);

                    // Template and Creation come first and PlaceHolder after them. The reader
                    // finds each section by name, so the order only affects the layout of the
                    // file.
                    xComponent.Add(xTemplate, xCreation);
                    if (xPlaceHolder != null)
                        xComponent.Add(xPlaceHolder);

                    xComponents.Add(xComponent);
                }

                // Components is written even when the round has none, which leaves an empty
                // element.
                xRound.Add(xComponents);
                // A null ExecuteSection or ParametersSection adds nothing. An element that already
                // has a parent is copied rather than moved.
                xRound.Add(roundConfiguration.ExecuteSection, roundConfiguration.ParametersSection);
                rounds.Add(xRound);
            }
            miniGame.Add(rounds);
            // Templates is left out entirely when there is no template configuration. Its Execute
            // and Parameters elements are added as stored.
            if (configuration.TemplateConfiguration != null)
                miniGame.Add(new XElement(MiniGameConfigurationConstrants.TemplatesNodeName,
                                          configuration.TemplateConfiguration.TemplateExecution,
                                          configuration.TemplateConfiguration.TemplateParameters));

            // Nothing is written until this call, after the whole tree is built, so a failure
            // while building leaves the stream untouched.
            miniGame.Save(stream);
        }
    }
}
