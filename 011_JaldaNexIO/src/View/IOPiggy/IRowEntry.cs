/*
 * Describes one IOPiggy pin row for a DevExpress grid, with error reporting through
 * IDXDataErrorInfo. The mode appears as IOMode and as the Disabled and Function1–4 flags, and the
 * acquisition as a TriggerType next to three trigger flags.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using JaldaNex.IO.IOPiggy;

namespace JaldaNex.IO.View.IOPiggy
{
    internal interface IModeObserver
    {
        void OnSetMode(IOMode newMode);
    }

    internal interface IRowEntry : IDXDataErrorInfo
    {
        /// <summary>
        /// TriggerType resolves to JaldaNex.IO.IOPiggy.TriggerType through the using directive, not
        /// to the VN1630IO enum of the same name.
        /// </summary>
        TriggerType Acquisition { get; set; }
        bool Disabled { get; set; }
        RepositoryItem[] EditItems { get; set; }
        bool Function1 { get; set; }
        bool Function2 { get; set; }
        bool Function3 { get; set; }
        /// <summary>
        /// Only this row type has Function4, which covers every IOMode member. The IOCab and
        /// VN1630IO rows stop at Function3.
        /// </summary>
        bool Function4 { get; set; }
        string Group { get; }
        bool IsValid { get; }
        bool[] MergedRows { get; set; }
        IOMode Mode { get; set; }
        IModeObserver ModeObserver { get; set; }
        string Name { get; set; }
        int Pin { get; }
        bool ReadOnly { get; set; }
        List<IRowEntry> Rows { set; }
        bool TriggerAnalog { get; set; }
        bool TriggerCyclic { get; set; }
        bool TriggerDigital { get; set; }

        void InitRow();
    }
}
