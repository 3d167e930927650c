/*
 * Reads a phone system parameter and throws when GetParameterValue returns null.
 */
using System;

namespace SOLLAVEX.Configuration;

public static class ParameterExtension
{
    public static string GetRequiredParameterValue(this IPhoneSystem phoneSystem, string name)
    {
        return phoneSystem.GetParameterValue(name) ?? throw new Exception($"Required parameter {name} is missing");
    }
}
