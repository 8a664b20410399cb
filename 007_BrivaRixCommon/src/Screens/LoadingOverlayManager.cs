/*
 * Keeps a stack of loading overlay screens pushed as popups onto the game's component manager,
 * taking them from a pool of preloaded overlays whose content is read from the assets zip. Each
 * show call runs Initialize first, then hides earlier overlays and records the new one. It returns
 * a handle whose disposal removes that overlay, returns it to the pool and reveals the newest
 * remaining one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.Screens;
using Evtero;
using Evtero.Content;
using Evtero.Storage;
using NLog;
using Slots.Common;

namespace BrivaRix.Common.Screens
{
    public class LoadingOverlayManager : ILoadingOverlayManager, IDisposable
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly BrivaRixGame _game;
        public IContentManager _contentManager;
        private ObjectPool<Screen> _pool;
        private bool _initialized;
        /// <summary>
        /// Overlays in show order; the last entry is the newest and the only one that may be
        /// visible.
        /// </summary>
        private readonly List<Screen> _lastShown = new List<Screen>();
        /// <summary>
        /// Overlays shown with hideLoader, so they stay hidden when they become the newest again.
        /// </summary>
        private readonly HashSet<Screen> _emptyShown = new HashSet<Screen>();

        public LoadingOverlayManager()
        {
            _game = Static.Game;
        }

        public void Initialize()
		{
			if (_initialized == false)
			{
				_contentManager = new ContentManager(_game, new ZipFileStorage(Static.ResourceManager.AssetsZipFile, "Common/Loader/"));
				// The pool factory reads _contentManager, so the content manager must be created
				// first.
				_pool = new ObjectPool<Screen>(CreateNew, 2);
				_initialized = true;
			}
		}

        public bool IsShown
        {
            get
            {
                // False once another component is pushed above the newest overlay.
                return _lastShown.Any() && _game.ComponentManager.Top() == _lastShown.Last().SceneObject;
            }
        }

		public IDisposable ShowEmptyOverlay(string contextName = "", params object[] arguments)
		{
		    return ShowGlobalOverlayInternal(contextName, true, arguments);
		}

        public IDisposable ShowGlobalOverlay(string contextName = "", params object[] arguments)
        {
            return ShowGlobalOverlayInternal(contextName, false, arguments);
        }

	    private IDisposable ShowGlobalOverlayInternal(string contextName, bool hideLoader, params object[] arguments)
	    {
            Initialize();
			var contextLogItem = "";
			if (!string.IsNullOrWhiteSpace(contextName))
			{
				// contextName is a format string, so "Loading {0}" with argument 5 logs "Loading
				// 5".
				contextLogItem = string.Format(contextName, arguments);
			}
			else
			{
				contextLogItem = "Not specified";
			}

            Log.Trace("LoadingOverlay SHOW ({0})", contextLogItem);

			var screen = _pool.TakeOne();

			screen.SceneObject.Model.Position = new Vector2D(_game.GraphicsDevice.CoordinateSystem.Width / 2, _game.GraphicsDevice.CoordinateSystem.Height / 2);
			screen.SceneObject.Hidden = hideLoader;
		    _game.ComponentManager.Add(screen, new ComponentOption
		    {
		        Mode = Mode.Popup,
		        Transparent = false
		    });

		    // Runs before the new screen is added, so only older overlays are hidden and the new
		    // one keeps its hideLoader setting.
		    foreach (var item in _lastShown)
		    {
                item.SceneObject.Hidden = true;
		    }

		    _lastShown.Add(screen);
		    if (hideLoader)
		    {
		        _emptyShown.Add(screen);
		    }

            return new DisposableSource(() =>
			{
                _game.ComponentManager.Remove(screen);
				_pool.Return(screen);
                _lastShown.Remove(screen);
                _emptyShown.Remove(screen);

                // After removal, the most recent remaining overlay is made visible again, unless it
                // is an empty overlay. If a handle is disposed out of order, that overlay was already visible.
                var next = _lastShown.LastOrDefault();
                if (next != null)
                {
                    next.SceneObject.Hidden = _emptyShown.Contains(next);
                }

				Log.Trace("LoadingOverlay HIDE ({0})", contextLogItem);
			});
		}

        public LoadingOverlay CreateNew()
        {
            var result = new LoadingOverlay(_contentManager);
            // Content loads once here, so screens the pool hands out again are not reloaded.
            result.Load();
            return result;
        }

        public void Dispose()
        {
            // Without Initialize both fields are null, so nothing is disposed.
            if (_initialized)
            {
                _contentManager.Dispose();
                _pool.Dispose();
            }
        }
    }
}
