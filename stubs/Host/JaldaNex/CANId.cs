// Stand-in for the host's CAN identifier helper (namespace JaldaNex): bit 31 marks an extended (29-bit) identifier.
namespace JaldaNex
{
    public static class CANId
    {
        public const uint XtdFlag = 0x80000000u;

        public static bool IsXtd(uint id)
        {
            return (id & XtdFlag) != 0;
        }
    }
}
