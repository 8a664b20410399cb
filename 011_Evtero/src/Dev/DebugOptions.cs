namespace Evtero.Dev
{
    /// <summary>
    /// Options used for turn on / off debug features, like diplaying touch area and size
    /// or dynamicaly change game scene referring looking on xml given on scene loading
    /// </summary>
    public static class DebugOptions
    {
        /// <summary>
        /// Draws bounding box for the all <see cref="Node"/>s with it's size
        /// </summary>
        public static bool DrawSize = false;
        
        /// <summary>
        /// Draws bounding box for the all <see cref="Node"/>s as <see cref="Canvas"/> around
        /// </summary>
        public static bool DrawBounds = false;
        
        /// <summary>
        /// Draws TouchArea for the all <see cref="TouchHanlder"/>s
        /// </summary>
        public static bool DrawTouchArea = false;
        
        /// <summary>
        /// Use this field to mark a <seealso cref="Node"/> which you want to see in the new scene format (non cs implemented scenes)
        /// </summary>                
        public static object TargetObject = null;
        
        /// <summary>
        /// Draw an elipse around sprites that have changed transformation matrix. 
        /// </summary>
        public static bool MarkTransformedSprites = false;
        
        /// <summary>
        /// Marks text whose transformation matrix has changed, as MarkTransformedSprites does for
        /// sprites.
        /// </summary>
        public static bool MarkTransformedText = false;                
    }
}
