using Evtero.Graphics;

namespace Evtero.Particles
{
	/// <summary>
	/// Represents particle systems.
	/// </summary>
	/// <remarks>
	/// A particle system interface incorporates the following functions:
	/// <list type="number">
	///   <item>Separate systems of the connected particles (the particle growth, the particle death);</item>
	///   <item>Behavior of the particles within a particular system;</item>
	///   <item>Display of the particles within a particular system.</item>
	/// </list>
	/// </remarks>
	public interface IParticleSystem
	{
		/// <summary>
		/// Gets the number of the particles, which are currently managed by this system.
		/// </summary>
		int ParticleCount { get; }

		/// <summary>
		/// Gets an array of particles, which are currently managed by this system.
		/// </summary>
		/// <remarks>
		/// The <see cref="IParticleSystem"/> instance is responsible for updating the
		/// array state. It can be done in either way: ensure thread safety of the method
		/// or return a copy of the internal particles.
		/// 
		/// The number of elements in the returned array must equal at least the current
		/// number of particles, that is <see cref="ParticleCount"/>. There is no strict
		/// requirement for two these numbers to be equal.
		/// </remarks>
		Particle[] GetParticles();
	}
}
