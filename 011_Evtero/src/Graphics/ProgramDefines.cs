/*
 * Shader feature flags, one bit each from 0 to 22 in a 64-bit value, combined with OR into
 * ProgramDescription.Defines; for example, Coloring, Texturing and Mask give 1 + 2 + 262144 =
 * 262147.
 */
using System;


namespace Evtero.Graphics
{
	[Flags]
	public enum ProgramDefines : ulong
	{
		None = 0,
		Coloring = 1L << 0,
		Texturing = 1L << 1,
		AlphaTexture = 1L << 2,
		PremultAlpha = 1L << 3,
		
		Texturing2 = 1L << 4,
		Texturing3 = 1L << 5,
		Texturing4 = 1L << 6,
		
		ColorModulate = 1L << 7,
		ColorAdd = 1L << 8,
        Color1Modulate = 1L << 9,
        Color1Add = 1L << 10,
        Color2Modulate = 1L << 11,
        Color2Add = 1L << 12,
        Color3Modulate = 1L << 13,
        Color3Add = 1L << 14,
        ColorBlend = 1L << 15,
		ColorReplace = 1L << 16,
        
        ColorAdjust = 1L << 17,
		
		Mask = 1L << 18,
		MaskInvert = 1L << 19,
		
		YuvTexturing = 1L << 20,
		YuvAlpha = 1L << 21,
		
		ColorOffset = 1L << 22
	}
}
