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

/// <summary>
/// A value that does not fit the rules of its property.
/// </summary>
public class PropertyFormatException : PhoneSystemException
{
    public PropertyFormatException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// The store refused to save an object.
/// </summary>
public class ObjectSavingException : PhoneSystemException
{
    public ObjectSavingException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// A parameter that an operation needs is not set.
/// </summary>
public class ENLParameterException : PhoneSystemException
{
    public ENLParameterException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// A DN is created without a number.
/// </summary>
public class DNNameIsNotSpecified : PhoneSystemException
{
    public DNNameIsNotSpecified()
        : base("The number of the DN is not specified")
    {
    }
}

/// <summary>
/// A DN is created with a number that another DN has.
/// </summary>
public class ObjectAlreadyExistsException : PhoneSystemException
{
    public ObjectAlreadyExistsException(string name)
        : base($"'{name}' already exists")
    {
    }
}
