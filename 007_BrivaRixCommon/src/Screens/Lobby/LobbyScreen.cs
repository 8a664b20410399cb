/*
 * Builds and runs a lobby of game icons and contests laid out on horizontally scrolling pages.
 * Init clears earlier pages, reads the game list from the plugins manager and lays out two sets of
 * pages, one for the default room and one for the golden room. On each page, numbered "GameN"
 * slots are filled with game icons or coming-soon icons. UpdateContests merges contest data into
 * pooled ContestItem objects kept in one layout, which sits left of the game pages in the main
 * scroll. Update advances those items each frame, removes finished ones, keeps the scroll position
 * steady and lights the selector of the most visible page. OnInitialized must run before Init, and
 * Init before Update, UpdateContests or any featured-machine download call, because each step sets
 * fields the later ones read.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens.Contests;
using BrivaRix.Common.Utils;
using BrivaRix.Common.Widgets;
using Evtero;
using Evtero.Events;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;
using Slots.Common.Navigation;

#endregion

namespace BrivaRix.Common.Screens.Lobby
{
	public class LobbyScreen : Screen, IGameIconFactory, ILobbyScreen
	{
		/// <summary>
		/// Game events start with an empty handler, so they can be raised without a null check even
		/// when nobody has subscribed.
		/// </summary>
		public event Action<int, GameIconLocation> GameClicked = (param0, param1) => {  };
		public event Action<int, GameIconLocation> GameLongTap = (param0, param1) => {  };
		public event Action GoldenRoomClicked = () => { };

		/// <summary>
		/// Child 0 of _pagesLayout is the contests layout, which OnInitialized adds before any game
		/// page. The first game page is therefore child 1.
		/// </summary>
		private const int GAME_PAGES_OFFSET = 1;
		private readonly PluginsManager _pluginsManager;
		private readonly IMachineManager _machineManager;
		private readonly IGameIconFactory _gameIconFactory;
		private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
		private Button _featuredButton;
		private GameSubType _featuredMachine;
		private int _currentPage;
		/// <summary>
		/// Default-room pages in creation order. The first one holds the golden room button, the
		/// featured button and any marketing area.
		/// </summary>
		private readonly List<SceneObject> _gamesPages;
		private readonly List<SceneObject> _goldenRoomPages = new List<SceneObject>();
		private SceneResource _contestSceneResource;
		private ContestItemLayout _contestsLayout;
		/// <summary>
		/// Set whenever a contest is added or removed. The next Update then runs LayoutContests,
		/// which lays the contests out again and keeps the games view where it was.
		/// </summary>
		private bool _contestsChanged;
		private Button _goldenRoomButton;
		private TextSceneObject _goldenRoomLabel1;

		private ScrollArea _scroll;
		private LinearLayout _pagesLayout;
		/// <summary>
		/// _contests, _contestsMap (keyed by contest item Id) and _contestsLayout are kept in step
		/// by AddContest and RemoveContest. _contestsPool holds returned items for reuse.
		/// </summary>
		private readonly List<ContestItem> _contests;
		private readonly Dictionary<int, ContestItem> _contestsMap;
		private readonly Stack<ContestItem> _contestsPool;
		private SceneObject _freeSpinsState;
		private List<GameSubType> _gamesInfo;
		/// <summary>
		/// Ids of games that do not allow free spins. In FreeSpin mode UpdateContests removes these
		/// ids from incoming contests.
		/// </summary>
		private ISet<int> _gameIdsWithDisablesFreeSpins;
		/// <summary>
		/// Every icon InitGames placed in either room. Reset and Dispose hand each one back to the
		/// factory through DestroyIcon.
		/// </summary>
		private List<SceneObject> _icons;
		private GameIconOverlayFactory _featuredMachineOverlayFactory;
		private SceneObject _featuredMachineLoadingOverlay;
		private Button _contestsSelector;
		private Button _homeSelector;
		private SceneObject _root;
		private LinearLayout _goldenRoomPagesLayout;
		private ScrollArea _goldenRoomScroll;
		private bool _goldenRoomEnabled;
		/// <summary>
		/// The scene resource name is made aspect-specific for the device screen. Subscribing
		/// OnModeChanged means every change of Mode clears all contests.
		/// </summary>
		public LobbyScreen(PluginsManager pluginsManager, IMachineManager machineManager,
			Evtero.Content.IContentManager contentManager, IGameIconFactory gameIconFactory,
			FeaturesChecker.FeaturesChecker featuresChecker, IComponentManager componentManager)
			: base(contentManager, Static.DeviceScreen.CreateAspectSpecificName("scene{0}.object"), componentManager)
		{
			_machineManager = machineManager;
			_pluginsManager = pluginsManager;
			_gameIconFactory = gameIconFactory;
			_featuresChecker = featuresChecker;
			_gamesPages = new List<SceneObject>();
			_contests = new List<ContestItem>();
			_contestsPool = new Stack<ContestItem>();
			_contestsMap = new Dictionary<int, ContestItem>();
			ModeChanged += OnModeChanged;
        }

		/// <summary>
		/// Scroll position measured from the left edge of the first game page. The getter clamps it
		/// between 0 and the width of the page layout. For example, with the first game page at
		/// x=600, a raw scroll of 900 gives 300, and a raw scroll of 200 (showing contests) gives
		/// -400, which is clamped to 0.
		/// </summary>
		public float ScrollOffset
		{
			get
			{
				Vector2D layoutPosition = _pagesLayout.GetChildPosition(GAME_PAGES_OFFSET);
				return
					MathHelper.Clamp(_scroll.GetOffset() - layoutPosition.X, 0,
						_pagesLayout.Model.Size.Width);
			}
			set
			{
				Vector2D layoutPosition = _pagesLayout.GetChildPosition(GAME_PAGES_OFFSET);
				_scroll.ScrollTo(layoutPosition.X + value, false);
			}
		}

        /// <summary>
        /// False when there is no featured machine. Also false in FreeSpin mode when the featured
        /// machine does not allow free spins.
        /// </summary>
        public bool FeaturedMachineSupported
        {
            get { return _featuredMachine != null && (Mode != LobbyMode.FreeSpin || _featuredMachine.IsFreeSpinEnabled); }
        }

		/// <summary>
		/// External back handlers run first. The default handler returns false, so the base screen
		/// handles back unless a subscriber claims it.
		/// </summary>
		public override bool OnNavigateBack()
		{
			return OnBackRequested() || base.OnNavigateBack();
		}

		public SceneObject MarketingAreaHolder { get; private set; }

		/// <summary>
		/// Clearing ModeChanged stops further mode callbacks. Only active contests are freed here;
		/// items sitting in the pool are left as they are.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ModeChanged = null;
			foreach (ContestItem item in _contests)
			{
				item.Free();
			}
			_contests.Clear();

			if (_icons != null)
			{
				foreach (var icon in _icons)
				{
					DestroyIcon(icon);
				}
			}
		}

		/// <summary>
		/// Creates the two screen-sized horizontal scroll areas. The main one is placed under
		/// "GamesStates" and the golden room one under "GoldenRoom". The contests layout is added
		/// first so it becomes child 0 of the main page layout. The selectors pass id 0 for
		/// contests and id 1 for home to SelectorOnClicked.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			var goldenRoom = _sceneObject.FindById<SceneObject>("GoldenRoom");
			var scenePages = _sceneObject.FindById<SceneObject>("GamesStates");
            scenePages.Model.Position = Vector2D.Zero;
            scenePages.Model.Origin = Vector2D.Zero;
			_freeSpinsState = _sceneObject.FindById<SceneObject>("FreeSpinsGame");
			_pagesLayout = new LinearLayout(_sceneObject.Game, _sceneObject.ContentManager,
				LinearLayout.Direction.Horizontal);
			_goldenRoomPagesLayout = new LinearLayout(_sceneObject.Game, _sceneObject.ContentManager,
				LinearLayout.Direction.Horizontal);
			_scroll = new ScrollArea(_sceneObject.Game, _sceneObject.ContentManager);
			_scroll.Container.AddChild(_pagesLayout);
			_scroll.Model.Size = new Size(_sceneObject.Game.GraphicsDevice.CoordinateSystem.Width,
				_sceneObject.Game.GraphicsDevice.CoordinateSystem.Height);
			_scroll.TouchableArea = _sceneObject.TouchableArea;
			_scroll.ScrollDirection = ScrollArea.ScrollFlags.Horizontal;

			_goldenRoomScroll = new ScrollArea(_sceneObject.Game, _sceneObject.ContentManager);
			_goldenRoomScroll.Container.AddChild(_goldenRoomPagesLayout);
			_goldenRoomScroll.Model.Size = new Size(_sceneObject.Game.GraphicsDevice.CoordinateSystem.Width,
				_sceneObject.Game.GraphicsDevice.CoordinateSystem.Height);
			_goldenRoomScroll.TouchableArea = _sceneObject.TouchableArea;
			_goldenRoomScroll.ScrollDirection = ScrollArea.ScrollFlags.Horizontal;
			// The feature flag is read once here and later decides how the golden room button
			// behaves.
			_goldenRoomEnabled = _featuresChecker.IsEnabled(FeatureType.GoldenRoom);

			scenePages.AddChild(_scroll);
			goldenRoom.AddChild(_goldenRoomScroll);


			_contestsLayout = new ContestItemLayout(_sceneObject.Game, _sceneObject.ContentManager);
			_contestsLayout.WorldCullRect = _sceneObject.Game.GraphicsDevice.CoordinateSystem;
			_pagesLayout.Add(_contestsLayout);
			_contestSceneResource = _contentManager.Load<SceneResource>("sceneContest.object");

			_contestsSelector = _sceneObject.FindById<Button>("SelectorContest");
			_contestsSelector.Clicked += () => SelectorOnClicked(0);

			_root = _sceneObject.FindById<SceneObject>("LobbyRoot");

			_homeSelector = _sceneObject.FindById<Button>("SelectorHome");
			_homeSelector.Clicked += () => SelectorOnClicked(1);
		}

		/// <summary>
		/// Reset runs first, so calling Init again replaces the pages instead of adding to them.
		/// Mode is set before InitGames because FreeSpin filtering and FeaturedMachineSupported
		/// both depend on it. Setting a different Mode also clears contests through ModeChanged.
		/// UpdateContestsButtons needs _goldenRoomButton, which InitGames assigns.
		/// </summary>
		public void Init(string marketingAreaType = "", LobbyMode lobbyMode = LobbyMode.Default)
		{
			Reset();
			Mode = lobbyMode;
			_gamesInfo = _pluginsManager.Games;
			_gameIdsWithDisablesFreeSpins =
				new HashSet<int>(_gamesInfo.Where(game => !game.IsFreeSpinEnabled)
					.Select(game => game.gameSubTypeId));
			_featuredMachine = _pluginsManager.GetFeaturedMachine();
			InitGames(marketingAreaType);
			InitSelectors();
			_pagesLayout.Layout();
			_goldenRoomPagesLayout.Layout();
			UpdateContestsButtons();
        }

		/// <summary>
		/// Removes game and golden room pages from their layouts and destroys their icons. The
		/// contests layout stays as child 0, and contest items are not touched.
		/// </summary>
		public void Reset()
		{
			if (MarketingAreaHolder != null)
			{
				MarketingAreaHolder.Dispose();
				MarketingAreaHolder = null;
			}
			foreach (SceneObject gamesPage in _gamesPages)
			{
				_pagesLayout.Remove(gamesPage);
			}
			_gamesPages.Clear();
			foreach (SceneObject goldenRoomPage in _goldenRoomPages)
			{
				_goldenRoomPagesLayout.Remove(goldenRoomPage);
			}
			_goldenRoomPages.Clear();
			if (_icons != null)
			{
				foreach (var icon in _icons)
				{
					DestroyIcon(icon);
				}
				_icons.Clear();
			}
		}

		private void InitSelectors()
		{
			SetPageSelector(_currentPage);
		}
        /// <summary>
        /// Steps each contest item. The index only advances when the item stays, because
        /// RemoveContest shrinks _contests in place. Any added or removed contest triggers a full
        /// LayoutContests. A change in size alone only lays the layouts out again.
        /// </summary>
        public void Update(GameTime time)
		{
			bool isContestsChanged = false;
            int contestIndex = 0;
            while (contestIndex < _contests.Count)
			{
				ContestItem contest = _contests[contestIndex];
				isContestsChanged |= contest.Update(time);
				if (contest.IsFinished())
				{
					RemoveContest(contest);
					ReturnContestItem(contest);
				}
				else
				{
					++contestIndex;
				}
			}
			if (_contestsChanged)
			{
				LayoutContests();
			}
			else if (isContestsChanged)
			{
				_contestsLayout.Layout();
				_pagesLayout.Layout();
			}

			// Picks the child page with the largest visible fraction of the screen width. For
			// example, with a screen 1024 wide, a page at x=1000 that is 1024 wide and a scroll of
			// 500, the visible span is 500 to 1024, which gives 524/1024, about 0.51. Ties keep
			// the earlier page because the comparison is strict.
			int pageIndex = 0;
			float maxWidthRatio = 0;
			float currentScroll = _scroll.GetOffset();
			for (int i = 0; i < _pagesLayout.GetChildsCount(); ++i)
			{
				Size size = _pagesLayout.GetChildSize(i);
				float pageWidth = size.Width;
				// Skips pages with near-zero width, such as an empty contests layout, so the ratio
				// below never divides by zero.
				if (pageWidth < 1f)
				{
					continue;
				}
				Vector2D pageLayoutPosition = _pagesLayout.GetChildPosition(i);
				float leftW = Math.Max(pageLayoutPosition.X - currentScroll, 0);
				float rightW = Math.Min(pageLayoutPosition.X - currentScroll + pageWidth,
					_sceneObject.Game.GraphicsDevice.CoordinateSystem.Width);
				float widthRatio = (rightW - leftW) / pageWidth;

				if (widthRatio > maxWidthRatio)
				{
					maxWidthRatio = widthRatio;
					pageIndex = i;
				}
			}
			// Selector states are posted only when the most visible page changes.
			if (_currentPage != pageIndex)
			{
				SetPageSelector(pageIndex);
				_currentPage = pageIndex;
			}
        }

		/// <summary>
		/// The contests selector is shown only when contests exist and the golden room is not open.
		/// When the golden room feature is off, the golden room button serves as the contests
		/// button and appears only when contests exist. When the feature is on, the button is
		/// always shown.
		/// </summary>
		private void UpdateContestsButtons()
		{
			bool hasContestsAvailable = _contests.Count > 0;
			_contestsSelector.IsTouchable =
				_contestsSelector.Visible =
					hasContestsAvailable && !IsInGoldenRoom;

			if (!_goldenRoomEnabled)
			{
				_goldenRoomButton.IsTouchable = _goldenRoomButton.Visible = hasContestsAvailable;
			}
			else
			{
				_goldenRoomButton.IsTouchable = _goldenRoomButton.Visible =
					true;
			}
		}

		/// <summary>
		/// The contests layout is left of the games, so a change in its width moves every game
		/// page. The scroll is shifted by the same amount, taking the first game page's new x to be
		/// the new contests width. For example, old page x 600, scroll 900 and new width 800 give
		/// 900-600+800=1100, still 300 into the games.
		/// </summary>
		private void LayoutContests()
		{
			Vector2D layoutPosition = _pagesLayout.GetChildPosition(GAME_PAGES_OFFSET);
			float layoutPositionX = layoutPosition.X;
            float prevOffset = _scroll.GetOffset();

            _contestsLayout.Layout();

            float contestsNewWidth = _contestsLayout.Model.Size.Width;

		    _pagesLayout.Layout();

            _scroll.ScrollTo(prevOffset - layoutPositionX + contestsNewWidth, false);
			_contestsChanged = false;
        }

		/// <summary>
		/// Targets the scroll offset that puts the right edge of the contests layout at the right
		/// edge of the viewport. For example, contests 1500 wide in a viewport 1024 wide give 476.
		/// </summary>
		public void ScrollToContests(bool withAnimation)
		{
			float contestScroll = _contestsLayout.Model.Size.Width - _scroll.Model.Size.Width;
			_scroll.ScrollTo(contestScroll, withAnimation);
		}
		/// <summary>
		/// Offset 0 is the left edge of the first game page, as defined by ScrollOffset.
		/// </summary>
		public void ScrollToGames()
		{
			ScrollOffset = 0;
		}

		public event Func<bool> OnBackRequested = () => false;

		/// <summary>
		/// With the golden room feature on, the click raises GoldenRoomClicked. Otherwise the same
		/// button acts as the free contests entry, with the same analytics and scroll as the
		/// contests selector.
		/// </summary>
		private void GoldenRoomButtonOnClicked()
		{
			if (_goldenRoomEnabled)
			{
				GoldenRoomClicked();
				return;
			}

			Analytics.Instance.FreeContestsClicked();
			ScrollToContests(true);
		}

		public bool IsInGoldenRoom { get; private set; }
		private LobbyMode _lobbyMode;

        /// <summary>
        /// Any change raises ModeChanged with the old and new modes before the new value is stored.
        /// The null check matters because this event has no default handler and Dispose sets it to
        /// null.
        /// </summary>
        public LobbyMode Mode
        {
			get { return _lobbyMode; }
			private set
			{
				if (value != _lobbyMode && ModeChanged != null)
				{
					ModeChanged(_lobbyMode, value);
				}
				_lobbyMode = value;
			}
        }

		public event Action<LobbyMode, LobbyMode> ModeChanged;

		/// <summary>
		/// Writes the level into the button label (for example, 12 gives "level 12") and then
		/// switches the button to its label state.
		/// </summary>
		public void DisplayLevelLimitationForGoldenRoom(int i)
		{
			_goldenRoomLabel1.Text =
				"level " + i;

			_goldenRoomButton.PostStateMachineEvent(GoldenRoomButtonState.ShowLabel);

			Analytics.Instance.GoldenRoomTooltip();
		}

		/// <summary>
		/// Always posts the immediate default state, whatever usingTransitions is. It then updates
		/// the contest buttons, which were hidden while the golden room was open.
		/// </summary>
		public void ExitFromGoldenRoom(bool usingTransitions = true)
		{
			IsInGoldenRoom = false;
			_root.PostStateMachineEvent(RootObjectState.GoToDefaultFast);
			UpdateContestsButtons();
		}

		/// <summary>
		/// Posts the animated or the immediate golden room state, depending on usingTransitions.
		/// </summary>
		public void EnterGoldenRoom(bool usingTransitions = true)
		{
			IsInGoldenRoom = true;
			_root.PostStateMachineEvent(usingTransitions
				? RootObjectState.GoToGoldenRoom
				: RootObjectState.GoToGoldenRoomFast);
		}

		/// <summary>
		/// State names posted to scene state machines. BlinkState.Off is the same string as
		/// GoldenRoomButtonState.Contest, so stopping the blink puts the button back in its contest
		/// look.
		/// </summary>
		private static class BlinkState
		{
			internal static readonly FastString On = FastString.Make("blinking");
			internal static readonly FastString Off = FastString.Make("upContests");
		}

		/// <summary>
		/// On marks the selector of the page being shown, and Off marks the other one.
		/// </summary>
		private static class PageSelectorState
		{
			internal static readonly FastString On = FastString.Make("dis");

			internal static readonly FastString Off = FastString.Make("up");
		}

		private static class RootObjectState
		{
			internal static readonly FastString GoToGoldenRoom = FastString.Make("go_to_golden_room");
			internal static readonly FastString GoToGoldenRoomFast = FastString.Make("golden_room");
			internal static readonly FastString GoToDefault = FastString.Make("go_to_default");
			internal static readonly FastString GoToDefaultFast = FastString.Make("default");
		}

		private static class GoldenRoomButtonState
		{
			internal static readonly FastString Contest = FastString.Make("upContests");
			internal static readonly FastString ShowLabel = FastString.Make("show_label");
			internal static readonly FastString Hide = FastString.Make("hide_btn");
			internal static readonly FastString Default = FastString.Make("up");
		}

		/// <summary>
		/// Page 0 is the contests layout. Any higher page is a game page and lights the home
		/// selector.
		/// </summary>
		private void SetPageSelector(int page)
		{
			_contestsSelector.PostStateMachineEvent(page == 0 ? PageSelectorState.On : PageSelectorState.Off);
			_homeSelector.PostStateMachineEvent(page > 0 ? PageSelectorState.On : PageSelectorState.Off);
		}

		/// <summary>
		/// Id 0 goes to contests, with analytics. Id 1 scrolls to child 1, the first game page, and
		/// only if that child exists.
		/// </summary>
		private void SelectorOnClicked(int selectorId)
		{
			_soundManager.PlayButtonClick();
			if (selectorId == 0)
			{
				Analytics.Instance.FreeContestsClicked();
				ScrollToContests(true);
				return;
			}

			if (selectorId < _pagesLayout.GetChildsCount())
			{
				ScrollToPage(selectorId, true);
			}
		}

		/// <summary>
		/// Centres the page in the viewport. For example, a page at x=600 that is 800 wide in a
		/// viewport 1024 wide scrolls to 600-(1024-800)/2=488.
		/// </summary>
		private void ScrollToPage(int page, bool withAnimation)
		{
			Vector2D pageOrigin = _pagesLayout.GetChildPosition(page);
			Size pageSize = _pagesLayout.GetChildSize(page);
			float x = pageOrigin.X;


			x -= (_scroll.Model.Size.Width - pageSize.Width) * 0.5f;

			_scroll.ScrollTo(x, withAnimation);
		}

		/// <summary>
		/// With the golden room feature off, every game goes to the default room and the golden
		/// list is empty. Both lists are sorted by the games' index field. In FreeSpin mode, games
		/// without free spins are left out first.
		/// </summary>
		private void InitGames(string marketingAreaType)
		{
			bool goldenRoomSupported = _featuresChecker.IsEnabled(FeatureType.GoldenRoom);
			IEnumerable<GameSubType> gamesInfo = _gamesInfo;

			if (Mode == LobbyMode.FreeSpin)
			{
				gamesInfo = gamesInfo.Where(game => game.IsFreeSpinEnabled);
			}

			GameSubType[] machineDefaultGames = gamesInfo.Where(g => g.roomType == RoomType.Default || !goldenRoomSupported).OrderBy(g => g.index).ToArray();
			GameSubType[] machineGoldenGames = gamesInfo.Where(g => g.roomType != RoomType.Default && goldenRoomSupported).OrderBy(g => g.index).ToArray();

			var machineDefaultSceneGames = new List<SceneObject>(machineDefaultGames.Length);
			var machineGoldenSceneGames = new List<SceneObject>(machineGoldenGames.Length);

			_icons = new List<SceneObject>(machineDefaultGames.Length);
			// The first default page carries the marketing area. Each page's slots are found by
			// consecutive ids Game1, Game2 and so on, stopping at the first missing id. Pages are
			// added until there are at least as many slots as games.
			int pageIndex = 0;
			var lastPage = CreatePage(pageIndex++, false, marketingAreaType);
			_gamesPages.Add(lastPage);
			_pagesLayout.Add(lastPage);


			int gameIndex = 0;
			while (true)
			{
				var gameScene = lastPage.FindById<SceneObject>(string.Format("Game{0}", gameIndex + 1));
				if ((gameScene == null))
				{
					break;
				}
				machineDefaultSceneGames.Add(gameScene);
				++gameIndex;
			}

			while (machineDefaultSceneGames.Count < machineDefaultGames.Length)
			{
				lastPage = CreatePage(pageIndex++, false, "");
				_gamesPages.Add(lastPage);
				_pagesLayout.Add(lastPage);

				gameIndex = 0;
				while (true)
				{
					var gameScene = lastPage.FindById<SceneObject>(string.Format("Game{0}", gameIndex + 1));
					if ((gameScene == null))
					{
						break;
					}
					machineDefaultSceneGames.Add(gameScene);
					++gameIndex;
				}
			}

			// The golden room always gets at least one page, even when there are no golden games.
			// Its spare slots then show coming-soon icons.
			pageIndex = 0;
			var lastGoldenRoomPage = CreatePage(pageIndex++, true, "");
			_goldenRoomPages.Add(lastGoldenRoomPage);
			_goldenRoomPagesLayout.Add(lastGoldenRoomPage);

			gameIndex = 0;
			while (true)
			{
				var gameScene = lastGoldenRoomPage.FindById<SceneObject>(string.Format("Game{0}", gameIndex + 1));
				if ((gameScene == null))
				{
					break;
				}
				machineGoldenSceneGames.Add(gameScene);
				++gameIndex;
			}

			while (machineGoldenSceneGames.Count < machineGoldenGames.Length)
			{
				lastPage = CreatePage(pageIndex++, true, "");
				_goldenRoomPages.Add(lastPage);
				_goldenRoomPagesLayout.Add(lastPage);

				gameIndex = 0;
				while (true)
				{
					var gameScene = lastPage.FindById<SceneObject>(string.Format("Game{0}", gameIndex + 1));
					if ((gameScene == null))
					{
						break;
					}
					machineGoldenSceneGames.Add(gameScene);
					++gameIndex;
				}
			}

			// A slot past the end of the game list, or whose icon the factory did not create, gets
			// a coming-soon icon. For example, 10 games on pages of 8 slots fill 2 pages and 16
			// slots, leaving 6 coming-soon icons.
			for (int i = 0; i < machineDefaultSceneGames.Count; i++)
			{
				var page = machineDefaultSceneGames[i];
				SceneObject machineIcon = null;


				GameSubType game = i < machineDefaultGames.Length ? machineDefaultGames[i] : null;
				if (game != null)
				{
					machineIcon = CreateIcon(game.gameSubTypeId, GameIconLocation.Page, false);
				}
				if (machineIcon == null)
				{
					machineIcon = CreateComingSoonIcon();
				}
				_icons.Add(machineIcon);
				page.AddChild(machineIcon);
			}

			for (int i = 0; i < machineGoldenSceneGames.Count; i++)
			{
				var page = machineGoldenSceneGames[i];
				SceneObject machineIcon = null;


				GameSubType game = i < machineGoldenGames.Length ? machineGoldenGames[i] : null;
				if (game != null)
				{
					machineIcon = CreateIcon(game.gameSubTypeId, GameIconLocation.Page, false);
				}
				if (machineIcon == null)
				{
					machineIcon = CreateComingSoonIcon();
				}
				_icons.Add(machineIcon);
				page.AddChild(machineIcon);
			}

			// The golden room button lives on the first default page. It gets its default look
			// when golden games exist, and the contest look otherwise.
			var firstPage = _gamesPages.First();
			_goldenRoomButton = firstPage.FindById<Button>("GoldenRoomBtn");
			_goldenRoomButton.Clicked += GoldenRoomButtonOnClicked;
			_goldenRoomButton.PostStateMachineEvent(machineGoldenGames.Any()
				? GoldenRoomButtonState.Default
				: GoldenRoomButtonState.Contest);
			UpdateContestsButtons();

			_goldenRoomLabel1 = _goldenRoomButton.FindById<TextSceneObject>("LabelText0");
			_soundManager.Subscribe(_goldenRoomButton);

			// At most one of the pay-to-unlock, lock or download overlays is added, checked in
			// that order, on top of the featured overlay.
			if (FeaturedMachineSupported)
			{
				_featuredButton = firstPage.FindById<Button>("FeaturedBtn");
				_featuredButton.Clicked += () => OnFeaturedGameClicked();
				_featuredButton.TouchEvent += (o, t) => OnGameLongTap(o, t, _featuredMachine.gameSubTypeId, GameIconLocation.Featured);
				_featuredMachineOverlayFactory = new GameIconOverlayFactory(_contentManager, _sceneBuilder,
					GameIconOverlayFactory.OverlayTemplate.Featured);
				_featuredMachineOverlayFactory.AddOverlay(_featuredButton,
					GameIconOverlayFactory.Overlay.Featured);
				if (_featuredMachine.readyForUnlockByMoney)
				{
					_featuredMachineOverlayFactory.AddOverlay(_featuredButton,
						GameIconOverlayFactory.Overlay.PayToUnlock);
				}
				else if (_pluginsManager.IsLocked(_featuredMachine))
				{
					_featuredMachineOverlayFactory.AddOverlay(_featuredButton,
						GameIconOverlayFactory.Overlay.Lock);
				}
				else if (_machineManager.IsPending(_featuredMachine.gameSubTypeId))
				{
					_featuredMachineOverlayFactory.AddOverlay(_featuredButton,
						GameIconOverlayFactory.Overlay.DownloadIcon);
				}
			}
        }

        /// <summary>
        /// Wraps the injected factory and routes the icon's clicks and long taps to this screen's
        /// events. Returns null when the factory does, and InitGames then falls back to a
        /// coming-soon icon.
        /// </summary>
        public Button CreateIcon(int gameSubTypeId, GameIconLocation gameIconLocation, bool forceLocked, bool addOverlays = true)
		{
			Button icon = _gameIconFactory.CreateIcon(gameSubTypeId, gameIconLocation, forceLocked, addOverlays);
			if (icon != null)
			{
				icon.Clicked += () => OnGameClicked(gameSubTypeId, gameIconLocation);
				icon.TouchEvent += (o, t) => OnGameLongTap(o, t, gameSubTypeId, gameIconLocation);
			}
			return icon;
		}

		/// <summary>
		/// Ignores every touch except a long one. The touch is cancelled on the object before
		/// GameLongTap is raised.
		/// </summary>
		private void OnGameLongTap(SceneObject sceneObject, AbstractTouchEvent touchEvent, int gameSubTypeId, GameIconLocation gameIconLocation)
		{
			if (!(touchEvent is LongTouchEvent))
			{
				return;
			}
			sceneObject.SendEvent(new CancelTouchEvent(touchEvent.Touch));
			GameLongTap(gameSubTypeId, gameIconLocation);
		}

        /// <summary>
        /// A locked featured machine plays the locked animation, but GameClicked is raised in
        /// either case.
        /// </summary>
        private void OnFeaturedGameClicked()
        {
			_soundManager.PlayButtonClick();
			if (_pluginsManager.IsLocked(_featuredMachine))
			{
				_featuredMachineOverlayFactory.ShowLockedAnimation(_featuredButton, _featuredMachine);
			}
			GameClicked(_featuredMachine.gameSubTypeId, GameIconLocation.Featured);
		}

        /// <summary>
        /// First default page: the featured-game scene when a featured machine is supported,
        /// otherwise scene 0. Later pages in both rooms use scene 1. The first golden room page has
        /// its own scene. Every name gets the aspect-specific suffix from BuildSceneName.
        /// </summary>
        private SceneObject CreatePage(int pageIndex,bool goldenRoom = false, string marketingAreaType = "")
		{
			string pageResourceName;
			if (!goldenRoom)
			{
				if (pageIndex == 0)
				{
					if (FeaturedMachineSupported)
					{
						pageResourceName = BuildSceneName("scenePagesFeaturedGame");
					}
					else
					{
						pageResourceName = BuildSceneName("scenePage0");
					}
				}
				else
				{
					pageResourceName = BuildSceneName("scenePage1");
				}
			}
			else
			{
				pageResourceName = pageIndex == 0
					? BuildSceneName("scenePage0_GoldenRoom")
					: BuildSceneName("scenePage1");
			}

			SceneResource rootResource = _contentManager.Load<SceneResource>(pageResourceName);
			var page = _sceneBuilder.BuildSceneObject<SceneObject>("root", rootResource);

			// Only the first default page with a non-empty type gets a marketing area. The page is
			// widened by the marketing area's width. Game4, Game8 and the separator are shifted
			// right by that width when a featured machine exists; otherwise the separator stays
			// hidden.
			if (pageIndex == 0 && !goldenRoom && !string.IsNullOrEmpty(marketingAreaType))
			{
				try
				{
					SceneObject sceneObject = page.FindById<SceneObject>("MarketingArea");
					SceneObject marketingArea = sceneObject.FindById<SceneObject>(marketingAreaType);
					sceneObject.Initialize();
					sceneObject.StateMachine.Start();
					sceneObject.PostStateMachineEvent(marketingAreaType);
					var mcaOffset = new Size(marketingArea.Model.Size.Width, 0);
					var offset = new Vector2D(mcaOffset.Width, 0);
					SceneObject separator = page.FindById<SceneObject>("PageSeparator");
					if (separator != null)
					{
						separator.Visible = false;
					}
					if (_featuredMachine != null)
					{
						SceneObject freeSpinGame = page.FindById<SceneObject>("Game4");
						SceneObject petWheel = page.FindById<SceneObject>("Game8");
						freeSpinGame.Model.Position = freeSpinGame.Model.Position + offset;
						petWheel.Model.Position = petWheel.Model.Position + offset;
						if (separator != null)
						{
							separator.Model.Position = separator.Model.Position + offset;
							separator.Visible = true;
						}
					}
					page.Model.Size = page.Model.Size + mcaOffset;
					// MarketingAreaHolder is set only after every earlier step succeeded. On an
					// exception the failure is logged and posted as an event, and the page is
					// still returned.
					MarketingAreaHolder = sceneObject;
				}
				catch (Exception e)
				{
					LogManager.GetCurrentClassLogger().ErrorException("Can't load marketing area", e);
					EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.IN_APP_IMPRESSION_FAIL).info("Is MCA"));
				}
			}

			return page;
		}

		/// <summary>
		/// Appends the aspect-specific "_{0}.object" suffix from the device screen to the base
		/// scene name.
		/// </summary>
		private string BuildSceneName(string sceneName)
		{
			return sceneName + Static.DeviceScreen.CreateAspectSpecificName("_{0}.object");
		}

		/// <summary>
		/// Reuses the most recently returned item when the pool has one. Otherwise builds a new
		/// item from the contest scene resource.
		/// </summary>
		private ContestItem TakeContestItem(bool disabled)
		{
			if (_contestsPool.Count > 0)
			{
				return _contestsPool.Pop();
			}
			SceneObject obj = _sceneBuilder.BuildSceneObject<SceneObject>("root", _contestSceneResource);
			return new ContestItem(obj, _soundManager, this, disabled);
		}

		/// <summary>
		/// Items are freed before they enter the pool, so TakeContestItem can hand them out again
		/// for Init.
		/// </summary>
		private void ReturnContestItem(ContestItem item)
		{
			item.Free();
			_contestsPool.Push(item);
		}

		/// <summary>
		/// Removing from the list, the map and the layout together keeps all three consistent. The
		/// flag triggers a full layout in the next Update.
		/// </summary>
		private void RemoveContest(ContestItem item)
		{
			_contests.Remove(item);
			_contestsMap.Remove(item.Id);
			_contestsLayout.Remove(item.SceneObject);
			_contestsChanged = true;
		}

		private void AddContest(ContestItem item)
		{
			_contestsMap[item.Id] = item;
			_contests.Add(item);
			_contestsLayout.Add(item.SceneObject);
			_contestsChanged = true;
		}
		/// <summary>
		/// Clears the layout, the map and the list, and flags the change so the next Update lays
		/// the contests out again.
		/// </summary>
		private void RemoveAllContests()
		{
			foreach (ContestItem item in _contests)
			{
				if (item == null)
				{
					continue;
				}
				_contestsLayout.Remove(item.SceneObject);
			}
			_contestsMap.Clear();
			_contests.Clear();
			_contestsChanged = true;
		}

        private void OnModeChanged(LobbyMode oldMode, LobbyMode newMode)
        {
	        RemoveAllContests();
        }

	    /// <summary>
	    /// A null list throws ArgumentNullException. In FreeSpin mode the passed DTOs are changed
	    /// in place. Game ids without free spins are removed, and a contest left with none is
	    /// dropped. For example, games [5,7] with 7 excluded become [5], while [7] alone removes
	    /// the contest.
	    /// </summary>
	    public void UpdateContests(List<ContestUserListDto> contests, bool isStandalone)
	    {
	        if (contests == null)
	        {
	            throw new ArgumentNullException("contests");
	        }
            if(Mode == LobbyMode.FreeSpin)
            {
                int j = 0;
                while (j < contests.Count)
                {
                    ContestUserListDto contestUserListDto = contests[j];
	                IList<int> gameSubTypeIds = contestUserListDto.contestListEntity.gameSubtypeId;
	                int i = 0;
	                while (i < gameSubTypeIds.Count)
	                {
		                if (_gameIdsWithDisablesFreeSpins.Contains(gameSubTypeIds[i]))
		                {
			                gameSubTypeIds.RemoveAt(i);
		                }
		                else
		                {
			                ++i;
		                }
	                }
	                if (!gameSubTypeIds.Any())
	                {
		                contests.RemoveAt(j);
	                }
	                else
	                {
		                ++j;
	                }
                }
            }

            // Sorted by rank ascending, then by ttf descending. New items are appended to the
            // layout in this order.
            List<ContestUserListDto> processedContests = contests.OrderBy(c => c.rank).ThenByDescending(c => c.contestListEntity.ttf).ToList();

		    // Every current item is invalidated before the new data is applied. Only items whose
		    // subContestId appears in the new list are then updated.
		    for (int i = 0; i < _contests.Count; ++i)
		    {
		        ContestItem c = _contests[i];
		        c.Invalidate();
		    }

	        foreach (ContestUserListDto contest in processedContests)
	        {
		        ContestItem item;
		        if (!_contestsMap.TryGetValue(contest.contestListEntity.subContestId, out item))
		        {
			        // A new item is created disabled when the lobby is standalone and the
			        // SaContests feature is off.
			        bool disabled = isStandalone && !_featuresChecker.IsEnabled(FeatureType.SaContests);
					item = TakeContestItem(disabled);
			        item.Init(contest);
			        AddContest(item);
		        }
		        item.Update(contest);
	        }

            LayoutContests();
            UpdateContestsButtons();
	    }

	    /// <summary>
	    /// Sizes the sprite to the FeaturedGame slot and centres it horizontally. It then becomes
	    /// the only child of "FGstate", and the previous children are disposed. Requires Init to
	    /// have built the first page.
	    /// </summary>
	    public void SetFeaturedMachine(SpriteSceneObject sprite)
	    {
	        SceneObject firstPage = _gamesPages.First();
	        SceneObject featuredGame = firstPage.FindById<SceneObject>("FeaturedGame");
	        SceneObject featuredGameState = firstPage.FindById<SceneObject>("FGstate");
            sprite.Model.HPositionAlignment = HAlignment.Center;
            sprite.Model.Size = new Size(featuredGame.Model.Size.Width, featuredGame.Model.Size.Height);
            sprite.Sprite.DimensionSource = DimensionSource.Frame;
            featuredGameState.SetSingleChild(sprite, ComponentRemoveMode.Dispose);
	    }

		/// <summary>
		/// Hides the golden room button only when the feature is on. With the feature off, that
		/// button serves as the contests button and keeps its state.
		/// </summary>
		public void GoToFreeSpinsState()
		{
			if (_goldenRoomEnabled)
			{
				_goldenRoomButton.PostStateMachineEvent(GoldenRoomButtonState.Hide);
			}
			_freeSpinsState.PostStateMachineEvent("show_panel");
		}

		private void OnGameClicked(int gameSubTypeId, GameIconLocation gameIconLocation)
		{
			GameClicked(gameSubTypeId, gameIconLocation);
		}

		/// <summary>
		/// Icon creation, download icons, destruction and lock animation are forwarded unchanged to
		/// the injected factory.
		/// </summary>
		public Button CreateComingSoonIcon()
		{
			return _gameIconFactory.CreateComingSoonIcon();
		}

		public void AddDownloadIcon(SceneObject icon)
		{
			_gameIconFactory.AddDownloadIcon(icon);
		}

		public void RemoveDownloadIcon(SceneObject icon)
		{
			_gameIconFactory.RemoveDownloadIcon(icon);
		}

		public void DestroyIcon(SceneObject icon)
		{
			_gameIconFactory.DestroyIcon(icon);
		}
		public void HideLockedAnimation()
		{
			_gameIconFactory.HideLockedAnimation();
		}

		public Button GetMachineIcon(int gameSubTypeId)
		{
			return _gameIconFactory.GetMachineIcon(gameSubTypeId);
		}
		public void StartDownloading(int[] gameSubTypeIds)
		{
			for (int i = 0; i < gameSubTypeIds.Length; i++)
			{
				StartDownloading(gameSubTypeIds[i]);
			}
		}

		/// <summary>
		/// Acts only on the supported, unlocked featured machine. The loading overlay is created
		/// once, starting at progress 0, so repeated calls do nothing until FinishDownloading
		/// clears it.
		/// </summary>
		public void StartDownloading(int gameSubTypeId)
		{
			if (!FeaturedMachineSupported)
			{
				return;
			}
			if (_featuredMachine.gameSubTypeId != gameSubTypeId)
			{
				return;
			}
			if (_pluginsManager.IsLocked(_featuredMachine))
			{
				return;
			}
			if (_featuredMachineLoadingOverlay == null)
			{
				_featuredMachineLoadingOverlay = _featuredMachineOverlayFactory.CreateOverlay(GameIconOverlayFactory.Overlay.Loading);
				_featuredButton.AddChild(_featuredMachineLoadingOverlay);
				SceneObject progressBar =
					_featuredMachineLoadingOverlay.FindById<SceneObject>(GameIconOverlayFactory.ProgressBarId);
				GameIconOverlayFactory.SetProgress(progressBar, 0);
			}
		}

		public void FinishDownloading(int[] gameSubTypeIds)
		{
			for (int i = 0; i < gameSubTypeIds.Length; i++)
			{
				FinishDownloading(gameSubTypeIds[i]);
			}
		}

		/// <summary>
		/// Removes and disposes the loading overlay. Clearing the field lets a later
		/// StartDownloading build a fresh overlay.
		/// </summary>
		public void FinishDownloading(int gameSubTypeId)
		{
			if (_featuredMachine != null && _featuredMachine.gameSubTypeId == gameSubTypeId &&
				_featuredMachineLoadingOverlay != null)
			{
				_featuredButton.RemoveChild(_featuredMachineLoadingOverlay, ComponentRemoveMode.Dispose);
				_featuredMachineLoadingOverlay = null;
			}
		}

		public void AddDownloadIconOverlay(int[] gameSubTypeIds)
		{
			for (int i = 0; i < gameSubTypeIds.Length; i++)
			{
				AddDownloadIconOverlay(gameSubTypeIds[i]);
			}
		}

		/// <summary>
		/// Adds the download icon only to the featured button, and only when the featured machine
		/// matches the id, is supported and is unlocked.
		/// </summary>
		public void AddDownloadIconOverlay(int gameSubTypeId)
		{
			if (FeaturedMachineSupported && _featuredMachine.gameSubTypeId == gameSubTypeId &&
				!_pluginsManager.IsLocked(_featuredMachine))
			{
				_featuredMachineOverlayFactory.AddOverlay(_featuredButton, GameIconOverlayFactory.Overlay.DownloadIcon);
			}
		}

		public void RemoveDownloadIconOverlay(int[] gameSubTypeIds)
		{
			for (int i = 0; i < gameSubTypeIds.Length; i++)
			{
				RemoveDownloadIconOverlay(gameSubTypeIds[i]);
			}
		}

		/// <summary>
		/// Uses the same checks as AddDownloadIconOverlay before removing the download icon
		/// overlay.
		/// </summary>
		public void RemoveDownloadIconOverlay(int gameSubTypeId)
		{
			if (FeaturedMachineSupported && _featuredMachine.gameSubTypeId == gameSubTypeId &&
				!_pluginsManager.IsLocked(_featuredMachine))
			{
				_featuredMachineOverlayFactory.RemoveOverlay(_featuredButton, GameIconOverlayFactory.Overlay.DownloadIcon);
			}
		}

		/// <summary>
		/// Ignored unless a loading overlay exists for the featured machine. Progress is passed
		/// straight to the factory's progress bar helper.
		/// </summary>
		public void SetProgress(int gameSubTypeId, float progress)
		{
			if (_featuredMachine != null && _featuredMachine.gameSubTypeId == gameSubTypeId &&
				_featuredMachineLoadingOverlay != null)
			{
				SceneObject progressBar = _featuredMachineLoadingOverlay.FindById<SceneObject>(GameIconOverlayFactory.ProgressBarId);
				GameIconOverlayFactory.SetProgress(progressBar, progress);
			}
		}

		/// <summary>
		/// Only applies when the golden room feature is off, since only then does the golden room
		/// button act as the contests button. The buttons are updated afterwards.
		/// </summary>
		public void BlinkContestButton(bool blinking)
		{
			if (!_goldenRoomEnabled)
			{
				_goldenRoomButton.PostStateMachineEvent(blinking ? BlinkState.On : BlinkState.Off);
				UpdateContestsButtons();
			}
		}

		/// <summary>
		/// Clears contests without returning the items to the pool.
		/// </summary>
		public void ClearContests()
		{
			RemoveAllContests();
		}
	}
}
