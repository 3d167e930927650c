/*
 * Maps the public outbound-route interface onto the native-backed members of the same partial
 * class. Text fields pass straight through, the strip count is narrowed to a byte, and the gateway
 * is converted between the public Gateway type and the internal gateway link.
 */
using System.Collections.Concurrent;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Woutboundroute : WbaseT<Woutboundroute>, OutboundRoute, IOMSnapshot
    {
        public override string ToString()
        {
            return $"{base.ToString()}: - {Gateway?.Name} - Strip={StripDigits} - Prepend={Prepend} - Append={Append} - OverrideCID={CallerID}";

        }

        public string CallerID { get => overridecallerid; set => overridecallerid = value; }
        public string Append { get => append; set => append = value; }
        public string Prepend { get => prepend; set => prepend = value; }
        /// <summary>
        /// Reading casts the native int to byte, so only the low byte of a value above 255 would
        /// come back. Writing widens the byte back to int.
        /// </summary>
        public byte StripDigits { get => (byte)strip; set => strip = value; }
        public Gateway Gateway 
        { 
            get => Wgateway.BuildEntity(this.fkidgateway); 
            // A null gateway sets the link to null. A non-null value that does not implement
            // INativeGateway makes the cast throw InvalidCastException.
            set => this.fkidgateway = ((INativeGateway)value)?.fkidgateway; 
        }
    }
}
