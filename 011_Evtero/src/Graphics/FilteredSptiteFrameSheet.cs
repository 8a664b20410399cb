/*
 * Pairs a bitmap image with the sprite frames that belong to it.
 */
namespace Evtero.Graphics
{
    public struct FilteredSptiteFrameSheet
    {
		public BitmapImage Image;
		public SpriteFrame[] Frames;
    }
}
