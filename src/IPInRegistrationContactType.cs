/*
 * Contact choices are numbered 1 to 4, and Both is 3, equal to External (1) plus Internal (2). No
 * member is 0, so default(IPInRegistrationContactType) has no name.
 */
namespace SOLLAVEX.Configuration;

public enum IPInRegistrationContactType
{
    External = 1,
    Internal = 2,
    Both = 3,
    Specified = 4
}
