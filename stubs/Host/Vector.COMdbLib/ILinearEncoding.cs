// Stand-in for the database library's linear encoding of a signal (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ILinearEncoding
    {
        double Factor { get; }

        double Offset { get; }
    }
}
