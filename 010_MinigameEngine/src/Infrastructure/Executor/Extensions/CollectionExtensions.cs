/*
 * Lenient list lookup: an index at or past Count yields the first item, or default for an empty
 * list.
 */
namespace MinigameEngine.Infrastructure.Executor.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    public static class CollectionExtensions
    {
        public static T GetValueByIndex<T>(this IReadOnlyList<T> collection, int index)
        {
            return collection.Count <= index ? collection.FirstOrDefault() : collection[index];
        }
    }
}
