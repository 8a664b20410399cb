/*
 * Button description for JSON content that gives a separate id and action id to each of four
 * states: enabled, pressed enabled, disabled and pressed disabled. The JSON keys say "enabled"
 * where the fields say Normal.
 */
namespace Evtero.Content
{
	public class ComplicatedButtonDescription : AbstractButtonSceneObjectDescription
	{
		[JSON.JSONValue(Name="enabledId")]
		public string NormalId;
				
		[JSON.JSONValue(Name="enabledActionId")]
		public string NormalActionId;
				
		[JSON.JSONValue(Name="pressedEnabledId")]
		public string PressedId;

		[JSON.JSONValue(Name="pressedEnabledActionId")]
		public string PressedActionId;

		[JSON.JSONValue(Name="disabledId")]
		public string DisabledId;

		[JSON.JSONValue(Name="disabledActionId")]
		public string DisabledActionId;

		[JSON.JSONValue(Name="pressedDisabledId")]
		public string PressedDisabledId;

		[JSON.JSONValue(Name="pressedDisabledActionId")]
		public string PressedDisabledActionId;

		public ComplicatedButtonDescription()
		{
		}
	}
}
