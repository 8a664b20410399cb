using System;
using BrivaRix.Common.Screens.Contests.Data;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// One look of the contest panel beside a machine (coming, running, ended, login...), which
    /// tells the panel's handler what the player chose.
    /// </summary>
    public abstract class ContestPanelState : IDisposable
    {
        protected readonly SoundManager _soundManager = Static.SoundManager;

        protected ContestPanelState(IContestPanelEventHandler eventHandler)
        {
            EventHandler = eventHandler;
        }

        protected IContestPanelEventHandler EventHandler { get; private set; }

        /// <summary>
        /// The contests settings, null until the server has sent them.
        /// </summary>
        protected ContestsSettingsResponse ContestsSettings { get; private set; }

        public abstract SceneObject SceneObject { get; }

        public virtual void SetSettings(ContestsSettingsResponse contestsSettings)
        {
            ContestsSettings = contestsSettings;
        }

        /// <summary>
        /// A contest started, from the contests list.
        /// </summary>
        public virtual void Init(ContestUserListDto dto)
        {
        }

        /// <summary>
        /// The contest's standings came from the server.
        /// </summary>
        public virtual void Update(ContestInfo info)
        {
        }

        public virtual void Update(GameTime time)
        {
        }

        /// <summary>
        /// The player spun: anything the panel opened closes.
        /// </summary>
        public virtual void Close()
        {
        }

        /// <summary>
        /// True when the panel used the back press.
        /// </summary>
        public virtual bool HandleBack()
        {
            return false;
        }

        public virtual void Dispose()
        {
        }
    }
}
