/*
 * A stage that does nothing on load, run or unload; reading its Screen throws
 * InvalidOperationException.
 */
using System;
using BrivaRix.Common.Screens;

namespace BrivaRix.Common.Stages
{
    internal class NullStage : StageBase<StageParamsBase, StageResultBase>
    {
        protected override void OnUnload()
        {
        }

        public override IViewContext Screen { get { throw new InvalidOperationException(); } }

        protected override void OnLoad()
        {
        }

        protected override void OnRun()
        {
        }
    }
}
