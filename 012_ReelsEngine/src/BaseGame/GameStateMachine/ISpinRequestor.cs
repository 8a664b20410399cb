/*
 * Asynchronously performs a spin request, yielding a SpinResponse or a derived response.
 */
using System.Threading.Tasks;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine
{
	public interface ISpinRequestor <TResponse> where TResponse : SpinResponse
	{
		Task<TResponse> DoRequest();
	}
}
