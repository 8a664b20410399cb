/*
 * Wraps one in-app message in a centered sprite that loads its image from the message url. Each
 * instance owns its own HttpContentManager, backed by the given cache, and disposes it along with
 * itself. Subclasses can react to failed loads by overriding the empty handler, which Dispose
 * unsubscribes before disposing the manager.
 */
using System;
using Slots.Common.Content;
using Slots.Common.Lobby.Model.InApp;
using Evtero;
using Evtero.Scene;
using Evtero.Graphics;
using Slots.Common.Cache;

namespace BrivaRix.Common.Stages.Lobby.InApp
{
    public class InAppMessage : IDisposable
    {
        protected readonly MessageItem _message;
        protected readonly HttpContentManager _contentManager;
        protected SpriteSceneObject _sprite;

        public MessageItem Message { get { return _message; } }

        /// <summary>
        /// Reads Static.Game, so the game must exist before a message is built.
        /// </summary>
        public InAppMessage(MessageItem message, CacheManager httpStorage)
        {
            _message = message;

            var game = Static.Game;
            _contentManager = new HttpContentManager(game, httpStorage);
            _contentManager.ResourceLoadFailed += OnHttpContentManagerResourceLoadFailed;

            _sprite = new SpriteSceneObject(
                game, 
                _contentManager, 
                message.url);

            _sprite.Model.VPositionAlignment = VAlignment.Center;
            _sprite.Model.HPositionAlignment = HAlignment.Center;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Unsubscribes before disposing, so no failure callback reaches this object once the
        /// manager is being torn down.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _contentManager.ResourceLoadFailed -= OnHttpContentManagerResourceLoadFailed;
            _contentManager.Dispose();
        }

        protected virtual void OnHttpContentManagerResourceLoadFailed(string resourceName)
        {
        }

        /// <summary>
        /// Scales a size to fit the default box while keeping its aspect ratio; dividing both sides
        /// by the larger ratio makes that side match the box. Example: 1605.52x451.2 gives wRatio 2
        /// and hRatio 1, so the result is 802x225, because the int casts truncate.
        /// </summary>
        Size CalculateOptimalSpriteSize(Size size)
        {
            const float DEFAULT_WIDTH = 802.76f;
            const float DEFAULT_HEIGHT = 451.2f;

            var wRatio = size.Width / DEFAULT_WIDTH;
            var hRatio = size.Height / DEFAULT_HEIGHT;

            if (wRatio > hRatio)
            {
                return new Size(
                    (int)(size.Width / wRatio),
                    (int)(size.Height / wRatio));
            }
            else
            {
                return new Size(
                    (int)(size.Width / hRatio),
                    (int)(size.Height / hRatio));
            }
        }
    }
}
