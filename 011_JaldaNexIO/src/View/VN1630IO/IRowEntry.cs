/*
 * Describes one VN1630IO pin row for a DevExpress grid. The row reports errors through
 * IDXDataErrorInfo and exposes its mode as IOMode and as the Disabled and Function1–3 flags.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;

namespace JaldaNex.IO.View.VN1630IO
{
    internal interface IModeObserver
    {
        /// <summary>
        /// As in the IOPiggy observer, only the new mode is passed, while the IOCab observer also
        /// receives the row.
        /// </summary>
        void OnSetMode(IOMode newMode);
    }

    internal interface IRowEntry : IDXDataErrorInfo
    {
        bool Disabled { get; set; }
        RepositoryItem[] EditItems { get; set; }
        bool Function1 { get; set; }
        bool Function2 { get; set; }
        bool Function3 { get; set; }
        string Group { get; }
        bool IsValid { get; }
        bool[] MergedRows { get; set; }
        IOMode Mode { get; set; }
        IModeObserver ModeObserver { get; set; }
        string Name { get; set; }
        int Pin { get; }
        bool ReadOnly { get; set; }
        List<IRowEntry> Rows { set; }

        void InitRow();
    }
}
