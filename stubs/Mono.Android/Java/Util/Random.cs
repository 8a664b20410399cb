// Stand-in for the Android host (Mono.Android): java.util.Random.
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Random", DoNotGenerateAcw = true)]
    public class Random : Java.Lang.Object
    {
        readonly System.Random random = new System.Random();

        /// <summary>Any int, negative ones included.</summary>
        public int NextInt()
        {
            var bytes = new byte[4];
            random.NextBytes(bytes);
            return System.BitConverter.ToInt32(bytes, 0);
        }
    }
}
