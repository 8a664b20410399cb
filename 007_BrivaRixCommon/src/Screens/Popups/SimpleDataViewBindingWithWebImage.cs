/*
 * A list binding base class that loads each row's remote image through a CachedLayer. The layer
 * raises RequestData for the indices it needs, and the handler downloads them one after another,
 * decodes each scaled to the row's image size, and passes it to the transfer context. DataChanged
 * invalidates that row in its model so the row is bound again, and GetWebImage can then return the
 * cached sheet. The image size comes from the first item created, capped at 128 per side. When
 * IsAsync is set, GetWebImage returns null until Ready is called.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Graphics;
using Evtero.MVC;
using Evtero.SceneV2.Scroll;
using Index = Evtero.MVC.Index;
using Evtero.SceneV2.Widgets;
using Slots.Common;
using Slots.Common.Cache;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// SimpleDataViewBinding with WebImage
    /// </summary>
    public abstract class SimpleDataViewBindingWithWebImage<TSceneItem, TData> : SimpleDataViewBinding<TSceneItem, TData>, IDataConsumer
        where TSceneItem : ScrollSceneItem, IWebImageInfoProvider
    {
        /// <summary>
        /// Set by Ready and checked only when IsAsync is true.
        /// </summary>
        private bool _isCacheReady;
        /// <summary>
        /// Stays null until the first CreateItemByType. If ImageSize is read before then, the
        /// scaled decode in DownloadImage throws and falls back to an unscaled decode.
        /// </summary>
        private Size? _imageSize;
        private CachedLayer ImageCache;
        protected CacheManager _cachedStreamManager;

        protected abstract string GetUri(TData model);

        protected Size ImageSize
        {
            get { return _imageSize.Value; }
        }

        public bool IsAsync { get; set; }

        protected SimpleDataViewBindingWithWebImage(SlotsGame game, int rowOnScreen, int columns)
        {
            // The layer keeps up to 50 entries, and its page creator is given the column and
            // on-screen row counts.
            ImageCache = new CachedLayer(game.Platform, new RollingPageCreator(columns, rowOnScreen), this, cacheSize: 50);

            _cachedStreamManager = Static.Get<CacheManager>();
            ImageCache.RequestData += CachedLayerOnRequestData;
            ImageCache.DataChanged += CachedLayerOnDataChanged;
            ImageCache.CacheFlushed += HandleCacheFlushed;
        }

        private void HandleCacheFlushed()
        {
            // After a flush, the whole model is invalidated so that rows are bound again and ask
            // for their images again.
            if (Model != null)
            {
                Model.Invalidate();
            }
        }

        private void CachedLayerOnDataChanged(Index index)
        {
            // Only these two model types get a per-row refresh; rows of any other model type are
            // not invalidated here.
            if (index.Model is SimpleListModel<TData>)
            {
                var model = (SimpleListModel<TData>)index.Model;
                model.Invalidate(index);
            }

            if (index.Model is WrapSimpleListModel<TData>)
            {
                var model = (WrapSimpleListModel<TData>)index.Model;
                model.Invalidate(index);
            }
        }

        private async void CachedLayerOnRequestData(TransferContext<Image> transferContext)
        {
            var pool = new LimitedConcurrencyLevelTaskScheduler(3);
            var taskFactory = new TaskFactory(pool);

            foreach (var index in transferContext.Indices)
            {
                // Cancellation stops the remaining indices, but End is still called after the
                // loop.
                if (transferContext.CancellationToken.IsCancellationRequested)
                    break;
                // Skips indices that now fall outside the model, for example after it shrank.
                if (index.Row < 0 || index.Row >= index.Model.RowsCount)
                    continue;

                // Awaited one at a time, so downloads run one after another.
                await TransferImage(index, transferContext);
            }

            transferContext.End();
        }

        private async Task TransferImage(Index idx, TransferContext<Image> transferContext)
        {
            var modelData = idx.Model.Data(idx);
            // Null row data means nothing is transferred for that index.
            if (modelData == null)
                return;

            var uri = GetUri((TData)modelData);
            var cancellationToken = transferContext.CancellationToken;
            if (cancellationToken.IsCancellationRequested)
                return;

            // The image is disposed when this block ends, whether or not it was transferred, and a
            // null result is allowed by using.
            using (var loadedData = await DownloadImage(uri, cancellationToken))
            {
                // Checked again because cancellation can arrive while the download is in progress.
                if (!cancellationToken.IsCancellationRequested)
                    transferContext.Transfer(loadedData, idx);
            }
        }

        public void Ready()
        {
            _isCacheReady = true;

            Model?.Invalidate();
        }

        protected Evtero.Graphics.SpriteFrameSheet GetWebImage(Index idx)
        {
            // In async mode, rows get no image until Ready has marked the cache ready.
            if (!_isCacheReady && IsAsync)
                return null;

            return ImageCache.GetData(idx);
        }

        private async Task<Image> DownloadImage(string uri, CancellationToken cancellationToken)
        {
            try
            {
                // A new HttpClient is made for each call on the shared message handler, and
                // ConfigureAwait(false) lets the rest of the method run off the caller's context.
                var stream = await new HttpClient(_cachedStreamManager.HttpMessageHandler).GetStreamAsync(uri).ConfigureAwait(false);
                if (stream == null)
                    return null;

                using (stream)
                {
                cancellationToken.ThrowIfCancellationRequested();

                var imageProvider = Static.Game.Platform.ContentProviderFactory.GetImageProvider();

                Image loadedData = null;

                try
                {
                    var imageOption = new ImageOption();
                    // Rounds odd sizes up: 75 becomes 76 & ~1 = 76, and 64 becomes 65 & ~1 = 64.
                    imageOption.OutHeight = (ImageSize.Height + 1) & ~1;//make dimension an even number
                    imageOption.OutWidth = (ImageSize.Width + 1) & ~1;//make dimension an even number
                    imageOption.Scale = true;

                    loadedData = imageProvider.Decode(stream, imageOption);
                }
                catch { }
                // The first decode has consumed the stream, so the unscaled retry needs a seekable
                // stream to rewind.
                if (loadedData == null && stream.CanSeek)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    var imageOption = new ImageOption();
                    imageOption.Scale = false;

                    loadedData = imageProvider.Decode(stream, imageOption);
                }

                return loadedData;
                }
            }
            catch
            {
                return null;
            }
        }

        protected override Evtero.MVC.IScrollItem CreateItemByType(Type type)
        {
            var scrollItem = base.CreateItemByType(type);

            // Only the first item created is measured, and every later item is assumed to share
            // its size.
            if (!_imageSize.HasValue)
            {
                var itemImageProvider = (IWebImageInfoProvider)scrollItem;
                var itemImageSize = itemImageProvider.ImageSize;
                // An image area of 200 by 96 becomes 128 by 96.
                _imageSize = new Size(Math.Min(itemImageSize.Width, 128), Math.Min(itemImageSize.Height, 128));
            }

            return scrollItem;
        }

        public override void Dispose()
        {
            ImageCache.Dispose();
            base.Dispose();
        }

        public bool NeedData(Index index)
        {
            // Only rows inside the model's range need data.
            bool valid = index.Row >= 0 && index.Row < index.Model.RowsCount;
            return valid;
        }

        public void Reset()
        {
            ImageCache.FlushCache();
        }
    }
}
