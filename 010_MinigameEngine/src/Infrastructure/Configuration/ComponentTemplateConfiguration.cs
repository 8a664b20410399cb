/*
 * Unchanging template value with a count; the source scene is null when it is omitted.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    public class ComponentTemplateConfiguration
    {
        public ComponentTemplateConfiguration(string value, int count, string sourceScene = null)
        {
            SourceScene = sourceScene;
            Count = count;
            Value = value;
        }

        public string Value { get; private set; }

        public int Count { get; private set; }

        public string SourceScene { get; private set; }
    }
}
