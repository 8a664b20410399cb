/*
 * Placement helpers that center a round scene against a Game, adjust it to the slot coordinate
 * system, and report the footer draw order.
 */
using Evtero;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface ICommonService
    {
        void CenterSceneFullPosition(SceneObject roundScene, Game game);
        void CenterScene(SceneObject roundScene, Game game);
        void FixSlotCoordinateSystemPosition(SceneObject roundScene);

        int FooterDrawOrder { get; }


    }
}
