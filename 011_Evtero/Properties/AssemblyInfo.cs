using System.Runtime.CompilerServices;

// The tests drive the engine's internal device layers (the OpenSL audio) as the engine does.
[assembly: InternalsVisibleTo("BrivaRix.Tests")]
