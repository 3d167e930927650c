namespace SOLLAVEX.Configuration.Interop;

/// <summary>
/// Name of the native configuration core that the wrappers import from.
/// </summary>
internal static class Wbase_native
{
    internal const string dll_name = "tcxpscom_native";
}

/// <summary>
/// Same library name under the form that Woutboundroute imports it by.
/// </summary>
internal static class StaticData
{
    internal const string ComLibName = Wbase_native.dll_name;
}
