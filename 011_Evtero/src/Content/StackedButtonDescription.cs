/*
 * Button type that reuses every field of ComplicatedButtonDescription and adds none.
 */
namespace Evtero.Content
{
	public class StackedButtonDescription : ComplicatedButtonDescription
	{
		public StackedButtonDescription()
		{
		}
	}
}
