/*
 * Declares a source of effect resources, returned as an untyped sequence.
 */
using System.Collections;


namespace Evtero.Content
{
    public interface IEffectResourceProvider
    {
        IEnumerable GetEffectResource();
    }
}
