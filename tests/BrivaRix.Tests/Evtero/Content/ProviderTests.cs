using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.JSON;
using Xunit;

namespace BrivaRix.Tests.Evtero.Content
{
    /// <summary>Each format read the way the content readers ask for it: through the factory.</summary>
    public class ProviderTests
    {
        static readonly ContentProviderFactory Factory = new ContentProviderFactory();

        static MemoryStream Text(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        // A font of 'A' and 'V' with a kerning pair, as BMFont writes it in binary.
        static byte[] BinaryFont()
        {
            var bytes = new MemoryStream();
            var w = new BinaryWriter(bytes);
            w.Write(Encoding.ASCII.GetBytes("BMF")); w.Write((byte)3);
            w.Write((byte)1); w.Write(5); w.Write(new byte[5]);
            w.Write((byte)2); w.Write(15); w.Write((ushort)32); w.Write((ushort)26); w.Write(new byte[11]);
            w.Write((byte)3); w.Write(9); w.Write(Encoding.ASCII.GetBytes("font.png\0"));
            w.Write((byte)4); w.Write(40);
            foreach (var (id, x) in new[] { ('A', 2), ('V', 20) })
            {
                w.Write((uint)id); w.Write((ushort)x); w.Write((ushort)3); w.Write((ushort)16); w.Write((ushort)22);
                w.Write((short)1); w.Write((short)4); w.Write((short)17); w.Write((byte)0); w.Write((byte)15);
            }
            w.Write((byte)5); w.Write(10); w.Write((uint)'A'); w.Write((uint)'V'); w.Write((short)-2);
            return bytes.ToArray();
        }

        const string XmlFont = @"<?xml version='1.0'?>
<font>
  <info face='Arial' size='32'/>
  <common lineHeight='32' base='26' scaleW='256' scaleH='256' pages='1' packed='0'/>
  <pages><page id='0' file='font.png'/></pages>
  <chars count='2'>
    <char id='65' x='2' y='3' width='16' height='22' xoffset='1' yoffset='4' xadvance='17' page='0' chnl='15'/>
    <char id='86' x='20' y='3' width='16' height='22' xoffset='1' yoffset='4' xadvance='17' page='0' chnl='15'/>
  </chars>
  <kernings count='1'><kerning first='65' second='86' amount='-2'/></kernings>
</font>";

        [Fact]
        public void BMFontsInBinaryAndXmlReadToTheSameGlyphs()
        {
            foreach (var stream in new[] { new MemoryStream(BinaryFont()), Text(XmlFont) })
            {
                var font = Factory.GetGlyphMapProvider(stream);
                Assert.Equal(("font.png", 32, 26), (font.TextureName, font.LineHeight, font.Base));
                var v = font.Glyphs['V']._frame;
                Assert.Equal(new Rectangle(20, 3, 16, 22), v.sourceRectangle);
                Assert.Equal((1, 4, 17), (v.offset.X, v.offset.Y, v.width));
                Assert.Equal(-2, font.Kernings[((uint)'A' << 16) | 'V']);
            }
        }

        [Fact]
        public void PexEmitterSettingsReadIntoTheParticleResource()
        {
            var pex = Text(@"<particleEmitterConfig>
  <texture name='spark.png'/>
  <sourcePositionVariance x='7' y='3.5'/>
  <particleLifeSpan value='1.5'/>
  <particleLifespanVariance value='0.25'/>
  <startColor red='1' green='0.5' blue='0' alpha='1'/>
  <maxParticles value='120'/>
  <FinishParticleSizeVariance value='4'/>
  <duration value='-1'/>
  <blendFuncSource value='770'/>
</particleEmitterConfig>");
            var particles = Factory.GetParticlesProvider(pex).GetParticleResource();
            Assert.Equal("spark.png", particles.TextureName);
            Assert.Equal(new Vector2D(7, 3.5f), particles.SourcePositionVariance);
            Assert.Equal((1.5f, 0.25f, 120, 4f, -1f, 770), (particles.LifeSpan, particles.LifeSpanVariance,
                particles.MaxParticles, particles.FinishParticleSizeVariance, particles.Duration, particles.BlendFuncSource));
            Assert.Equal((1f, 0.5f, 0f, 1f), (particles.StartColor.R, particles.StartColor.G, particles.StartColor.B, particles.StartColor.A));
            Assert.Equal(0f, particles.Speed);
        }

        [Fact]
        public void WavSamplesAreReadPastTheChunksBeforeThem()
        {
            var samples = Enumerable.Range(0, 4410 * 4).Select(i => (byte)i).ToArray();
            var wav = new MemoryStream();
            var w = new BinaryWriter(wav);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(4 + 24 + 14 + 8 + samples.Length); w.Write(Encoding.ASCII.GetBytes("WAVE"));
            w.Write(Encoding.ASCII.GetBytes("fmt ")); w.Write(16); w.Write((ushort)1); w.Write((ushort)2);
            w.Write(44100); w.Write(44100 * 4); w.Write((ushort)4); w.Write((ushort)16);
            w.Write(Encoding.ASCII.GetBytes("LIST")); w.Write(5); w.Write(Encoding.ASCII.GetBytes("INFOx")); w.Write((byte)0);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples.Length); w.Write(samples);

            var sound = Factory.GetSoundProvider(wav);
            Assert.IsType<WavDataProvider>(sound);
            Assert.Equal((2, 16, 44100), (sound.GetChannelsNum(), sound.GetBitsPerSample(), sound.GetSampleRate()));
            Assert.Equal(samples, sound.GetData());
            Assert.Equal(0.1f, sound.GetDuration(), 5);
        }

        // 008 unboxes the numbers it reads as int.
        [Fact]
        public void JsonNumbersAreIntsWhenWholeAndDoublesOtherwise()
        {
            var json = (Dictionary<string, object>)new JSONReader().Read(new StringReader(
                "{\"min\": 18, \"big\": 5000000000, \"scale\": 1.5e1, \"name\": \"A\\u00e9\\n\", \"list\": [true, null]}"));
            Assert.Equal(18, (int)json["min"]);
            Assert.Equal(5000000000L, json["big"]);
            Assert.Equal(15.0, json["scale"]);
            Assert.Equal("A\u00e9\n", json["name"]);
            Assert.Equal(new List<object> { true, null }, json["list"]);
            Assert.Throws<FormatException>(() => new JSONReader().Read(new StringReader("{\"a\": 1,}")));
        }
    }
}
