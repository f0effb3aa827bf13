/*
 * Two-value diagnostics flag, with kNoDiag as 0 and kDiag as 1.
 */
namespace JaldaNex.CAN.FilterBlock
{
    internal enum VDiagnosticsFlags
    {
        kNoDiag,
        kDiag
    }
}
