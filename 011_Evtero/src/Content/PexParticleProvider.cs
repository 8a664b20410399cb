using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Evtero.Particles;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a particle emitter description (.pex): XML with a "particleEmitterConfig" root. A
    /// setting missing from the file reads as zero.
    /// </summary>
    public class PexParticleProvider : IParticlesProvider
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(ParticleDescription));

        private readonly ParticleDescription _description;

        public PexParticleProvider(Stream stream)
        {
            _description = (ParticleDescription)serializer.Deserialize(stream);
        }

        public static bool IsCompatible(Stream stream)
        {
            try
            {
                using (var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false, DtdProcessing = DtdProcessing.Ignore }))
                    return reader.MoveToContent() == XmlNodeType.Element && reader.Name == "particleEmitterConfig";
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public ParticleResource GetParticleResource()
        {
            var d = _description;
            return new ParticleResource {
                TextureName = d.Texture != null ? d.Texture.Name : null,
                SourcePosition = Vector(d.SourcePosition),
                SourcePositionVariance = Vector(d.SourcePositionVariance),
                Speed = Float(d.Speed),
                SpeedVariance = Float(d.SpeedVariance),
                LifeSpan = Float(d.LifeSpan),
                LifeSpanVariance = Float(d.LifeSpanVariance),
                Angle = Float(d.Angle),
                AngleVariance = Float(d.AngleVariance),
                Gravity = Vector(d.Gravity),
                RadialAcceleration = Float(d.RadialAcceleration),
                RadialAccelVariance = Float(d.RadialAccelVariance),
                TangentialAcceleration = Float(d.TangentialAcceleration),
                TangentialAccelVariance = Float(d.TangentialAccelVariance),
                StartColor = Color(d.StartColor),
                StartColorVariance = Color(d.StartColorVariance),
                FinishColor = Color(d.FinishColor),
                FinishColorVariance = Color(d.FinishColorVariance),
                MaxParticles = d.MaxParticles != null ? d.MaxParticles.Value : 0,
                StartParticleSize = Float(d.StartParticleSize),
                StartParticleSizeVariance = Float(d.StartParticleSizeVariance),
                FinishParticleSize = Float(d.FinishParticleSize),
                FinishParticleSizeVariance = Float(d.FinishParticleSizeVariance),
                Duration = Float(d.Duration),
                BlendFuncSource = d.BlendFuncSource != null ? d.BlendFuncSource.Value : 0,
                BlendFuncDestination = d.BlendFuncDestination != null ? d.BlendFuncDestination.Value : 0,
                RotationStart = Float(d.RotationStart),
                RotationStartVariance = Float(d.RotationStartVariance),
                RotationEnd = Float(d.RotationEnd),
                RotationEndVariance = Float(d.RotationEndVariance),
            };
        }

        private static float Float(FloatElement e)
        {
            return e != null ? e.Value : 0f;
        }

        private static Vector2D Vector(VectorElement e)
        {
            return e != null ? e.ToVector2D() : Vector2D.Zero;
        }

        private static ColorF Color(ColorElement e)
        {
            return e != null ? e.ToColorF() : new ColorF(0f, 0f, 0f, 0f);
        }
    }
}
