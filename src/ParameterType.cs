namespace SOLLAVEX.Configuration;

/// <summary>
/// Says how a parameter value is read; the value itself stays a string.
/// </summary>
public enum ParameterType
{
    String = 0,
    Int32 = 1
}
