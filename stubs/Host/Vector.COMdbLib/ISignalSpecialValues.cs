// Stand-in for the database library's special values of a signal (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ISignalSpecialValues
    {
        void GetDefaultValue(ref long value);
    }
}
