/*
 * Access rights for opening files; each member is a distinct single bit in a ulong-backed enum.
 */
namespace JaldaNex.OfflineMode.GUI.Services
{
    public enum BinLogFileAccessRights : ulong
    {
        Read = 0x80000000,

        Write = 0x40000000,
        
        Execute = 0x20000000,

        All = 0x10000000,
    }
}
