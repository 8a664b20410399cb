/*
 * Blur settings: radius and its multiplier, pass direction, texture combine function and color.
 */
namespace Evtero.Graphics
{
    public interface IBlur
    {
        float RadiusMultiplier { get; set; }
        int Radius { get; set; }
        BlurMode Mode { get; set; }
        TextureFunction Function { get; set; }
        Color Color { get; set; }
    }
}
