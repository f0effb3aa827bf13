// Stand-in for the host bus library's bus type (namespace JaldaNex.Bus); values are those of JaldaNex.BusType.
namespace JaldaNex.Bus
{
    public enum BusType
    {
        BusType_ARINC429 = JaldaNex.BusType.A429
    }
}
