/*
 * A sixteen-byte date-and-time record: eight ushort fields laid out in declared order with Pack=1,
 * so the order and types of the fields fix the binary layout.
 */
using System.Runtime.InteropServices;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    struct BinLogSystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
