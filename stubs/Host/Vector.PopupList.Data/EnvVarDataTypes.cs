// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the environment variable data types a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum EnvVarDataTypes
    {
        None = 0,
        Int = 1,
        Float = 2,
        String = 4,
        Data = 8,
        Array_Float_Int_String = Int | Float | String | Data,
        UInt = 16,
        eNONE = None,
        eENVVAR_INT = Int,
        eENVVAR_UINT = UInt,
        eENVVAR_FLOAT = Float,
        eENVVAR_STRING = String,
        Integer = Int,
        VtEnvVarInteger = Int,
        VtEnvVarFloat = Float,
        VtEnvVarString = String,
        VtEnvVarUnknown = None,
    }
}
