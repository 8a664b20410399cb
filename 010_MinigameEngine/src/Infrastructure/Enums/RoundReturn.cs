/*
 * Flags enum of what a round returns: none, total win, picks, or both.
 */
using System;

namespace MinigameEngine.Infrastructure.Enums
{
    [Flags]
    public enum RoundReturn
    {
        None = 0x0000,
        TotalWin = 0x0001,
        Picks = 0x0002
    }
}
