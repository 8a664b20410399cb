using System;
using System.Collections.Generic;
using System.Globalization;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.SceneV2.Resource;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Turns what the resources hold into what the engine uses: GPU state resources into state
	/// descriptions, and JSON values into values of a property's type. A vector, point or size is
	/// a list of two numbers, a rectangle of four (x, y, width, height), a color of three or four
	/// 0..255 components (ColorF: 0..1), an enumeration value its name or number.
	/// </summary>
	public static class ResourceConverter
	{
		/// <summary>
		/// The description with the resource's settings; without a resource it is returned as it is.
		/// </summary>
		public static BlendDescription Convert(BlendEffectResource resource, BlendDescription description)
		{
			if (resource != null)
			{
				description.Enable = resource.Enable;
				description.BlendFunction = resource.BlendFunction;
				description.SourceBlendFactor = resource.SourceColorBlendFactor;
				description.DestinationBlendFactor = resource.DestinationColorBlendFactor;
			}
			return description;
		}

		public static StencilDescription Convert(StencilEffectDescription resource, StencilDescription description)
		{
			if (resource != null)
			{
				description.Enable = resource.Enable;
				description.Function = resource.Function;
				description.ReferenceValue = resource.ReferenceValue;
				description.Mask = resource.Mask;
				description.WriteMask = resource.WriteMask;
				description.Fail = resource.Fail;
				description.ZFail = resource.ZFail;
				description.ZPass = resource.ZPass;
			}
			return description;
		}

		public static SamplerDescription Convert(TextureParameterResource resource, SamplerDescription description)
		{
			if (resource != null)
			{
				description.MinFilter = resource.MinFilter;
				description.MagFilter = resource.MagFilter;
				description.AddressModeU = resource.AddressModeU;
				description.AddressModeV = resource.AddressModeV;
			}
			return description;
		}

		public static T Convert<T>(object value)
		{
			return (T)Convert(typeof(T), value);
		}

		/// <summary>
		/// Throws FormatException for a value that is no value of the type.
		/// </summary>
		public static object Convert(Type type, object value)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (type == typeof(FastString))
				return FastString.Make(value.ToString());
			if (type.IsEnum)
			{
				var name = value as string;
				return name != null ? Enum.Parse(type, name, true) : Enum.ToObject(type, value);
			}
			if (type.IsPrimitive || type == typeof(decimal) || type == typeof(string))
				return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

			var list = value as List<object>;
			if (list != null)
			{
				if (type == typeof(Vector2D) && list.Count == 2)
					return new Vector2D(Float(list[0]), Float(list[1]));
				if (type == typeof(Point) && list.Count == 2)
					return new Point(Int(list[0]), Int(list[1]));
				if (type == typeof(Size) && list.Count == 2)
					return new Size(Int(list[0]), Int(list[1]));
				if (type == typeof(Rectangle) && list.Count == 4)
					return new Rectangle(Int(list[0]), Int(list[1]), Int(list[2]), Int(list[3]));
				if (type == typeof(RectangleF) && list.Count == 4)
					return new RectangleF(Float(list[0]), Float(list[1]), Float(list[2]), Float(list[3]));
				if (type == typeof(Color) && (list.Count == 3 || list.Count == 4))
					return new Color(Int(list[0]), Int(list[1]), Int(list[2]), list.Count == 4 ? Int(list[3]) : 255);
				if (type == typeof(ColorF) && (list.Count == 3 || list.Count == 4))
					return new ColorF(Float(list[0]), Float(list[1]), Float(list[2]), list.Count == 4 ? Float(list[3]) : 1f);
			}
			throw new FormatException("a " + type.Name + " can't be made of " + value);
		}

		private static float Float(object value)
		{
			return System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		private static int Int(object value)
		{
			return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}
