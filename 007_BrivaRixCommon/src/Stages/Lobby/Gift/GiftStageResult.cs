/*
 * Holds the result of a gift stage: a flag for opening the free-spin chooser, plus an optional
 * exception passed to the base result.
 */
using System;

namespace BrivaRix.Common.Stages.Lobby.Gift
{
    public class GiftStageResult : StageResultWithException
    {
        public bool OpenFreeSpinChooser { get; set; }

        public GiftStageResult(bool openFreeSpinChooser, Exception ex = null) : base(ex)
        {
            OpenFreeSpinChooser = openFreeSpinChooser;
        }
    }
}
