namespace ReelsEngine.Systems
{
	/// <summary>
	/// Lets an object be given the symbol placement system.
	/// </summary>
	public interface ISymbolPlacementSystemAware
	{
		SymbolPlacementSystem SymbolPlacementSystem { get; set; }
	}
}
