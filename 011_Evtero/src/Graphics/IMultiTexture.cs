/*
 * Adds second, third and fourth texture slots, each paired with its own combine function.
 */
namespace Evtero.Graphics
{
	public interface IMultiTexture
	{	
		TextureFunction SecondTextureFunction { get; set; }
		TextureFunction ThirdTextureFunction { get; set; }
		TextureFunction FourthTextureFunction { get; set; }
		
		Texture2D SecondTexture { get; set; }
		Texture2D ThirdTexture { get; set; }
		Texture2D FourthTexture { get; set; }
	}
}
