/*
 * Serves game content out of zip packages. The constructor opens the default package from platform
 * asset storage and builds a common manager and a sounds manager over its Common/ and Sounds/
 * folders. Per-category managers are built on first request: each is a node that wraps the common
 * manager, with a child scoped to that category's folder of the current zip. Switching packages
 * takes the zip-backed children off the Popups and Lobby nodes, releases the old zip and attaches
 * new children over the new one. SetSpecialAssetsManager must be called before
 * SwitchToSpecialAssets, which reads its storage.
 */
#region

using System;
using System.Linq;
using BrivaRix.Common;
using Evtero;
using Evtero.Content;
using Evtero.Storage;
using Slots.Common;
using Slots.Common.Content;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using Slots.Common.Machines;

#endregion

namespace BrivaRix.Common
{
    public class ResourceManager : IDisposable
    {
        /// <summary>
        /// Each member's integer value indexes both manager arrays, and RemoveContentManagers and
        /// CreateContentManagers cast loop indices back to this enum, so member order and count
        /// matter.
        /// </summary>
        private enum ContentType
        {
            [Value("Popups/")] Popups,
            [Value("Popups/Gift/")] Friends,
            [Value("Lobby/")] Lobby,
            [Value("Panels/ContestInGame/")] Contests,
            [Value("Popups/ReplayBonusPopup/")] PayToReplayPopup,
            [Value("Popups/LevelUp/")] LevelUp
        }

        private Game _game;
        private readonly IPlatform _platform;
        private Evtero.IPathResolver _pathResolver;
        /// <summary>
        /// One node per category, null until that category is first requested through
        /// GetContentManager.
        /// </summary>
        private ContentManagerNode[] _contentManagers;
        /// <summary>
        /// The zip-backed child most recently attached for each category; RemoveContentManagers
        /// uses it to find what to detach and dispose.
        /// </summary>
        private HierarchicContentManager[] _contentManagersNodes;
        private ISpecialAssetsManager _specialAssetsManager;
        private readonly UserSettings _userSettings;

        /// <summary>
        /// "package.zip" marks the built-in package, and SwitchToDefaultAssets compares against it
        /// to skip redundant switches.
        /// </summary>
        public string CurrentPackageName { get; private set; }

        public ResourceManager(Game game, IPlatform platform, Evtero.IPathResolver pathResolver, UserSettings userSettings)
        {
            _game = game;
            _platform = platform;
            _pathResolver = pathResolver;
            _userSettings = userSettings;
            CurrentPackageName = "package.zip";

            Initialize();
        }

        public ZipFile AssetsZipFile { get; private set; }
        public IContentManager SoundsContentManager { get; private set; }
        public IHierarchicContentManager CommonContentManager { get; private set; }

        /// <summary>
        /// Does nothing unless a zip was opened. The Where filter is needed because categories that
        /// were never requested leave null slots in both arrays.
        /// </summary>
        public void Dispose()
        {
            if (AssetsZipFile != null)
            {
                AssetsZipFile.Release();
                foreach (
                        IDisposable d in
                                _contentManagers.Cast<IDisposable>().Union(_contentManagersNodes).Where(x => x != null))
                {
                    d.Dispose();
                }

                CommonContentManager.Dispose();
                SoundsContentManager.Dispose();
            }
        }

        public void SetSpecialAssetsManager(ISpecialAssetsManager specialAssetsManager)
        {
            _specialAssetsManager = specialAssetsManager;
        }

        /// <summary>
        /// Releases any previous zip before replacing it, and takes one reference on the new one to
        /// pair with the Release in Dispose or in a later switch.
        /// </summary>
        private void CreateZipFile(string packageName)
        {
            if (AssetsZipFile != null)
            {
                AssetsZipFile.Release();
            }
            AssetsZipFile = ZipFile.CreateZipFile(_game.Platform.FileSystem.AssetStorage, packageName);
            AssetsZipFile.AddReference();
        }

        /// <summary>
        /// Called from the constructor. Both arrays get one slot per ContentType member, six in
        /// all, and start with every slot null.
        /// </summary>
        public void Initialize()
        {
            
            CreateZipFile("package.zip");

            CommonContentManager = new HierarchicContentManager(_game,
                                                                new ZipFileStorage(AssetsZipFile, "Common/"));
            SoundsContentManager = new ContentManager(_game,
                                                      new ZipFileStorage(AssetsZipFile, "Sounds/"));

            int contentManagerCount = Enum.GetValues(typeof (ContentType)).Length;
            _contentManagers = new ContentManagerNode[contentManagerCount];
            _contentManagersNodes = new HierarchicContentManager[contentManagerCount];
        }

        /// <summary>
        /// Popups, Friends, Contests and PayToReplayPopup get a path-resolving manager added to the
        /// node before the zip child. Lobby and LevelUp get only the zip child. The child is built
        /// over whatever AssetsZipFile is current at call time.
        /// </summary>
        private ContentManagerNode CreateContentManager(ContentType type)
        {
            var node = new ContentManagerNode(CommonContentManager);
            switch (type)
            {
                case ContentType.Popups:
                case ContentType.Friends:
                case ContentType.Contests:
                case ContentType.PayToReplayPopup:
                    node.AddContent(new ResolvingFileContentManager(_game, _pathResolver));
                    break;
            }
            CreateNode(type, node, AssetsZipFile);
            return node;
        }

        /// <summary>
        /// Only Popups and Lobby are handled, and only if their node exists. Other categories keep
        /// their existing child.
        /// </summary>
        private void RemoveContentManagers()
        {
            for (int i = 0; i < _contentManagers.Length; i++)
            {
                switch ((ContentType) i)
                {
                    case ContentType.Popups:
                    case ContentType.Lobby:
                        if (_contentManagers[i] != null)
                        {
                            var node = _contentManagersNodes[i];

                            _contentManagers[i].RemoveContent(node);
                            node.Dispose();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Attaches new children to the existing Popups and Lobby nodes, so callers holding those
        /// nodes see the new package. Categories never requested are skipped and are built later
        /// over the current AssetsZipFile.
        /// </summary>
        private void CreateContentManagers(ZipFile zp)
        {
            for (int i = 0; i < _contentManagers.Length; i++)
            {
                switch ((ContentType) i)
                {
                    case ContentType.Popups:
                    case ContentType.Lobby:
                        if (_contentManagers[i] != null)
                        {
                            CreateNode((ContentType) i, _contentManagers[i], zp);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// When renameTmpFIle is false and the stored local file is missing, the method returns
        /// before anything is detached or released.
        /// </summary>
        public void SwitchToSpecialAssets(string fileName, bool renameTmpFIle)
        {
            string filePath = _userSettings.GetPackageLocalFileName(fileName);
            if (!renameTmpFIle && !_specialAssetsManager.Storage.FileExists(filePath))
            {
                return;
            }
            RemoveContentManagers();
            if (AssetsZipFile != null)
            {
                AssetsZipFile.Release();
            }
            // Moves the downloaded "_tmp" file into the first free numbered slot. For example,
            // with fileName "x.zip" and stored local name "x_1.zip": x_0.zip exists and is
            // deleted, x_1.zip matches the stored name and is kept, and x_2.zip is missing, so the
            // temp file becomes x_2.zip. Then x_3.zip and following files are deleted until the
            // first missing one.
            if (renameTmpFIle && _specialAssetsManager.Storage.FileExists(fileName + "_tmp"))
            {
                for (int i = 0; i < 10; ++i)
                {
                    string newFileName = fileName.Replace(".zip", "_" + i + ".zip");
                    if (_specialAssetsManager.Storage.FileExists(newFileName))
                    {
                        if (newFileName != filePath)
                        {
                            _specialAssetsManager.Storage.DeleteFile(newFileName);
                        }
                    }
                    else
                    {
                        _specialAssetsManager.Storage.RenameFile(fileName + "_tmp", newFileName);
                        _specialAssetsManager.Storage.ApplyPlatformAttributes(newFileName);
                        _userSettings.SetPackageLocalFileName(fileName, newFileName);

                        for (int j = i+1; j < 10; ++j)
                        {
                            newFileName = fileName.Replace(".zip", "_" + j + ".zip");
                            if (!_specialAssetsManager.Storage.FileExists(newFileName))
                            {
                                break;
                            }
                            _specialAssetsManager.Storage.DeleteFile(newFileName);
                        }
                        break;
                    }
                }                
            }
            // The local file name is read again here because the rename above may have changed it
            // in user settings.
            CurrentPackageName = fileName;
            var zpPackage = _specialAssetsManager.Storage.OpenRead(_userSettings.GetPackageLocalFileName(fileName));
            ZipFile zp = ZipFile.CreateZipFile(zpPackage, _userSettings.GetPackageLocalFileName(fileName));
            // If the package can't be opened as a zip, the built-in package is loaded instead.
            // CurrentPackageName still keeps fileName.
            if (zp == null)
            {
                zp = ZipFile.CreateZipFile(_game.Platform.FileSystem.AssetStorage, "package.zip");
            }
            AssetsZipFile = zp;
            AssetsZipFile.AddReference();
            CreateContentManagers(zp);
        }

        /// <summary>
        /// Opens the new zip before releasing the old one, then reattaches the Popups and Lobby
        /// children over it.
        /// </summary>
        public void SwitchToDefaultAssets()
        {
            if (CurrentPackageName == "package.zip")
            {
                return;
            }
            CurrentPackageName = "package.zip";
            RemoveContentManagers();
            ZipFile zp = ZipFile.CreateZipFile(_game.Platform.FileSystem.AssetStorage, "package.zip");
            if (AssetsZipFile != null)
            {
                AssetsZipFile.Release();
            }
            AssetsZipFile = zp;
            AssetsZipFile.AddReference();
            CreateContentManagers(zp);
        }

        /// <summary>
        /// Overwrites this category's slot, so only the latest child is tracked for later removal
        /// or disposal.
        /// </summary>
        private void CreateNode(ContentType type, ContentManagerNode node, ZipFile zp)
        {
            var content = new HierarchicContentManager(_game, new ZipFileStorage(zp, type.String()));
            node.AddContent(content);
            _contentManagersNodes[(int) type] = content;
        }

        /// <summary>
        /// Lazily creates and caches the node, so repeated calls return the same instance.
        /// </summary>
        private IContentManager GetContentManager(ContentType type)
        {
            if (_contentManagers[(int) type] == null)
            {
                ContentManagerNode node = CreateContentManager(type);
                _contentManagers[(int) type] = node;
            }
            return _contentManagers[(int) type];
        }

        public IContentManager GetPayToReplayPopupContentManager()
        {
            return GetContentManager(ContentType.PayToReplayPopup);
        }

        public IContentManager GetPopupContentManager()
        {
            return GetContentManager(ContentType.Popups);
        }

        public IContentManager GetLobbyContentManager()
        {
            return GetContentManager(ContentType.Lobby);
        }

        public IContentManager GetFriendsContentManager()
        {
            return GetContentManager(ContentType.Friends);
        }

        public IContentManager GetLevelUpContentManager()
        {
            return GetContentManager(ContentType.LevelUp);
        }

        /// <summary>
        /// Unlike the getters, this builds a new node on every call and does not store it in
        /// _contentManagers. It still replaces the Contests slot in _contentManagersNodes.
        /// </summary>
        public IContentManager CreateContestsContentManager()
        {
            return CreateContentManager(ContentType.Contests);
        }
    }
}
