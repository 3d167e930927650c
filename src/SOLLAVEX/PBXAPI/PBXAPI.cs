/*
 * Keeps an older call-control entry point working. PBXConnection holds no state, and each of its
 * call methods passes its arguments unchanged to the matching method on PhoneSystem.CoreRoot, so
 * creating, using and disposing an instance needs no particular order. PBXIsNotConnected is an
 * exception whose message comes from an init-only property with a default text.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;

namespace SOLLAVEX.PBXAPI
{
public class PBXIsNotConnected : Exception
{
	/// <summary>
	/// Message is replaced outright by CustomMessage, so the base exception's message text is never
	/// shown. Because the property is internal and init-only, code in the same assembly can give a
	/// different text with an object initializer, and it cannot change afterwards.
	/// </summary>
	public override string Message
	{
		get { return CustomMessage; }
	}

	internal string CustomMessage { get; init; } = "CallManager API is not available at the moment";
}
}

namespace SOLLAVEX.PBXAPI
{
public class PBXConnection : IDisposable
{
	/// <summary>
	/// Modes for the three-argument BargeinCall; the chosen value is handed to CoreRoot as is.
	/// </summary>
	public enum BargeInMode { BargeIn, Listen, Whisper };

	/// <summary>
	/// Each call method below is marked Obsolete, so callers get a compiler warning naming a
	/// replacement. The call itself still works, because it forwards straight to
	/// PhoneSystem.CoreRoot with the same arguments and returns nothing of its own.
	/// </summary>
	[Obsolete("Use PhoneSystem.Root.MakeCall(dnNumber, parameters)")]
	public void MakeCall(string dnNumber, Dictionary<string, string> parameters)
	{
		PhoneSystem.CoreRoot.MakeCall(dnNumber, parameters);
	}
	
	[Obsolete("Use PhoneSystem.Root.MakeCall(dnNumber, number_to)")]
	public void MakeCall(string dn_from, string number_to)
	{
		PhoneSystem.CoreRoot.MakeCall(dn_from, number_to);
	}

	[Obsolete("Use PhoneSystem.Root.MakeCall(dn, connection)")]
	public void PickupCall(string dn, SOLLAVEX.Configuration.ActiveConnection connection)
	{
		PhoneSystem.CoreRoot.PickupCall(dn, connection);
	}

	[Obsolete("Use PhoneSystem.Root.PickupCall(dn, dnFrom)")]
	public void PickupCall(string dn, string dnFrom)
	{
		PhoneSystem.CoreRoot.PickupCall(dn, dnFrom);
	}

	[Obsolete("Use PhoneSystem.Root.DivertCall(connection, destination, VMBox)")]
	public void DivertCall(SOLLAVEX.Configuration.ActiveConnection connection, string destination, bool VMBox)
	{
		PhoneSystem.CoreRoot.DivertCall(connection, destination, VMBox);
	}

	[Obsolete("Use PhoneSystem.Root.DivertCall(CallID, dn, destination, VMBox)")]
	public void DivertCall(int CallID, string dn, string destination, bool VMBox)
	{
		PhoneSystem.CoreRoot.DivertCall(CallID, dn, destination, VMBox);
	}
	
	[Obsolete("Use PhoneSystem.Root.TransferCall(transferrer, number_to)")]
	public void TransferCall(SOLLAVEX.Configuration.ActiveConnection transferrer, string number_to)
	{
		PhoneSystem.CoreRoot.TransferCall(transferrer, number_to);
	}

	[Obsolete("Use PhoneSystem.Root.TransferCall(CallID, transferrer, number_to)")]
	public void TransferCall(int CallID, SOLLAVEX.Configuration.ActiveConnection transferrer, string number_to)
	{
		PhoneSystem.CoreRoot.TransferCall(CallID, transferrer, number_to);
	}
	
	[Obsolete("Use PhoneSystem.Root.TransferCall(CallID, dn, number_to)")]
	public void TransferCall(int CallID, string dn, string number_to)
	{
		PhoneSystem.CoreRoot.TransferCall(CallID, dn, number_to);
	}

	[Obsolete("Use PhoneSystem.Root.DropCall(connection)")]
	public void DropCall(SOLLAVEX.Configuration.ActiveConnection connection)
	{
		PhoneSystem.CoreRoot.DropCall(connection);
	}

	[Obsolete("Use PhoneSystem.Root.DropCall(CallID, dn)")]
	public void DropCall(int CallID, string dn)
	{
		PhoneSystem.CoreRoot.DropCall(CallID, dn);
	}

	[Obsolete("Use PhoneSystem.Root.RefreshRegistration(lineDN)")]
	public void RefreshRegistration(string lineDN)
	{
		PhoneSystem.CoreRoot.RefreshRegistration(lineDN);
    }

    [Obsolete("Use PhoneSystem.Root.RecordCall(CallID, dn, YesNo)")]
    public void RecordCall(int CallID, string dn, bool YesNo)
    {
		PhoneSystem.CoreRoot.RecordCall(CallID, dn, YesNo);
    }
    
    [Obsolete("PhoneSystem.Root.BargeinCall(dn, connection, mode)")]
    public void BargeinCall(string dn, ActiveConnection connection, BargeInMode mode)
    {
		// The CoreRoot overload used here takes a fourth argument, and this wrapper always passes
		// null for it, so callers of this form cannot supply that value.
		PhoneSystem.CoreRoot.BargeinCall(dn, connection, mode, null);
    }

    [Obsolete("Use PhoneSystem.Root.BargeinCall(CallID, dn, oneWayAudio)")]
    public void BargeinCall(int CallID, string dn, bool oneWayAudio)
    {
		PhoneSystem.CoreRoot.BargeinCall(CallID, dn, oneWayAudio);
    }

    [Obsolete("Use PhoneSystem.Root.Listen(CallID, dn)")]
    public void Listen(int CallID, string dn)
    {
		PhoneSystem.CoreRoot.Listen(CallID, dn);
    }

    [Obsolete("Use PhoneSystem.Root.WhisperTo(CallID, dn, whisperTo)")]
    public void WhisperTo(int CallID, string dn, string whisperTo)
    {
		PhoneSystem.CoreRoot.WhisperTo(CallID, dn, whisperTo);
    }
    
    [Obsolete("Use PhoneSystem.Root.InvokeCommang(commandName, parameters)")]
    public void InvokeCommand(string commandName, Dictionary<string, string> parameters)
    {
		PhoneSystem.CoreRoot.InvokeCommand(commandName, parameters);
    }

	[Obsolete("Use PhoneSystem.Root.HandsFreeIntercomAnswer(connection)")]
	public void HandsFreeIntercomAnswer(ActiveConnection connection)
	{
		PhoneSystem.CoreRoot.HandsFreeIntercomAnswer(connection);
	}

	/// <summary>
	/// Both constructors are empty, so no connection is opened here. The host, port, user and
	/// password of the second constructor are neither stored nor used.
	/// </summary>
	[Obsolete("Object will call corresponding methods provided by PhoneSystem.Root")]
	public PBXConnection()
	{
	}
	
	[Obsolete("Constructor ignores parameters. Object will call corresponding methods provided by PhoneSystem.Root")]
	public PBXConnection(string pbxSLHost, int pbxSLPort, string pbxSLuser, string pbxSLpassword)
	{
	}

	/// <summary>
	/// The class has no fields, so there is nothing to release; Dispose has an empty body, and
	/// calling it any number of times changes nothing.
	/// </summary>
	public void Dispose()
	{
	}
}
}
