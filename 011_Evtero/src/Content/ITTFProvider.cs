/*
 * Declares a source that produces one TrueType font resource.
 */
using Evtero.Graphics;


namespace Evtero.Content
{
    public interface ITTFProvider
    {
        TTFResource GetTTFResource();        
    }
}
