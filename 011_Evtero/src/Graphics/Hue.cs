using System;

namespace Evtero.Graphics
{
	/// <summary>
	/// Flash's hue rotation, in Flash's color space.
	/// </summary>
	public static class Hue
	{
		// Flash's luminance weights.
		private const float LumR = 0.213f;
		private const float LumG = 0.715f;
		private const float LumB = 0.072f;

		/// <summary>
		/// Fills matrix (9 floats, column by column as GL takes a mat3) with the saturation
		/// change followed by the hue rotation: hue in degrees, saturation 1 for none and 0 for
		/// gray. The result times a color gives the new color.
		/// </summary>
		public static void CreateHueTransformFlashColorSpace(float[] matrix, float hue, float saturation)
		{
			float angle = hue * (float)Math.PI / 180f;
			float cos = (float)Math.Cos(angle);
			float sin = (float)Math.Sin(angle);

			// Rows of the hue rotation, as Flash's ColorMatrix writes it.
			float h00 = LumR + cos * (1 - LumR) + sin * -LumR;
			float h01 = LumG + cos * -LumG + sin * -LumG;
			float h02 = LumB + cos * -LumB + sin * (1 - LumB);
			float h10 = LumR + cos * -LumR + sin * 0.143f;
			float h11 = LumG + cos * (1 - LumG) + sin * 0.140f;
			float h12 = LumB + cos * -LumB + sin * -0.283f;
			float h20 = LumR + cos * -LumR + sin * -(1 - LumR);
			float h21 = LumG + cos * -LumG + sin * LumG;
			float h22 = LumB + cos * (1 - LumB) + sin * LumB;

			// Saturation: s of the color plus (1 - s) of its luminance in every channel.
			float inv = 1 - saturation;
			float sr = inv * LumR, sg = inv * LumG, sb = inv * LumB;
			float s00 = sr + saturation, s01 = sg, s02 = sb;
			float s10 = sr, s11 = sg + saturation, s12 = sb;
			float s20 = sr, s21 = sg, s22 = sb + saturation;

			// hue * saturation, stored column-major.
			matrix[0] = h00 * s00 + h01 * s10 + h02 * s20;
			matrix[1] = h10 * s00 + h11 * s10 + h12 * s20;
			matrix[2] = h20 * s00 + h21 * s10 + h22 * s20;
			matrix[3] = h00 * s01 + h01 * s11 + h02 * s21;
			matrix[4] = h10 * s01 + h11 * s11 + h12 * s21;
			matrix[5] = h20 * s01 + h21 * s11 + h22 * s21;
			matrix[6] = h00 * s02 + h01 * s12 + h02 * s22;
			matrix[7] = h10 * s02 + h11 * s12 + h12 * s22;
			matrix[8] = h20 * s02 + h21 * s12 + h22 * s22;
		}
	}
}
