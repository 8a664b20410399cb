using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Utils
{
    public static class SocialServiceHelper
    {
        /// <summary>
        /// Request permission with pupup. If permission is not given to us, as result of popup, we don't ask permissions any more.
        /// </summary>
        /// <param name="socialService"> Instance of Social network service. </param>
        /// <param name="popupRequest"> Popup callback. </param>
        /// <param name="requestPerms">Required permissions</param>
        /// <returns> True if all permissions are given, otherwise false. </returns>
        public static async Task<bool> RequestPermsWithPopup(this ISocialService socialService, Func<Task<bool>> popupRequest, List<string> requestPerms)
        {
            // Null or empty lists need nothing, so the result is true and no prompt is shown.
            if (requestPerms != null && requestPerms.Count != 0)
            {
                var result = await popupRequest();

                if (result)
                {
                    // The grant state is read again after the request, because the user may
                    // decline some of the permissions.
                    await socialService.RequestNewPermissions(requestPerms);
                    return await socialService.IsPermissionsGranted(requestPerms);
                }

                return false;
            }

            return true;
        }


        /// <summary>
        /// Requests permissions with pupup.
        /// If user hasn't given any of permissions, as result of popup, permission will be granted.
        /// </summary>
        /// <param name="socialService"> Instance of Social network service. </param>
        /// <param name="popupRequest"> Popup callback. </param>
        /// <param name="requestPerms">Required permissions</param>
        /// <returns> True if all permissions are given, otherwise false. </returns>
        public static async Task<bool> RequestPermsWithPopupPreCheck(this ISocialService socialService, Func<Task<bool>> popupRequest, List<string> requestPerms)
        {
            // Only the permissions still missing are passed on; when none are missing, no prompt
            // is shown and the result is true.
            List<string> emptyPerms = await socialService.CheckPermissions(requestPerms);

            return await socialService.RequestPermsWithPopup(popupRequest, emptyPerms);
        }
    }
}
