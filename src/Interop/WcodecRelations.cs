/*
 * Builds a new codec-to-gateway link owned by this codec and uses up one priority number each time
 * it is called.
 */
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wcodec : Codec
    {
        internal Wcodec2gateway BuildWcodec2Gateway(Wgateway gw, ref int priority)
        {
            // Post-increment means a caller passing priority 1 gets a link with 1 and is left
            // holding 2 for the next gateway.
            return new Wcodec2gateway((ParamListHolder)null)
            {
                fkidcodec = this,
                fkidgateway = gw,
                priority = priority++
            };
        }

    }
}
