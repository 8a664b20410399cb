/*
 * Settable value string with its data format.
 */
namespace MinigameEngine.Infrastructure.Executor
{
    public class ComponentProperty
    {
         public string Value { get; set; }

         public string DataFormat { get; set; }
    }
}
