/*
 * Shares SharingBase items within a view context and raises an event when a share succeeds.
 */
using System;
using BrivaRix.Common.Screens;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public interface ISocialSharingService
    {
        event Action<SharingBase> ShareSucceeded;

        bool TryShare(SharingBase sharing, IViewContext viewContext);
        bool SendSharings(IViewContext viewContext);
    }
}
