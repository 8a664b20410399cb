// Stand-in for the Android host (Mono.Android): android.content.res.Resources, here only the screen they describe: a landscape 1024x768 display (the size the game's scenes are laid out for) unless the host sets another.
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        /// <summary>The resources of this process; the host may change its screen.</summary>
        public static readonly Resources System = new Resources();

        Resources()
        {
            Configuration = new Configuration { Orientation = Orientation.Landscape };
            DisplayMetrics = new DisplayMetrics { WidthPixels = 1024, HeightPixels = 768 };
        }

        public Configuration Configuration { get; }

        public DisplayMetrics DisplayMetrics { get; }

        /// <summary>The art does not ship: a drawable resource is blank.</summary>
        public Drawable GetDrawable(int id)
        {
            return new Drawable();
        }

        /// <summary>No resources ship: no name has an id (0).</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return 0;
        }

        /// <summary>No string resources ship: a string resource is empty.</summary>
        public string GetString(int id)
        {
            return "";
        }
    }
}
