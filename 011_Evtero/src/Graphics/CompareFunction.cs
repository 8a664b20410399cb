/*
 * Comparison tests that a pass condition can use, from never to always.
 */
namespace Evtero.Graphics
{
    public enum CompareFunction
    {
        Never,
        Less,
        LessOrEqual,
        Greater,
        GreaterOrEqual,
        Equal,
        NotEqual,
        Always
    }
}
