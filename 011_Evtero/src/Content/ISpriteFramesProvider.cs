/*
 * Supplies sprite frames together with the name of their texture.
 */
using Evtero.Graphics;


namespace Evtero.Content
{
    public interface ISpriteFramesProvider
    {
		string TextureName { get; }
		SpriteFrame[] GetSpriteFrames();
    }
}
