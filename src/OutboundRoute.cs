/*
 * One route of an outbound rule: a Gateway, digit handling by StripDigits (a byte, 0 to 255),
 * Prepend and Append, and a CallerID.
 */
namespace SOLLAVEX.Configuration;

public interface OutboundRoute : IOMSnapshot
{
    string Append { get; set; }

    string CallerID { get; set; }

    Gateway Gateway { get; set; }

    string Prepend { get; set; }

    byte StripDigits { get; set; }
}
