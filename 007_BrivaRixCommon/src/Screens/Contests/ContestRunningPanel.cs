/*
 * Drives the contest panel shown while a contest runs, covering its countdown, progress bar,
 * prize-pool counter and an overlay of expandable lists. Until the first ContestInfo arrives
 * through Update, the panel sits in Loading with a preloader and a hidden options button. That
 * first update picks a Login, Threshold or Running sub-panel; a Threshold sub-panel later hands
 * over to Running when it raises ThresholdPassed. The options button attaches an overlay whose
 * four buttons expand prize, top-3, running or history lists; each list is built on first use and
 * refilled on every later update. Per-frame Update(GameTime) counts the remaining time down
 * locally between server updates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Contests.History;
using BrivaRix.Common.Screens.Contests.Prizes;
using BrivaRix.Common.Screens.Contests.Running;
using BrivaRix.Common.Screens.Contests.Top3;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests
{
	internal class ContestRunningPanel : ContestPanelState
	{
		/// <summary>
		/// Posted to the options button's state machine: Closed when the overlay is detached,
		/// Opened when it is attached with no list expanded, OpenedLong when a list is expanded.
		/// </summary>
		private enum MoreButtonState
		{
			[Value("up")]
			Closed,
			[Value("up2")]
			Opened,
			[Value("up3")]
			OpenedLong
		}

		/// <summary>
		/// Loading lasts only until the first Update(ContestInfo), which replaces it for good with
		/// one of the other three.
		/// </summary>
		private enum State
		{
			Loading,
			Threshold,
			Running,
			Login
		}

		/// <summary>
		/// Posted as-is to the overlay's state machine; None shows the four selector buttons
		/// instead of an expanded list.
		/// </summary>
		private enum SubPanelState
		{
			[Value("expand_all_prizes")]
			Prizes,
			[Value("expand_top3")]
			Top3,
			[Value("expand_running")]
			Running,
			[Value("win_history")]
			History,
			[Value("show_buttons")]
			None
		}

		private const string THRESHOLD_PASSED_SOUND = "ThresholdPassed.ogg";

		private readonly IContentManager _contentManager;
		private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
		private readonly IDeviceInfo _deviceInfo;
		private readonly ContestsManager _contestsManager;

		private readonly SceneObject _panels;
		private readonly TextSceneObject _time;

		private readonly SceneObjectResource _digitResource;
		private readonly SceneObjectResource _delimiterResource;

		private readonly SceneObject _prizePool;
		/// <summary>
		/// Reusable counter glyphs; an entry counts as free when it has no Parent, so detaching
		/// every child of _prizePool frees the whole set at once.
		/// </summary>
		private readonly List<TextSceneObject> _digitsPool;
		private readonly List<SceneObject> _delimitersPool;
		private SubPanelState _currentSubPanelState;
		private State _currentState;
		/// <summary>
		/// Remaining time in milliseconds, reduced every frame and taken from the server on each
		/// update.
		/// </summary>
		private double _ttf;
		/// <summary>
		/// Remaining whole seconds last shown, so text and progress are redrawn only when that
		/// number changes.
		/// </summary>
		private long _lastTtf;

		/// <summary>
		/// Bindings and the sub-panel can each still be null, because the lists are built only when
		/// first opened and the sub-panel only once loading ends.
		/// </summary>
		public override void Dispose()
		{
			if (_subPanel != null)
				_subPanel.Dispose();
			if (_historyBinding != null)
				_historyBinding.Dispose();
			if (_runningBinding != null)
				_runningBinding.Dispose();
			if (_top3Binding != null)
				_top3Binding.Dispose();
			if (_prizesBinding != null)
				_prizesBinding.Dispose();
		}

		private readonly SceneObject _sceneObject;
		public override SceneObject SceneObject { get { return _sceneObject; } }

		private readonly SceneResource _sceneResource;

		private readonly SceneBuilder _sceneBuilder;
		private readonly SceneObject _itemsPlace;
		private long _duration;
		private ContestSubPanel _subPanel;
		private readonly Button _moreButton;
		private ContestInfo _contestInfo;
		private TableView _prizesList;
		private TableView _top3List;
		private TextSceneObject _onlineText;
		private TableView _running;
		private TableView _history;
		private ContestHistoryBinding _historyBinding;
		private ContestRunningBinding _runningBinding;
		private ContestTop3Binding _top3Binding;
		private ContestPrizesBinding _prizesBinding;
		private readonly TextSceneObject _playersCount;
		private readonly ContestProgress _progress;

		public ContestRunningPanel(
			IContentManager contentManager,
			IContestPanelEventHandler eventHandler,
			FeaturesChecker.FeaturesChecker featuresChecker,
			IDeviceInfo deviceInfo)
			: base(eventHandler)
		{
			// Preloaded here so the threshold sound is ready when OnThresholdPassed plays it.
			_soundManager.PreloadSound(THRESHOLD_PASSED_SOUND);
			_soundManager.Load();
			_contentManager = contentManager;
			_featuresChecker = featuresChecker;
			_deviceInfo = deviceInfo;

			_digitsPool = new List<TextSceneObject>();
			_delimitersPool = new List<SceneObject>();

			_sceneBuilder = new SceneBuilder(Static.Game, contentManager);
			_sceneResource = _contentManager.Load<SceneResource>("scene.object", null);
			_sceneObject = _sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), _sceneResource);

			_moreButton = _sceneObject.FindById<Button>("OptionsBtn");
			_moreButton.Clicked += ToggleMore;
			_soundManager.Subscribe(_moreButton);

			_time = _sceneObject.FindById<TextSceneObject>("TimeText");

			var panelsResource = _contentManager.Load<SceneResource>("scenePanels.object", null);
			_panels = _sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), panelsResource);
			// The overlay is built once and then attached and detached by ToggleMore, never
			// rebuilt.
			_panels.DrawOrder = Int32.MaxValue;

			var prizesBtn = _panels.FindById<Button>("AllPrizesBtn");
			prizesBtn.Clicked += PrizesOnClicked;

			var topBtn = _panels.FindById<Button>("TopBtn");
			topBtn.Clicked += Top3OnClicked;

			var runningBtn = _panels.FindById<Button>("RunningBtn");
			runningBtn.Clicked += RunningOnClicked;

			var historyBtn = _panels.FindById<Button>("WinHistoryBtn");
			historyBtn.Clicked += HistoryOnClicked;

			_soundManager.Subscribe(prizesBtn);
			_soundManager.Subscribe(topBtn);
			_soundManager.Subscribe(runningBtn);
			_soundManager.Subscribe(historyBtn);

			var counterPlace = _sceneObject.FindById<SceneObject>("Counter");
			var digitScene = counterPlace.FindById<TextSceneObject>("CounterText");
			// The template glyph and divider are detached with mode None, which keeps them alive
			// as the first pool entries instead of finalizing them.
			counterPlace.RemoveChild(digitScene, ComponentRemoveMode.None);
			digitScene.TextLineRenderer.Clip = false;
			_digitsPool.Add(digitScene);

			var delimiterScene = counterPlace.FindById<SceneObject>("Divider");
			counterPlace.RemoveChild(delimiterScene, ComponentRemoveMode.None);
			_delimitersPool.Add(delimiterScene);

			// Holds the laid-out counter and is later scaled and centred inside counterPlace by
			// SetPrizePool.
			_prizePool = new SceneObject(counterPlace.Game, counterPlace.ContentManager);
			_prizePool.DrawOrder = Int32.MaxValue;
			counterPlace.AddChild(_prizePool);

			var counterResource = _sceneResource.Find("Counter");
			_digitResource = counterResource.Find(_sceneResource, "CounterText");
			_delimiterResource = counterResource.Find(_sceneResource, "Divider");

			var progressBar = _sceneObject.FindById<SceneObject>("ProgressBar");
			_progress = new ContestProgress(progressBar.Model);

			_playersCount = _sceneObject.FindById<TextSceneObject>("PlayersCountText");
			if (_playersCount != null)
				_playersCount.Text = string.Empty;

			_itemsPlace = _sceneObject.FindById<SceneObject>("ItemsPlace");
			// Clears the layout's placeholder content; the preloader stays until SwitchToState
			// replaces it.
			_itemsPlace.RemoveAllChildren(ComponentRemoveMode.Finalize);

			var preloaderResource = _contentManager.Load<SceneResource>("scenePreloader.object", null);
			var preloader = _sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), preloaderResource);
			_itemsPlace.AddChild(preloader);

			_currentSubPanelState = SubPanelState.None;
			_currentState = State.Loading;
			// The options button stays hidden while loading, so ToggleMore cannot run before
			// _contestInfo is set.
			_moreButton.IsTouchable = _moreButton.Visible = false;
		}

		private void SwitchToState(State state)
		{
			// The previous content is disposed, not just detached, together with the previous
			// sub-panel.
			_itemsPlace.RemoveAllChildren(ComponentRemoveMode.Dispose);
			if (_subPanel != null)
				_subPanel.Dispose();
			switch (state)
			{
				case State.Threshold:
					var thresholdSubPanel = new ContestThresholdSubPanel(_sceneBuilder, _contentManager);
					thresholdSubPanel.ThresholdPassed += OnThresholdPassed;
					_subPanel = thresholdSubPanel;
					break;

				case State.Running:
					_subPanel = new ContestRunningSubPanel(_contentManager, _itemsPlace.Model.Size);
					break;

				case State.Login:
					_subPanel = new ContestLoginSubPanel(_sceneBuilder, _contentManager, EventHandler);
					break;
			}

			// The options button is shown for Threshold and Running and left untouched for Loading
			// and Login.
			switch (state)
			{
				case State.Loading:
				case State.Login:
					break;

				default:
					_moreButton.IsTouchable = _moreButton.Visible = true;
					break;
			}

			_itemsPlace.AddChild(_subPanel.SceneObject);
			_currentState = state;
		}

		private void OnThresholdPassed()
		{
			_soundManager.PlaySound(THRESHOLD_PASSED_SOUND, false);
			// The new running sub-panel is fed the last stored ContestInfo straight away, so it
			// does not wait for the next server update.
			SwitchToState(State.Running);
			UpdateState(_contestInfo);
		}

		/// <summary>
		/// Returns the first pooled divider with no parent, or builds a new one from the template
		/// resource and adds it to the pool.
		/// </summary>
		private SceneObject CreateDelimiter()
		{
			for (int i = 0; i < _delimitersPool.Count; i++)
			{
				var o = _delimitersPool[i];
				if (o.Parent == null) return o;
			}
			var delimiter = _sceneBuilder.BuildSceneObject<SceneObject>(_delimiterResource, _sceneResource);
			_delimitersPool.Add(delimiter);
			return delimiter;
		}

		private TextSceneObject CreateDigit()
		{
			for (int i = 0; i < _digitsPool.Count; i++)
			{
				var o = _digitsPool[i];
				if (o.Parent == null) return o;
			}
			var digit = _sceneBuilder.BuildSceneObject<TextSceneObject>(_digitResource, _sceneResource);
			digit.TextLineRenderer.Clip = false;
			_digitsPool.Add(digit);
			return digit;
		}

		/// <summary>
		/// Prefixes the shortened jackpot with "$" and lays it out as glyphs.
		/// </summary>
		private void SetPrizePool(double jackpot)
		{
			SetPrizePool("$" + jackpot.ToShortenedString(3, 1, "F1"));
		}

		/// <summary>
		/// Lays the text out as a divider, then each character followed by another divider, so
		/// "$12" uses 3 glyphs and 4 dividers. Each glyph is left-aligned at the running x and
		/// sized to its measured text width.
		/// </summary>
		public void SetPrizePool(string pool)
		{
			_prizePool.RemoveAllChildren(ComponentRemoveMode.None);

			int width = 0;

			var del = CreateDelimiter();
			del.Model.Position = new Vector2D(0, del.Model.Position.Y);
			width += del.Model.Size.Width;
			_prizePool.AddChild(del);

			for (int i = 0; i < pool.Length; i++)
			{
				char ch = pool[i];

				var sc = CreateDigit();
				sc.Text = ch.ToString(CultureInfo.InvariantCulture);
				sc.Model.Origin = new Vector2D(0, sc.Model.Origin.Y);
				// Initialize must run before TextSize is read so the width reflects the new
				// character.
				sc.Initialize();
				var size = sc.TextLineRenderer.TextSize;
				int charWidth = size.Width;

				sc.Model.Position = new Vector2D(width, sc.Model.Position.Y);
				sc.Model.Size = new Size(charWidth, sc.Model.Size.Height);
				width += charWidth;

				_prizePool.AddChild(sc);

				del = CreateDelimiter();
				del.Model.Position = new Vector2D(width, del.Model.Position.Y);
				width += del.Model.Size.Width;
				_prizePool.AddChild(del);
			}

			var parent = _prizePool.SceneParent;

			// Shrinks only horizontally, to between half and full size, then centres the result.
			// With a parent width of 200, content 250 gives scale 0.8 at x 0, while content 100
			// stays at scale 1 at x 50. Content 500 clamps to 0.5, giving a width of 250 at x −25,
			// so it overflows both sides.
			float scale = MathHelper.Clamp((float) parent.Model.Size.Width / width, 0.5f, 1f);
			int width1 = (int) (width*scale);

			_prizePool.Model.Scale = new Vector2D(scale, 1f);
			_prizePool.Model.Position = new Vector2D((parent.Model.Size.Width - width1) / 2, 0);
		}

		private bool IsMoreOpened
		{
			get { return _panels.Parent != null; }
		}

		/// <summary>
		/// Besides attaching or detaching the overlay, it collapses any expanded list, resets the
		/// options button state and marks every rank entry as closed.
		/// </summary>
		private void ToggleMore()
		{
			if (IsMoreOpened)
				_sceneObject.RemoveChild(_panels, ComponentRemoveMode.None);
			else
				_sceneObject.AddChild(_panels);

			ToggleSubPanelState(SubPanelState.None);

			foreach (var contestRankItemData in _contestInfo.Rank)
			{
				contestRankItemData.SetOpened(false);
			}
		}

		private void HistoryOnClicked()
		{
			ToggleSubPanelState(SubPanelState.History);
		}

		private void RunningOnClicked()
		{
			ToggleSubPanelState(SubPanelState.Running);
		}

		private void Top3OnClicked()
		{
			ToggleSubPanelState(SubPanelState.Top3);
		}

		private void PrizesOnClicked()
		{
			ToggleSubPanelState(SubPanelState.Prizes);
		}

		/// <summary>
		/// Selecting the expanded list again collapses it by recursing with None, after which the
		/// outer call repeats the info-text and button steps for None. The button ends up
		/// OpenedLong only while the overlay is attached and a list is expanded.
		/// </summary>
		private void ToggleSubPanelState(SubPanelState subPanelState)
		{
			if (_currentSubPanelState != subPanelState)
			{
				_panels.PostStateMachineEvent(subPanelState);
				_currentSubPanelState = subPanelState;
			}
			else if (subPanelState != SubPanelState.None)
				ToggleSubPanelState(SubPanelState.None);

			if (_currentSubPanelState != SubPanelState.None)
				OnShow(_currentSubPanelState);
			else
				ShowInfo();

			if (IsMoreOpened)
				_moreButton.PostStateMachineEvent(_currentSubPanelState != SubPanelState.None
					? MoreButtonState.OpenedLong
					: MoreButtonState.Opened);
			else
				_moreButton.PostStateMachineEvent(MoreButtonState.Closed);
		}

		private void InitPrizes()
		{
			_prizesBinding = new ContestPrizesBinding(_contentManager);
			var prizesPlace = _sceneObject.FindById<SceneObject>("AllPrizesItemPlace");
			_prizesList = UIUtils.CreateList(_prizesBinding,
				new Size(prizesPlace.Model.Size.Width, prizesPlace.Model.Size.Height));
			_prizesList.DrawOrder = Int32.MaxValue;
			prizesPlace.AddChild(_prizesList);
		}

		/// <summary>
		/// The temporary top-3 item is created only to read its draw order for the list and is
		/// disposed by the using block. This method also looks up the online-players text that
		/// UpdateModels fills.
		/// </summary>
		private void InitTop3()
		{
			using (var item = new ContestTop3Item(_contentManager))
			{
				item.Initialize();
				_top3Binding = new ContestTop3Binding(_contentManager);
				var top3Place = _sceneObject.FindById<SceneObject>("Top3ItemPlace");
				_top3List = UIUtils.CreateList(_top3Binding,
					new Size(top3Place.Model.Size.Width, top3Place.Model.Size.Height));
				_top3List.DrawOrder = item.SceneObject.DrawOrder;
				top3Place.AddChild(_top3List);
				_onlineText = _sceneObject.FindById<TextSceneObject>("PlayersOnlineText");
			}
		}

		private void InitRunning()
		{
			_runningBinding = new ContestRunningBinding(_contentManager);
			var runningPlace = _sceneObject.FindById<SceneObject>("ExpandRunningItemPlace");
			_running = UIUtils.CreateList(_runningBinding,
				new Size(runningPlace.Model.Size.Width, runningPlace.Model.Size.Height));
			_running.DrawOrder = Int32.MaxValue;
			runningPlace.AddChild(_running);
		}

		private void InitHistory()
		{
			_historyBinding = new ContestHistoryBinding(_contentManager);
			var historyPlace = _sceneObject.FindById<SceneObject>("WinHistoryItemPlace");
			_history = UIUtils.CreateList(_historyBinding,
				new Size(historyPlace.Model.Size.Width, historyPlace.Model.Size.Height));
			historyPlace.AddChild(_history);
		}

		/// <summary>
		/// Builds the chosen list on first use, then fills it from the current contest info.
		/// </summary>
		private void OnShow(SubPanelState currentSubPanelState)
		{
			switch (currentSubPanelState)
			{
				case SubPanelState.Prizes:
					if (_prizesList == null) InitPrizes();
					break;

				case SubPanelState.Top3:
					if (_top3List == null) InitTop3();
					break;

				case SubPanelState.Running:
					if (_running == null) InitRunning();
					break;

				case SubPanelState.History:
					if (_history == null) InitHistory();
					break;
			}
			UpdateModels(_contestInfo);
		}

		/// <summary>
		/// Fills only the currently expanded list. Each branch clears the info text, or shows a
		/// message when there is nothing to list.
		/// </summary>
		private async void UpdateModels(ContestInfo info)
		{
			if (_currentSubPanelState != SubPanelState.None)
			{
				switch (_currentSubPanelState)
				{
					case SubPanelState.Prizes:
						if (_prizesList != null)
						{
							var prizesDistribution = info.Dto.prizesDistribution;
							var model1 = new SimpleListModel<double>(prizesDistribution);
							_prizesList.DataModel = model1;
							ShowInfo();
						}
						break;

					case SubPanelState.Top3:
						if (_top3List != null)
						{
							var model = new SimpleListModel<ContestTop3ItemData>(info.Top3);
							_top3List.DataModel = model;
							_onlineText.Text =
								string.Format("{0} players online", info.Dto.clientContestInfoDto.passedEligibilityThreshold.ToCommaSeparatedString());
							ShowInfo();
						}
						break;

					case SubPanelState.Running:
						if (_running != null)
						{
							var source = info.Running;
							var model = new SimpleListModel<ContestRunningItemData>(source);
							_running.DataModel = model;

							if (source.Count == 0)
								ShowInfo("YOU ARE CURRENTLY", "ONLY PLAYING THIS CONTEST");
							else
								ShowInfo();
						}
						break;

					case SubPanelState.History:
						if (_history != null)
						{
							try
							{
								// The placeholder message is written before the history is awaited
								// and cleared only if entries arrive; an exception from the await
								// is ignored and leaves the message in place.
								ShowInfo("KEEP PLAYING", "AND COME BACK HERE", "TO SEE ALL YOUR WINS");

								var items = await info.History;
								var source = items;
								var model = new SimpleListModel<ContestWinningHistoryItemData>(source);
								_history.DataModel = model;

								if (source.Count > 0)
									ShowInfo();
							}
							catch (Exception)
							{
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Seeds the countdown, duration, prize pool and player count from the contest list entry.
		/// This is the only place _duration is set, and the progress ratio in Update(GameTime)
		/// depends on it.
		/// </summary>
		public override void Init(ContestUserListDto dto)
		{
			_ttf = dto.contestListEntity.ttf;
			_duration = dto.contestListEntity.duration;
			SetPrizePool(dto.contestListEntity.jackpot);
			if (_playersCount != null)
				_playersCount.Text = dto.contestListEntity.passedEligibilityThreshold.ToString(CultureInfo.InvariantCulture);
		}

		private void Init(ContestInfo dto)
		{
			bool login = false;

			// Login is required only in standalone mode, when the feature is off, settings are
			// missing, the contest is not available there, or this client type is not listed.
			login = dto.StandAlone && (
							!_featuresChecker.IsEnabled(FeatureType.SaContests) ||
							ContestsSettings == null ||
							!ContestsSettings.availableInSa ||
							ContestsSettings.availableClientTypes == null ||
							!ContestsSettings.availableClientTypes.Contains((int)_deviceInfo.StandaloneClientType)
					);

			if (login)
			{
				SwitchToState(State.Login);
			}
			else
			{
				// Missing user info counts as score 0; with eligibilityTh 100, a score of 40 picks
				// Threshold and a score of 100 picks Running.
				double userScore = dto.Dto.userInfoDto != null ? dto.Dto.userInfoDto.value : 0;

				SwitchToState(userScore < dto.Dto.clientContestInfoDto.eligibilityTh ? State.Threshold : State.Running);
			}

			_subPanel.Init(dto);
		}

		private void UpdateState(ContestInfo dto)
		{
			_subPanel.Update(dto);
		}

		public override void Update(ContestInfo dto)
		{
			// Stored for later use by ToggleMore, OnShow and OnThresholdPassed.
			_contestInfo = dto;
			SetPrizePool(dto.Dto.clientContestInfoDto.jackpot);
			if (_playersCount != null)
				_playersCount.Text = dto.Dto.clientContestInfoDto.passedEligibilityThreshold.ToCommaSeparatedString();

			if (_currentState == State.Loading)
			{
				_ttf = dto.Dto.clientContestInfoDto.ttf;
				Init(dto);
			}
			else
			{
				// Taking the minimum means a server value can only shorten the local countdown:
				// with 5000 ms left locally and 7000 reported, 5000 is kept.
				_ttf = Math.Min(_ttf, dto.Dto.clientContestInfoDto.ttf);
			}

			UpdateState(dto);
			UpdateModels(dto);
		}

		public override void Update(GameTime time)
		{
			_ttf -= time.ElapsedTime.TotalMilliseconds;
			// Whole seconds remaining, floored at 0. Once it reaches 0 it stops changing, so
			// nothing is redrawn after the end.
			long v = _ttf > 0 ? (long)(_ttf * 0.001) : 0;
			if (_lastTtf != v)
			{
				_time.Text = _ttf.ToTimeString();
				_lastTtf = v;
				// Elapsed fraction of the contest; with _duration 60000 and _ttf 15000 this gives
				// 0.75.
				double v0 = 1.0 - _ttf / _duration;
				_progress.Update(v0);
			}
		}

		public override void Close()
		{
			base.Close();

			if (IsMoreOpened)
				ToggleMore();
		}

		/// <summary>
		/// The first back press collapses an expanded list, the next one closes the overlay, and
		/// only after that is back passed on to the base class.
		/// </summary>
		public override bool HandleBack()
		{
			if (IsMoreOpened)
			{
				if (_currentSubPanelState != SubPanelState.None)
				{
					ToggleSubPanelState(SubPanelState.None);
					return true;
				}

				ToggleMore();
				return true;
			}

			return base.HandleBack();
		}

		/// <summary>
		/// Fills InfoText0, InfoText1 and so on until a name is not found, blanking any slot beyond
		/// the given lines. With no arguments every info text is cleared.
		/// </summary>
		private void ShowInfo(params string[] lines)
		{
			for (int i = 0; _panels.BFSearch<TextSceneObject>("InfoText" + i) is TextSceneObject; i++)
			{
				var txt = _panels.BFSearch<TextSceneObject>("InfoText" + i);
				txt.Text = i < lines.Length ? lines[i] : string.Empty;
			}
		}
	}
}
