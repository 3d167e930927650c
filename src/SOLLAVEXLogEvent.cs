/*
 * Carries one log event. The constructor stamps it with the current UTC time and sets its source
 * and email-notification flag.
 */
using System;

namespace SOLLAVEX.Configuration;

public struct SOLLAVEXLogEvent
{
    public SOLLAVEXLogEvent(string source, bool needInstantNotifiaction)
    {
        // The fields the constructor does not set keep their defaults: eventid 0, and prms and
        // groupNumber null.
        generatedAt = DateTime.UtcNow;
        this.source = source;
        notifyEmailSender = needInstantNotifiaction;
    }

    public DateTime generatedAt;
    public PhoneSystem.LogEventEntryType entrytype;
    public string source;
    public int eventid;
    public string[] prms;
    public bool notifyEmailSender;
    public string groupNumber;
}
