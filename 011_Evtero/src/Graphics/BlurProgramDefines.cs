/*
 * Blur shader flags, with one bit for each radius from 1 to 7, plus replace and premultiplied
 * alpha.
 */
using System;

namespace Evtero.Graphics
{
	[Flags]
	public enum BlurProgramDefines
	{
		Radius1 = 1 << 0,
		Radius2 = 1 << 1,
		Radius3 = 1 << 2,
		Radius4 = 1 << 3,
		Radius5 = 1 << 4,
		Radius6 = 1 << 5,
		Radius7 = 1 << 6,
		Replace = 1 << 7,
		PremultAlpha = 1 << 8,
	}
}
