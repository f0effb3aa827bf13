// Stand-in for the database library's access to a signal's linear encodings (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ILinearEncodingAccess
    {
        ILinearEncoding GetLinearEncodingForRawValue(long rawValue);

        ILinearEncoding GetLinearEncodingForPhysValue(double physValue);
    }
}
