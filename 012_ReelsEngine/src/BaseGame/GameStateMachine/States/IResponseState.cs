/*
 * Lets a state expose the current and previous spin responses, and declares a callback that
 * receives both.
 */
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.States
{
	public delegate void StateParamedAction<in T>(T current, T previous) where T : SpinResponse;

	public interface IResponseState<out TResponse> where TResponse : SpinResponse
	{
		TResponse CurrentResponse {
			get;
		}

		TResponse PreviousResponse {
			get;
		}
	}
}
