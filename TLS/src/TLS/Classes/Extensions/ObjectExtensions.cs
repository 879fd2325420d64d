using System;
using Newtonsoft.Json;

namespace TLS.Classes.Extensions;

/// <summary>
/// Extensions for any object.
/// </summary>
public static class ObjectExtensions
{
    /// <summary>
    /// Runs the action on the object and returns the object, so it can be changed inside an
    /// expression.
    /// </summary>
    public static T Update<T>(this T obj, Action<T> action)
    {
        action(obj);
        return obj;
    }

    /// <summary>
    /// A deep copy made by serializing the object to JSON and reading it back as T.
    /// </summary>
    public static T? JsonClone<T>(this T obj)
    {
        return obj == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
    }
}
