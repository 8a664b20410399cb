/*
 * XmlSerializer mapping for a particle emitter config. Each setting is a child element of
 * particleEmitterConfig whose numbers sit in attributes, held in small wrapper types for floats,
 * ints, vectors, colours and a texture name. Most settings come as a base value plus a matching
 * variance element. The constructor creates nothing, so any element missing from the XML leaves
 * its property null. VectorElement and ColorElement convert to Vector2D and ColorF.
 */
using System.Xml.Serialization;

namespace Evtero.Content
{
	[XmlRoot("particleEmitterConfig")]
	public class ParticleDescription
	{
		[XmlElement("texture")]
		public TextureElement Texture
		{
			get;
			set;
		}

		[XmlElement("sourcePosition")]
		public VectorElement SourcePosition
		{
			get;
			set;
		}
		
		[XmlElement("sourcePositionVariance")]
		public VectorElement SourcePositionVariance
		{
			get;
			set;
		}
		
		[XmlElement("speed")]
		public FloatElement Speed
		{
			get;
			set;
		}
		
		[XmlElement("speedVariance")]
		public FloatElement SpeedVariance
		{
			get;
			set;
		}
		
		[XmlElement("particleLifeSpan")]
		public FloatElement LifeSpan
		{
			get;
			set;
		}
		
		[XmlElement("particleLifespanVariance")]
		public FloatElement LifeSpanVariance
		{
			get;
			set;
		}
		
		[XmlElement("angle")]
		public FloatElement Angle
		{
			get;
			set;
		}
		
		[XmlElement("angleVariance")]
		public FloatElement AngleVariance
		{
			get;
			set;
		}

		/// <summary>
		/// Gravity is a vector read from x and y attributes, unlike the float-valued acceleration
		/// settings below.
		/// </summary>
		[XmlElement("gravity")]
		public VectorElement Gravity
		{
			get;
			set;
		}
		
		[XmlElement("radialAcceleration")]
		public FloatElement RadialAcceleration
		{
			get;
			set;
		}
		
		[XmlElement("tangentialAcceleration")]
		public FloatElement TangentialAcceleration
		{
			get;
			set;
		}
		
		[XmlElement("radialAccelVariance")]
		public FloatElement RadialAccelVariance
		{
			get;
			set;
		}
		
		[XmlElement("tangentialAccelVariance")]
		public FloatElement TangentialAccelVariance
		{
			get;
			set;
		}

		/// <summary>
		/// Each colour is four float attributes, red, green, blue and alpha, which ToColorF turns
		/// into a ColorF.
		/// </summary>
		[XmlElement("startColor")]
		public ColorElement StartColor
		{
			get;
			set;
		}
		
		[XmlElement("startColorVariance")]
		public ColorElement StartColorVariance
		{
			get;
			set;
		}
		
		[XmlElement("finishColor")]
		public ColorElement FinishColor
		{
			get;
			set;
		}
		
		[XmlElement("finishColorVariance")]
		public ColorElement FinishColorVariance
		{
			get;
			set;
		}

		/// <summary>
		/// MaxParticles and the two blend settings are int values; the other scalar settings are
		/// floats.
		/// </summary>
		[XmlElement("maxParticles")]
		public IntElement MaxParticles
		{
			get;
			set;
		}
		
		[XmlElement("startParticleSize")]
		public FloatElement StartParticleSize
		{
			get;
			set;
		}
		
		[XmlElement("startParticleSizeVariance")]
		public FloatElement StartParticleSizeVariance
		{
			get;
			set;
		}
		
		[XmlElement("finishParticleSize")]
		public FloatElement FinishParticleSize
		{
			get;
			set;
		}
		
		[XmlElement("FinishParticleSizeVariance")]
		public FloatElement FinishParticleSizeVariance
		{
			get;
			set;
		}

		[XmlElement("duration")]
		public FloatElement Duration
		{
			get;
			set;
		}
		
		/// <summary>
		/// The blend settings stay raw ints from the value attribute; nothing here maps them to
		/// named blend factors.
		/// </summary>
		[XmlElement("blendFuncSource")]
		public IntElement BlendFuncSource
		{
			get;
			set;
		}
		
		[XmlElement("blendFuncDestination")]
		public IntElement BlendFuncDestination
		{
			get;
			set;
		}

		[XmlElement("rotationStart")]
		public FloatElement RotationStart
		{
			get;
			set;
		}
		
		[XmlElement("rotationStartVariance")]
		public FloatElement RotationStartVariance
		{
			get;
			set;
		}
		
		[XmlElement("rotationEnd")]
		public FloatElement RotationEnd
		{
			get;
			set;
		}
		
		[XmlElement("rotationEndVariance")]
		public FloatElement RotationEndVariance
		{
			get;
			set;
		}

		public ParticleDescription()
		{
		}
	}

	public class TextureElement
	{
		[XmlAttribute("name")]
		public string Name
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Holds one float read from a value attribute; a missing attribute leaves it 0.
	/// </summary>
	public class FloatElement
	{
		[XmlAttribute("value")]
		public float Value
		{
			get;
			set;
		}
	}

	public class IntElement
	{
		[XmlAttribute("value")]
		public int Value
		{
			get;
			set;
		}
	}
	
	public class VectorElement
	{
		[XmlAttribute("x")]
		public float X
		{
			get;
			set;
		}

		[XmlAttribute("y")]
		public float Y
		{
			get;
			set;
		}

		/// <summary>
		/// Copies X then Y into a new Vector2D; a missing x or y attribute leaves that component 0.
		/// </summary>
		public Vector2D ToVector2D()
		{
			return new Vector2D(X, Y);
		}
	}

	public class ColorElement
	{
		[XmlAttribute("red")]
		public float Red
		{
			get;
			set;
		}

		[XmlAttribute("green")]
		public float Green
		{
			get;
			set;
		}

		[XmlAttribute("blue")]
		public float Blue
		{
			get;
			set;
		}

		[XmlAttribute("alpha")]
		public float Alpha
		{
			get;
			set;
		}

		/// <summary>
		/// Passes the channels to the ColorF constructor in red, green, blue, alpha order.
		/// </summary>
		public ColorF ToColorF()
		{
			return new ColorF(Red, Green, Blue, Alpha);
		}
	}
}
