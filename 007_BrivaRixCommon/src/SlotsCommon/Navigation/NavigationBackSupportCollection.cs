using System.Collections.Generic;

namespace Slots.Common.Navigation
{
    /// <summary>
    /// Views in the order they came; a Back press goes to the newest first, and on to older ones
    /// until one uses it.
    /// </summary>
    public class NavigationBackSupportCollection : INavigationBackSupport
    {
        private readonly List<INavigationBackSupport> _views = new List<INavigationBackSupport>();

        public void Register(INavigationBackSupport view)
        {
            lock (_views)
            {
                _views.Remove(view);
                _views.Add(view);
            }
        }

        public void UnRegister(INavigationBackSupport view)
        {
            lock (_views)
                _views.Remove(view);
        }

        public bool OnNavigateBack()
        {
            INavigationBackSupport[] views;
            lock (_views)
                views = _views.ToArray();
            for (int i = views.Length - 1; i >= 0; i--)
            {
                if (views[i].OnNavigateBack())
                    return true;
            }
            return false;
        }
    }
}
