/*
 * Builds icon asset names by appending the icon index to a static or animated prefix, and builds
 * sound names from the static prefix.
 */
using System;

namespace ReelsEngine
{
	public class DefaultIconNameConvention : IIconNameConvention
	{
		public DefaultIconNameConvention(string staticPattern, string animatedPattern)
		{
			this.staticPattern = staticPattern;
			this.animatedPattern = animatedPattern;
		}

		string staticPattern, animatedPattern;

		#region IIconNameConvention Members

		public string GetName(int iconIndex, bool isAnimated)
		{
            // Example: static pattern icon_ with index 3 gives icon_3. When isAnimated is true,
            // the animated pattern is used instead.
            if (isAnimated)
                return animatedPattern + iconIndex;

            return staticPattern + iconIndex;
		}

	    public string GetSoundName(int iconIndex)
	    {
	        // Sound names always use the static pattern, so icon_ with index 3 gives icon_3_sound.
	        // Because the pattern becomes part of the format string, any braces in it would be
	        // read as format items.
	        return String.Format(staticPattern + "{0}_sound", iconIndex);
	    }

		#endregion
	}
}
