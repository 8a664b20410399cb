using System.IO;
using System.Text;
using Evtero.Graphics;

namespace Evtero.Content
{
    /// <summary>
    /// Sprite frames in the engine's binary form, all numbers little-endian: the tag "SPRF", the
    /// texture name (a 16-bit byte count and UTF-8 bytes), a 32-bit frame count, then per frame
    /// eight 16-bit numbers: the frame's x, y, width and height in the texture, its offset x and y
    /// inside the sprite, and the sprite's width and height.
    /// </summary>
    public class SpriteFramesBinaryProvider : ISpriteFramesProvider
    {
        private readonly string _textureName;
        private readonly SpriteFrame[] _frames;

        public SpriteFramesBinaryProvider(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                reader.ReadBytes(4);
                _textureName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
                _frames = new SpriteFrame[reader.ReadInt32()];
                for (int i = 0; i < _frames.Length; i++)
                {
                    var source = new Rectangle(reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadInt16());
                    var offset = new Point(reader.ReadInt16(), reader.ReadInt16());
                    _frames[i] = new SpriteFrame(source, offset, reader.ReadInt16(), reader.ReadInt16());
                }
            }
        }

        public static bool IsCompatible(Stream stream)
        {
            var tag = new byte[4];
            return stream.Read(tag, 0, 4) == 4 && tag[0] == 'S' && tag[1] == 'P' && tag[2] == 'R' && tag[3] == 'F';
        }

        public string TextureName
        {
            get { return _textureName; }
        }

        public SpriteFrame[] GetSpriteFrames()
        {
            return _frames;
        }
    }
}
