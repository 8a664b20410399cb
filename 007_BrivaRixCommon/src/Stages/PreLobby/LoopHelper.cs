/*
 * Retries an async operation until it returns, swallowing only exceptions of type TException, with
 * no attempt limit, and rethrowing anything else.
 */
using System;
using System.Threading.Tasks;



namespace BrivaRix.Common.Stages.PreLobby
{
	public static class LoopHelper
	{
		public static async Task<TResult> RepeatWhile<TException, TResult>(Func<Task<TResult>> func)
		{
			while (true)
			{
				try
				{
					return await func();
				}
				catch (Exception exception)
				{
					if (exception is TException)
					{
						continue;
					}
					throw;
				}
			}
		}
	}
}
