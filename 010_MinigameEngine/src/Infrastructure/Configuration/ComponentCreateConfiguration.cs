/*
 * Unchanging set of three strings naming a source scene, a source id and a template id used when a
 * component is created.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    public class ComponentCreateConfiguration
    {
        public ComponentCreateConfiguration(string sourceScene, string sourceId, string templateId)
        {
            TemplateId = templateId;
            SourceId = sourceId;
            SourceScene = sourceScene;
        }

        public string SourceScene { get; private set; }

        public string SourceId { get; private set; }

        public string TemplateId { get; private set; }
    }
}
