using System;

namespace TLS.Properties;

/// <summary>
/// Code annotation: the marked symbol is used without a direct reference (reflection, XAML, serialization), so it is not unused.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class UsedImplicitlyAttribute : Attribute
{
}
