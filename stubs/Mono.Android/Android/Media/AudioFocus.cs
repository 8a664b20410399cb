// Stand-in for the Android host (Mono.Android): audio focus states.
namespace Android.Media
{
    public enum AudioFocus
    {
        LossTransientCanDuck = -3,
        LossTransient = -2,
        Loss = -1,
        None = 0,
        Gain = 1,
        GainTransient = 2,
        GainTransientMayDuck = 3,
    }
}
