/*
 * Wraps a callback as back-navigation support: a back request runs the stored action and always
 * reports the request as handled.
 */
using System;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Stages.Slot
{
    public class BackSupportAction : INavigationBackSupport
    {
        private Action _onNavigateBack;

        public BackSupportAction(Action onNavigateBack)
        {
            _onNavigateBack = onNavigateBack;
        }

        public bool OnNavigateBack()
        {
            // A null action is allowed; the back request is then consumed with no effect.
            if (_onNavigateBack != null)
            {
                _onNavigateBack();
            }

            return true;
        }
    }
}
