/*
 * Declares the strip-digit bounds, 0 to 9, as UInt16 constants on the route class.
 */
using System;
using System.Collections.Concurrent;

namespace SOLLAVEX.Configuration.Interop
{ 
internal partial class  Woutboundroute : WbaseT<Woutboundroute>
{
    
    public const UInt16 MinStripDigits = (UInt16)(0);
    public const UInt16 MaxStripDigits = (UInt16)(9);
}
}
