using System;
using Evtero.Graphics;
using OpenTK.Graphics.ES20;

namespace Evtero.Internal.OpenGL
{
	/// <summary>
	/// Turns the engine's state enums into OpenGL ES 2.0 values.
	/// </summary>
	internal static class GLHelper20
	{
		/// <summary>
		/// -1 when the program has no active uniform of that name; GL ignores uniform calls on -1.
		/// </summary>
		public static int GetUniformLocation(int programId, string name)
		{
			return GL.GetUniformLocation(programId, name);
		}

		public static All StencilOperation2GL(StencilOperation operation)
		{
			switch (operation)
			{
				case StencilOperation.Keep: return All.Keep;
				case StencilOperation.Zero: return All.Zero;
				case StencilOperation.Replace: return All.Replace;
				case StencilOperation.Increment: return All.Incr;
				case StencilOperation.Decrement: return All.Decr;
				case StencilOperation.Invert: return All.Invert;
				default: throw new ArgumentOutOfRangeException("operation");
			}
		}

		public static All BlendFactor2GL(BlendFactor factor)
		{
			switch (factor)
			{
				case BlendFactor.Zero: return All.Zero;
				case BlendFactor.One: return All.One;
				case BlendFactor.SourceColor: return All.SrcColor;
				case BlendFactor.InverseSourceColor: return All.OneMinusSrcColor;
				case BlendFactor.SourceAlpha: return All.SrcAlpha;
				case BlendFactor.InverseSourceAlpha: return All.OneMinusSrcAlpha;
				case BlendFactor.DestinationColor: return All.DstColor;
				case BlendFactor.InverseDestinationColor: return All.OneMinusDstColor;
				case BlendFactor.DestinationAlpha: return All.DstAlpha;
				case BlendFactor.InverseDestinationAlpha: return All.OneMinusDstAlpha;
				default: throw new ArgumentOutOfRangeException("factor");
			}
		}

		public static All BlendFunction2GL(BlendFunction function)
		{
			switch (function)
			{
				case BlendFunction.Add: return All.FuncAdd;
				case BlendFunction.SubtractSrc: return All.FuncSubtract;
				default: throw new ArgumentOutOfRangeException("function");
			}
		}

		public static All CompareFunc2GL(CompareFunction function)
		{
			switch (function)
			{
				case CompareFunction.Never: return All.Never;
				case CompareFunction.Less: return All.Less;
				case CompareFunction.LessOrEqual: return All.Lequal;
				case CompareFunction.Greater: return All.Greater;
				case CompareFunction.GreaterOrEqual: return All.Gequal;
				case CompareFunction.Equal: return All.Equal;
				case CompareFunction.NotEqual: return All.Notequal;
				case CompareFunction.Always: return All.Always;
				default: throw new ArgumentOutOfRangeException("function");
			}
		}

		public static All Filter2GL(TextureFilter filter)
		{
			switch (filter)
			{
				case TextureFilter.Nearest: return All.Nearest;
				case TextureFilter.NearestMipMapLinear: return All.NearestMipmapLinear;
				case TextureFilter.Linear: return All.Linear;
				default: throw new ArgumentOutOfRangeException("filter");
			}
		}

		public static All AddressMode2GL(TextureAddressMode mode)
		{
			switch (mode)
			{
				case TextureAddressMode.Wrap: return All.Repeat;
				case TextureAddressMode.Clamp: return All.ClampToEdge;
				case TextureAddressMode.Mirror: return All.MirroredRepeat;
				default: throw new ArgumentOutOfRangeException("mode");
			}
		}
	}
}
