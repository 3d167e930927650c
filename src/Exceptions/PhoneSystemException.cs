using System;

namespace SOLLAVEX.Configuration.Exceptions;

/// <summary>
/// Base of the errors that the configuration object model raises about its own data.
/// </summary>
public class PhoneSystemException : Exception
{
    public PhoneSystemException(string message)
        : base(message)
    {
    }
}
