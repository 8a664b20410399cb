using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Plugin;
using Plugin.Common;
using Plugin.Common.Minigame;
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Screens.Plugin
{
    /// <summary>
    /// A game a stage hosts on its screen (a slot or a bonus game): created, loaded off the game
    /// thread, then started; it reports coins and experience and asks to be closed.
    /// </summary>
    public interface IPlugin
    {
        event EventHandler<CloseRequestEventArgs> CloseRequest;

        event EventHandler<CountChangedEventArgs> PointsChanged;

        event EventHandler<CountChangedEventArgs> ExperienceChanged;

        event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged;

        int SubGameId { get; }

        /// <summary>
        /// The plugin's scene; there once Load has run.
        /// </summary>
        SceneObject Scene { get; }

        SceneObject LoadingScene { get; }

        /// <summary>
        /// Where the player shares what the game won.
        /// </summary>
        ISocialService SocialService { get; set; }

        Task CreateAsync(Game game, IContentManager commonContentManager, SceneObject contestPanel, PluginFeatures features,
            CancellationToken cancellationToken, IRequestFacade requestFacade);

        void CreateLoadingScreen(Game game, IContentManager commonContentManager);

        void DestroyLoadingScreen();

        void Load(CancellationToken cancellationToken);

        void Start();

        void Pause(bool pause);

        void Stop();

        void Unload();

        void Destroy();

        bool OnNavigateBack();

        void ActivateCheat();
    }
}
