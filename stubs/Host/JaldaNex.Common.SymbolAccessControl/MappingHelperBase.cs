// Stand-in for the host's symbol access helper base (namespace JaldaNex.Common.SymbolAccessControl): the bus filter
// bits, as Vector.PopupList.Data.BusTypes has them.
namespace JaldaNex.Common.SymbolAccessControl
{
    public class MappingHelperBase
    {
        public enum SymbolBusFilter : uint
        {
            CAN = 1,
            LIN = 2,
            FLEXRAY = 4,
            ETH = 32,
            AFDX = 128,
            A429 = 256
        }
    }
}
