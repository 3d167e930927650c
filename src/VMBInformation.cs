/*
 * A pair of message counts, total and new, laid out sequentially for native interop. ToString
 * prints the new count, then total minus new, so a total of 5 with 2 new gives "2/3".
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace SOLLAVEX.Configuration
{
    [StructLayout(LayoutKind.Sequential)]
    [SuppressMessage("Design", "CA1034:Nested types should not be visible", Justification = "RCW class")]
    public struct VMBInformation
    {
        private int nTotal, nNew;

        public VMBInformation(int _total, int _new)
        {
            nTotal = _total;
            nNew = _new;
        }

        public int New { get { return nNew; } }
        public int Total { get { return nTotal; } }


        public override string ToString()
        {
            return string.Format("{0}/{1}", New, Total - New);
        }
    }
}
