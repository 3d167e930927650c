/*
 * String is 0 and Int32 is 1, the same numbers ParameterType uses for its own String and Int32.
 */
namespace SOLLAVEX.Configuration;

public enum PropertyType
{
    String = 0,
    Int32 = 1
}
