/*
 * Marks this as a flags enum: CanCollectAndGiftBack is 3, that is CanCollect | CanGiftBack.
 */
using System;

namespace BrivaRix.Common.Stages.Lobby.Gift
{
	[Flags]
	public enum GiftState
	{
		None = 0,
		CanCollect = 1,
		CanGiftBack = 2,
		CanCollectAndGiftBack = 0x0003
	}
}
