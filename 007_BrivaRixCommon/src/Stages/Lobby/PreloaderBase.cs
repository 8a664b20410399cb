/*
 * Runs the shared lobby preloading sequence and lets subclasses fill in its three phases.
 * PreloadAsync starts total-reward initialization, then launches network and CPU preloading
 * together, each reporting into its own child of one composite progress. It awaits the CPU task
 * and then the network task, logging the time of each. Only after both finish does it run the late
 * phase with a third child progress. Each default phase reports full progress and completes at
 * once.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using Slots.Common.Helpers;
using NLog;
using LogManager = NLog.LogManager;

namespace BrivaRix.Common.Stages.Lobby
{
    public abstract class PreloaderBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly TotalRewardController _totalRewardController;

        protected PreloaderBase(FeaturesChecker.FeaturesChecker featuresChecker, TotalRewardController totalRewardController) 
        {
            _featuresChecker = featuresChecker;
            _totalRewardController = totalRewardController;
        }

        public virtual async Task PreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            var compositeProgress = new CompositeProgress(progress);

            _totalRewardController.StartInitialization();

            var networkProgress = compositeProgress.GetChild();
            // Both tasks start before either is awaited, so their overrides run concurrently.
            // Awaiting the CPU task first only sets the order of the logged timings, not the order
            // of the work.
            var networkReloadTask = PreloadNetworkStuffAsync(viewContext, networkProgress);

            var cpuProgress = compositeProgress.GetChild();
            var cpuStuffPreloadingTask = PreloadCPUStuffAsync(viewContext, cpuProgress);

            using (StopwatchHelper.Profile("Full preloader", Log.Info))
            {
                using (StopwatchHelper.Profile("CPU stuff preloading", Log.Info))
                {
                    await cpuStuffPreloadingTask;
                }

                using (StopwatchHelper.Profile("Network stuff preloading", Log.Info))
                {
                    await networkReloadTask;
                }

                using (StopwatchHelper.Profile("Late stuff preloading", Log.Info))
                {
                    // This child is created only here, after both earlier phases have completed,
                    // so late work can rely on their results.
                    await LatePreloadAsync(viewContext, compositeProgress.GetChild());
                }
            }
        }

        protected virtual Task LatePreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // Reporting 1 marks this phase complete in the composite progress even when a subclass
            // adds no work.
            progress.Report(1);
            return TaskHelpers.CompletedTask;
        }

        protected virtual Task PreloadCPUStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            progress.Report(1);
            return TaskHelpers.CompletedTask;
        }

        protected virtual Task PreloadNetworkStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            progress.Report(1);
            return TaskHelpers.CompletedTask;
        }
    }
}
