/*
 * Check box type that reuses all ComplicatedButtonDescription fields and adds none of its own.
 */
namespace Evtero.Content
{
	public class StackedCheckBoxDescription : ComplicatedButtonDescription
	{
		public StackedCheckBoxDescription()
		{
		}
	}
}
