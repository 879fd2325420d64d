using System;

namespace TLS.Properties;

/// <summary>
/// Code annotation: the marked method raises PropertyChanged for the property named by its string parameter.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
{
}
