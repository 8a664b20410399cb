/*
 * Declares a source that produces one particle resource.
 */
using Evtero.Particles;


namespace Evtero.Content
{
    public interface IParticlesProvider
    {
        ParticleResource GetParticleResource();
    }
}
