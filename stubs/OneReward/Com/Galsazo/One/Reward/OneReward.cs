// Stand-in for the One Reward loyalty SDK, which this build cannot have: its entry point. No reward server is reachable, so Init and RetrieveOneRewardData report an error event and no data is ever received.
using Android.App;
using Android.Runtime;
using Com.Galsazo.Events;
using Com.Galsazo.One.Reward.Models;

namespace Com.Galsazo.One.Reward
{
    [Register("com/galsazo/one/reward/OneReward", DoNotGenerateAcw = true)]
    public class OneReward : Java.Lang.Object
    {
        public OneReward()
        {
            ExchangeRate = new ExchangeRate(this);
        }

        public ExchangeRate ExchangeRate { get; private set; }

        public OneRewardResponseModel OneRewardResponseData { get; private set; }

        public virtual void DispatchEvent(Event e)
        {
        }

        public void Init(string trUrl, string appKey, string userId, string sessionId, string currency, string store)
        {
            RetrieveOneRewardData();
        }

        public void RetrieveOneRewardData()
        {
            DispatchEvent(new Event("OneRewardEvent.error"));
        }

        public void OpenPopup(Activity activity, string page)
        {
        }
    }
}
