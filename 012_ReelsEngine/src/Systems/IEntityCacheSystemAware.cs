namespace ReelsEngine.Systems
{
	/// <summary>
	/// Lets an object be given the entity cache mapping system.
	/// </summary>
	public interface IEntityCacheSystemAware
	{
		EntityCacheMappingSystem EntityCacheMappingSystem { get; set; }
	}
}
