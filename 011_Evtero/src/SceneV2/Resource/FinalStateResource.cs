namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "FinalStateResource"
	/// A final state: entering it finishes its parent.
	/// </summary>
	public class FinalStateResource : AbstractStateResource
	{
	}
}
