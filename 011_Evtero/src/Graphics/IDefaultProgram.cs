/*
 * Default shader inputs: color, four color adjustments set in one call, mask parameters and a
 * texture fix vector.
 */
namespace Evtero.Graphics
{
	public interface IDefaultProgram : IProgram
	{
		ColorF Color { set; }
		void SetParams(float brightness, 
            float contrast, float saturation, float hue);
		MaskParameters MaskParameters { set; }
		Vector2D TexFixVector { set; }
	}
}
