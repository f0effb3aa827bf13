/*
 * Each nonzero member is a distinct bit, so values can be OR-combined into one mask, and kNO_DIR
 * is zero.
 */
namespace JaldaNex.CAN.FilterBlock
{
    internal enum VDirFlags
    {
        kNO_DIR = 0,
        kRX = 1,
        kTX = 2,
        kTXRQ = 4,
        kData = 8,
        kRemote = 16
    }
}
