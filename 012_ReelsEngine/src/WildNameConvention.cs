/*
 * Builds the state and icon names used by the wild activator. For example, GetStartStateName(2)
 * gives "wild2" and GetIconName(3) gives "icon_3". The stop state is "default".
 */
using Evtero;

namespace ReelsEngine {
    public class WildNameConvention : IReelAnimationNameConvention {
        public FastString GetIconName(int iconIndex) {
            return FastString.Make("icon_" + iconIndex);
        }
        
        public FastString GetStartStateName(int animationNum) {
            return FastString.Make(string.Format("wild{0}", animationNum));
        }
        
        public FastString GetStopStateName() {
            return FastString.Make("default");
        }
    }
}
