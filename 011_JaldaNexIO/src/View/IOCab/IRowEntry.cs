/*
 * Describes one IOCab pin row for a DevExpress grid. The row reports errors through
 * IDXDataErrorInfo, exposes its mode both as IOMode and as the Disabled and Function1–3 flags, and
 * notifies observers of mode changes.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;

namespace JaldaNex.IO.View.IOCab
{
    internal interface IModeObserver
    {
        /// <summary>
        /// Unlike the IOPiggy and VN1630IO observers, this one also receives the changed row, so it
        /// can tell which row changed.
        /// </summary>
        void OnSetMode(IOMode newMode, IRowEntry changedRow);
    }

    internal interface IRowEntry : IDXDataErrorInfo
    {
        bool Disabled { get; set; }
        RepositoryItem[] EditItems { get; set; }
        IModeObserver[] ExclusiveObservers { get; }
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
