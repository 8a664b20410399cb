// Stand-in for the One Reward loyalty SDK, which this build cannot have: one of its data models.
using System;
using Android.Runtime;

namespace Com.Galsazo.One.Reward.Models
{
    [Register("com/galsazo/one/reward/models/PricePointModel", DoNotGenerateAcw = true)]
    public class PricePointModel : Java.Lang.Object
    {
        protected PricePointModel(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
