namespace TLS.Classes.Extensions;

/// <summary>
/// Replaces the variables texts may hold: {PN} is the program name.
/// Callable as VariableResolver.ResolveVariables(text) and as text.ResolveVariables().
/// </summary>
public static class VariableResolver
{
    public static string ResolveVariables(this string text)
    {
        return text.Replace("{PN}", Statics.ProgramName);
    }
}
