// Stand-in for the signal data-type filter of the host's database access (namespace JaldaNex.CDBAccess).

namespace JaldaNex.CDBAccess
{
    [System.Flags]
    public enum SignalDataTypes
    {
        None = 0,
        Int = 1,
        Float = 2,
        String = 4,
        Byte = 8,
        Double = 16,
        Int_Float_Logical_String_Table = Int | Float | String | Double,
    }
}
