// Stand-in for the host's value conversion of a database signal (0 is success) (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Value conversion of a database signal (0 is success).
    /// </summary>
    public interface IValueConversion
    {
        int Raw2PhysInt64(long raw, ref double phys);

        int Raw2TextualValueUInt32(uint raw, ref string text);

        int Phys2RawUInt32(double phys, ref uint raw);

        void Phys2RawDouble(double phys, ref double raw);

        void Phys2RawInt64(double phys, ref long raw);

        void Raw2PhysDouble(double raw, ref double phys);
    }
}
