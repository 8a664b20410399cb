using System.Collections.Generic;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Lobby
{
    /// <summary>
    /// A contest's tile in the lobby: its prize pool, its players, the time left and the icons of
    /// its machines, which play the contest when touched. A tile the contests list no longer
    /// names, or whose time has run out, is finished.
    /// </summary>
    public class ContestItem
    {
        private readonly LobbyScreen _lobby;
        private readonly bool _disabled;
        private readonly TextSceneObject _prize;
        private readonly TextSceneObject _players;
        private readonly TextSceneObject _time;
        private readonly SceneObject _icons;
        private readonly List<Button> _iconButtons = new List<Button>();
        private double _timeLeft;
        private long _shownSeconds = -1;
        private bool _listed;

        public ContestItem(SceneObject sceneObject, SoundManager soundManager, LobbyScreen lobby, bool disabled)
        {
            SceneObject = sceneObject;
            _lobby = lobby;
            _disabled = disabled;
            _prize = sceneObject.FindById<TextSceneObject>("PrizeText");
            _players = sceneObject.FindById<TextSceneObject>("PlayersText");
            _time = sceneObject.FindById<TextSceneObject>("TimeText");
            _icons = sceneObject.FindById<SceneObject>("Icons");
        }

        public SceneObject SceneObject { get; private set; }

        /// <summary>
        /// The contest's sub contest id.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Takes the contest: its id and the icons of its machines, laid out in a row that fits the tile.
        /// </summary>
        public void Init(ContestUserListDto contest)
        {
            Free();
            Id = contest.contestListEntity.subContestId;
            var ids = contest.contestListEntity.gameSubtypeId ?? new List<int>();
            float x = 0;
            foreach (var gameSubTypeId in ids)
            {
                var icon = _lobby.CreateIcon(gameSubTypeId, GameIconLocation.Contest, _disabled);
                if (icon == null)
                {
                    continue;
                }
                icon.Model.Position = new Vector2D(x, 0);
                x += icon.Model.Size.Width;
                _icons.AddChild(icon);
                _iconButtons.Add(icon);
            }
            // A row longer than the tile's icons area is made smaller to fit it, so no icon lies
            // over the games beside the tile.
            var scale = x > _icons.Model.Size.Width ? _icons.Model.Size.Width / x : 1f;
            _icons.Model.Scale = new Vector2D(scale, scale);
        }

        /// <summary>
        /// The contests list still names the contest, with these standings.
        /// </summary>
        public void Update(ContestUserListDto contest)
        {
            _listed = true;
            _timeLeft = contest.contestListEntity.ttf;
            _prize.Text = "$" + contest.contestListEntity.jackpot.ToShortenedString();
            _players.Text = string.Format("{0} PLAYERS", contest.contestListEntity.passedEligibilityThreshold.ToCommaSeparatedString());
            ShowTime();
        }

        /// <summary>
        /// The next contests list decides whether the tile stays.
        /// </summary>
        public void Invalidate()
        {
            _listed = false;
        }

        /// <summary>
        /// Counts the time down; true when the tile has just finished.
        /// </summary>
        public bool Update(GameTime time)
        {
            var wasFinished = IsFinished();
            _timeLeft -= time.ElapsedTime.TotalMilliseconds;
            ShowTime();
            return !wasFinished && IsFinished();
        }

        public bool IsFinished()
        {
            return !_listed || _timeLeft <= 0;
        }

        /// <summary>
        /// Gives the machine icons back, ready for another contest.
        /// </summary>
        public void Free()
        {
            foreach (var icon in _iconButtons)
            {
                _lobby.DestroyIcon(icon);
            }
            _iconButtons.Clear();
            _shownSeconds = -1;
        }

        private void ShowTime()
        {
            var seconds = (long)(_timeLeft * 0.001);
            if (seconds != _shownSeconds)
            {
                _shownSeconds = seconds;
                _time.Text = _timeLeft.ToTimeString();
            }
        }
    }
}
