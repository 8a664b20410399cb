using System;

namespace Evtero.JSON
{
    /// <summary>
    /// Marks the member that takes the key under which the object stands in its parent JSON object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JSONKeyAttribute : Attribute
    {
    }
}
