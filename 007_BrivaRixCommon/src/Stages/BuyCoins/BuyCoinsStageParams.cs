/*
 * Holds the user info given to a coin-purchase stage; it is set once in the constructor and
 * read-only afterwards.
 */
using Slots.Common.Lobby.Model.UserInfo;


namespace BrivaRix.Common.Stages.BuyCoins
{
    public class BuyCoinsStageParams : StageParamsBase
    {
        public UserInfo UserInfo { get; private set; }


        public BuyCoinsStageParams(UserInfo userInfo)
        {
            UserInfo = userInfo;
        }
    }
}
