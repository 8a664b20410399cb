using System;
using System.Collections.Generic;

namespace Evtero.JSON
{
	/// <summary>
	/// Represents a JSOn content type of a <see cref="IJSONContent"/> object.
	/// </summary>
	public enum JSONType
	{
		/// <summary>
		/// There is no JSON content.
		/// </summary>
		Unknown,
		/// <summary>
		/// Underlying content is a <see cref="IJSONValue"/>.
		/// </summary>
		Primitive,
		/// <summary>
		/// Underlying content is a <see cref="IReadOnlyList{T}"/> of <see cref="IJSONContent"/> objects.
		/// </summary>
		Array,
		/// <summary>
		/// Underlying content is a <see cref="IReadOnlyDictionary{TKey, TValue}"/> where TKey is 
		/// a <see cref="String"/> and TValue is a <see cref="IJSONContent"/> objects.
		/// </summary>
		Object,
		/// <summary>
		/// Underlying content is an enumeration constant, which name stored
		/// in the <see cref="IJSONContent.TypeName"/> property.
		/// </summary>
		Enum
	}
}
