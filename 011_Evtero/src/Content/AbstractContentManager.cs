using System;
using System.Collections.Generic;
using System.IO;
using Evtero.Graphics;

namespace Evtero.Content {
	/// <summary>
	/// Loads assets through type readers, caches them by resource key and refills
	/// graphics-contextual assets when the graphics device reports it is ready. Subclasses supply
	/// stream opening and base-path joining.
	/// </summary>
	public abstract class AbstractContentManager : IContentManager, IDisposable {
		public IContentProvidersFactory ContentProviderFactory { get; set; }
		public IContentTypeReaderManager TypeReaderManager { get; set; }
        /// <summary>
        /// This cache is shared by loading, unloading, device-ready reloads and disposal callbacks.
        /// Each read or change after construction happens under a lock on this dictionary, and keys
        /// are matched through ResourceComparer.
        /// </summary>
        private readonly Dictionary<ResourceKey, object> _loadedResources;
        private bool _isDisposed;

        private readonly WeakEventHandler<Graphics.IGraphicsDevice, AbstractContentManager> _gfxDeviceReadyHandler;

        public event Action<IContentManager> Disposed;
		private readonly bool _relativeLoad;

		protected AbstractContentManager(Game game, bool relativeLoad) {

			_relativeLoad = relativeLoad;
			_game = game;
			ContentProviderFactory = _game.ContentProvidersFactory;

			TypeReaderManager = new ContentTypeReaderManager();
			_loadedResources = new Dictionary<ResourceKey, object>(new ResourceComparer());

			// The handler calls OnGraphicsDeviceReady on this instance. The second lambda is how
			// it detaches from DeviceReady, which Dispose also does explicitly.
			_gfxDeviceReadyHandler = WeakEventHandler.Make(_game.GraphicsDevice, this, c => c.OnGraphicsDeviceReady(),
				(s, e) => s.DeviceReady -= e);
			_game.GraphicsDevice.DeviceReady += _gfxDeviceReadyHandler;
		}

		public string MakeAssetPath(string basePath, string assetName) {
			// With relative loading off, the asset name is returned as given, so ("Content",
			// "hero.png") yields "hero.png". Otherwise the subclass joins the two.
			return !_relativeLoad ? assetName : PrependBasePath(basePath, assetName);
		}

		protected abstract string PrependBasePath(string basePath, string assetName);

		public T Load<T>(string name, Stream stream = null) {
			return (T)Load(typeof(T), name, stream);
		}
		public virtual object Load(Type type, string name, Stream stream = null) {
			ResourceInfo info = new ResourceInfo(name);
			// A bare name is wrapped in a new ResourceInfo, so whether the result is cached
			// follows that object's CachingAllowed value.
			return LoadResource(type, info, stream);
		}
		public T Load<T>(ResourceInfo info, Stream stream = null) {
			return (T)Load(typeof(T), info, stream);
		}
		public virtual object Load(Type type, ResourceInfo info, Stream stream = null) {

			return LoadResource(type, info, stream);
		}
        /// <summary>
        /// Graphics resources are detached from ResourceDisposed before release. That way a
        /// Disposed event raised while releasing cannot reach ResourceDisposed and change the
        /// dictionary during this iteration.
        /// </summary>
        public void UnLoad() {
            lock (_loadedResources) {
                foreach (var resource in _loadedResources.Values) {
                    var graphicsResource = resource as Graphics.GraphicsResource;
                    if (graphicsResource != null)
                        graphicsResource.Disposed -= ResourceDisposed;
                    var disposable = resource as IDisposable;
                    if (disposable != null)
                        disposable.Release();
                }
                _loadedResources.Clear();
            }
        }

	    private readonly Game _game;
	    public Game Game {
			get { return _game; }
		}


	    public IPlatform Platform {
			get { return _game.Platform; }
		}

        public virtual Stream OpenStream(string name) {
		    return OpenResourceStream(name);
		}

		protected abstract Stream OpenResourceStream(string name);
		/// <summary>
		/// Returns null for a null info. The cache is checked under the lock, but reading happens
		/// outside it, so two threads may read the same asset; LoadFromStream settles which copy is
		/// kept.
		/// </summary>
		private object LoadResource(Type type, ResourceInfo info, Stream stream) {
			object value = null;
			if (info != null) {
				lock (_loadedResources) {
					// The lookup key carries no runtime type, while stored keys do, so matching
					// them is left to ResourceComparer.
					_loadedResources.TryGetValue(new ResourceKey(info, type, null), out value);
				}
				if (value == null) {
					if (stream == null) {
						// When no stream is passed, the manager opens and disposes its own. A
						// caller-supplied stream is read but not disposed here.
						using (Stream s = OpenResourceStream(info.Name)) {
							value = LoadFromStream(s, type, info);
						}
					}
					else {
						value = LoadFromStream(stream, type, info);
					}
				}
			}
			return value;
		}
		/// <summary>
		/// Returns null when the stream is null. A newly cached disposable value gets AddReference,
		/// and a graphics resource is also tagged with its info and watched for disposal.
		/// </summary>
		private object LoadFromStream(Stream stream, Type type, ResourceInfo info) {
			object value = null;
			if (stream != null) {
				using (var reader = new ContentReader(stream, info, this)) {
					IContentTypeReader rd = TypeReaderManager.GetReader(type);
					value = rd.ReadObject(reader, null);
				}
				if (info.CachingAllowed && value != null) {

					var key = new ResourceKey(info, type, value.GetType());

					lock (_loadedResources) {
						object o;
						_loadedResources.TryGetValue(key, out o);
						// Another load cached the same key first. The fresh copy is disposed and
						// the cached instance returned, so callers share one object.
						if (o != null) {
							if (value is IDisposable) {
								((IDisposable) value).Dispose();
							}
							value = o;
						}
						else {
							var disposable = value as IDisposable;
							if (disposable != null) {
								disposable.AddReference();

								var resource = value as GraphicsResource;

								if (resource != null) {
									resource.ResourceInfo = info;
									resource.Disposed += ResourceDisposed;
								}
							}
							_loadedResources.Add(key, value);
						}
					}
				}
			}

			return value;
		}
       

	    /// <summary>
	    /// Each cached IGraphicsContextual gets ContextReady and is then re-read from its source
	    /// into the existing object, which is passed as ReadObject's second argument. If OpenStream
	    /// yields null, that asset is left unread.
	    /// </summary>
	    private void OnGraphicsDeviceReady() {
            lock (_loadedResources) {
                foreach (var key in _loadedResources.Keys) {
                    var loaded = _loadedResources[key] as IGraphicsContextual;
                    if (loaded != null) {
                        loaded.ContextReady();
                        using (var stream = OpenStream(key.ResourceInfo.Name)) {
                            if (stream != null) {
                                using (var reader = new ContentReader(stream, key.ResourceInfo, this)) {
                                    IContentTypeReader rd = TypeReaderManager.GetReader(key.BaseType);
                                    rd.ReadObject(reader, loaded);
                                }
                            }
                        }

                    }
                }
            }

	    }
        /// <summary>
        /// This unsubscribes first, then removes the entry. The key has no base type, so finding
        /// the stored entry depends on ResourceComparer.
        /// </summary>
        private void ResourceDisposed(GraphicsResource res) {
            res.Disposed -= ResourceDisposed;
            lock (_loadedResources) {
                _loadedResources.Remove(new ResourceKey(res.ResourceInfo, null, res.GetType()));
            }
        }

        public bool IsDisposed {
		    get { return _isDisposed; }
		}

		~AbstractContentManager() {
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			// The Disposed event fires only after the cache has been unloaded.
			if (Disposed != null) Disposed(this);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the explicit path touches the device and the cache. From the finalizer, just the
		/// flag is set.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			_isDisposed = true;
			if (disposing) {
				if (_game.GraphicsDevice != null) {

					_game.GraphicsDevice.DeviceReady -= _gfxDeviceReadyHandler;

				}
				UnLoad();
			}
		}

	    public object Tag;
	    /// <summary>
	    /// Shows the Tag's text, or an empty string when Tag is null.
	    /// </summary>
	    public override string ToString() {
			if (Tag == null)
				return string.Empty;
			return Tag.ToString();
		}

	}
}
