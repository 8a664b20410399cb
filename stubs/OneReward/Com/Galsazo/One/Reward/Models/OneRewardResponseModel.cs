// Stand-in for the One Reward loyalty SDK, which this build cannot have: the reward data its server answers with.
using Org.Json;

namespace Com.Galsazo.One.Reward.Models
{
    public class OneRewardResponseModel : Java.Lang.Object
    {
        public StatusModel Status { get; set; }

        public JSONObject Obj { get; set; }
    }
}
