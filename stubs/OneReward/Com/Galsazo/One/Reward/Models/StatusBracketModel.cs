// Stand-in for the One Reward loyalty SDK, which this build cannot have: one of its data models.
using System;
using Android.Runtime;

namespace Com.Galsazo.One.Reward.Models
{
    [Register("com/galsazo/one/reward/models/StatusBracketModel", DoNotGenerateAcw = true)]
    public class StatusBracketModel : Java.Lang.Object
    {
        protected StatusBracketModel(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
