/*
 * Loads assets through an IStorage: the storage opens resource streams and resolves relative asset
 * paths. Constructors that take no storage use the platform file system's asset storage. The
 * manager owns its storage and disposes it.
 */
using System.IO;
using Evtero.Storage;

namespace Evtero.Content
{
	public class ContentManager : AbstractContentManager
	{
		private readonly IStorage _storage;

		public ContentManager(Game game, IStorage storage)
			: this (game, storage, false)
		{
		}
		
		public ContentManager(Game game, IStorage storage, bool relativeLoad) : base(game, relativeLoad)
		{
			_storage = storage;
		}

		/// <summary>
		/// Specifies construction of the default asset storage.
		/// </summary>
		public ContentManager(Game game) : this(game, game.Platform.FileSystem.AssetStorage, false)
		{
		}
		
		public ContentManager(Game game, bool relativeLoad) : this(game, game.Platform.FileSystem.AssetStorage, relativeLoad)
		{
		}
		
		public IStorage Storage
		{
			get
			{
				return _storage;
			}
		}

		protected override string PrependBasePath(string basePath, string assetName)
		{
			// Resolves assetName against the directory that contains basePath, not against
			// basePath itself.
			return _storage.CombinePath(_storage.GetDirectoryName(basePath), assetName);
		}

		protected override Stream OpenResourceStream(string name)
		{
			return _storage.OpenStream(name);
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing)
				{
					// The storage is disposed even when the caller passed it in, so the caller
					// must not use it afterwards.
					_storage.Dispose();
				}

				base.Dispose(disposing);
			}
		}
	}
}
