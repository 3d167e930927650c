/*
 * LoggedOut is 0, so default(QueueStatusType) is LoggedOut.
 */
namespace SOLLAVEX.Configuration;

public enum QueueStatusType
{
    LoggedOut = 0,
    LoggedIn = 1
}
