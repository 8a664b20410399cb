/*
 * Index element size; each value equals its size in bytes.
 */
namespace Evtero.Graphics
{
    public enum IndexSize
    {
        UnsignedByte = 1,
        UnsignedShort = 2
    }
}
