/*
 * An empty exception type; handlers catching OperationCanceledException also catch this one.
 */
using System;

namespace BrivaRix.Common.Stages.Plugin
{
	public class ReconnectInAppException : OperationCanceledException
	{
	}
}
