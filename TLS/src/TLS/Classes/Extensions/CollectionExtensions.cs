using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TLS.Classes.Extensions;

/// <summary>
/// Extensions for sequences and counts.
/// </summary>
public static class CollectionExtensions
{
    /// <summary>
    /// Runs the action on every item in parallel and returns the items (enumerated once, so a
    /// lazy sequence is not evaluated again). Works on any collection, including dictionaries,
    /// whose items are their key/value pairs.
    /// </summary>
    public static IEnumerable<T> UpdateParallel<T>(this IEnumerable<T> items, Action<T> action)
    {
        var list = items.ToList();
        Parallel.ForEach(list, action);
        return list;
    }

    /// <summary>
    /// Runs the action on every item, in order.
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
        {
            action(item);
        }
    }

    /// <summary>
    /// Runs the action count times, passing the zero-based iteration index.
    /// </summary>
    public static void Times(this int count, Action<int> action)
    {
        for (var i = 0; i < count; i++)
        {
            action(i);
        }
    }
}
