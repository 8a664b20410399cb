using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Colour adjustments that nest down the tree: hue angles and brightness add up, contrast and
    /// saturation multiply. ApplyParams hands the world values to an effect that takes them.
    /// </summary>
    public class ImageAdjustModel : IEffectModel
    {
        float hue;
        float brightness;
        float contrast = 1f;
        float saturation = 1f;

        public bool Dirty = true;

        public float Hue
        {
            get { return hue; }
            set { hue = value; Dirty = true; }
        }

        public float Brightness
        {
            get { return brightness; }
            set { brightness = value; Dirty = true; }
        }

        public float Contrast
        {
            get { return contrast; }
            set { contrast = value; Dirty = true; }
        }

        public float Saturation
        {
            get { return saturation; }
            set { saturation = value; Dirty = true; }
        }

        public float WorldHue { get; private set; }

        public float WorldBrightness { get; private set; }

        public float WorldContrast { get; private set; }

        public float WorldSaturation { get; private set; }

        /// <summary>Null for no parent.</summary>
        public void CalculateWorldParams(ImageAdjustModel parent)
        {
            WorldHue = parent == null ? hue : parent.WorldHue + hue;
            WorldBrightness = parent == null ? brightness : parent.WorldBrightness + brightness;
            WorldContrast = parent == null ? contrast : parent.WorldContrast * contrast;
            WorldSaturation = parent == null ? saturation : parent.WorldSaturation * saturation;
        }

        public void ApplyParams(Effect effect)
        {
            var h = effect as IHue;
            if (h != null)
                h.HueAngle = WorldHue;
            var b = effect as IBrightness;
            if (b != null)
                b.BrightnessFactor = WorldBrightness;
            var c = effect as IContrast;
            if (c != null)
                c.ContrastScale = WorldContrast;
            var s = effect as ISaturation;
            if (s != null)
                s.SaturationScale = WorldSaturation;
        }
    }
}
