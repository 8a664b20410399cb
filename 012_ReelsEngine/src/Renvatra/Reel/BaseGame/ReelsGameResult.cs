/*
 * Plain fields for a game id and its bonus flags and number.
 */
namespace Renvatra.Reel.BaseGame
{
    public class ReelsGameResult
    {        
        public int GameId;

        public bool HasBonus;
        public bool RestoreBonus;
        public int BonusNumber;
    }
}
