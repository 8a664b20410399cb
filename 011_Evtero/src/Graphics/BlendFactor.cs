/*
 * Lists the factors a blend multiplies source or destination colors by, including inverted
 * variants.
 */
namespace Evtero.Graphics
{
    public enum BlendFactor
    {
        Zero,
        One,
        SourceColor,
        InverseSourceColor,
        SourceAlpha,
        InverseSourceAlpha,
        DestinationColor,
        InverseDestinationColor,
        DestinationAlpha,
        InverseDestinationAlpha
    }
}
