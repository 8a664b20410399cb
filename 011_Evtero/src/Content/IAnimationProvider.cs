/*
 * Declares a source that returns a set of decoded animation resources.
 */
using Evtero.Scene.Resource;

namespace Evtero.Content
{
    public interface IAnimationProvider
    {
        Animation[] GetAnimationResource();
    }
}
