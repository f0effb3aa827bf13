/*
 * Data exchanged with a signal import dialog: three lists of signal names and a list of per-signal
 * mappings. The constructor creates every list empty, so callers can add to them without null
 * checks.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// One mapping row; its properties start at defaults, so Name is null and the indices are 0
    /// until set.
    /// </summary>
    public class SignalMapping
    {
        public bool SelectedForImport { get; set; }
        public int ImportedIndex { get; set; }
        public ImportAction Action { get; set; }
        public int ExistingNewIndex { get; set; }
        public string Name { get; set; }
    }

    public class ImportDialogData
    {
        public List<string> ImportedSignals { get; set; }
        public List<string> ExistingSignals { get; set; }
        public List<string> UserDefinedSignals { get; set; }
        public List<SignalMapping> SignalMappings { get; set; }

        public ImportDialogData()
        {
            ImportedSignals = new List<String>();
            ExistingSignals = new List<String>();
            UserDefinedSignals = new List<String>();
            SignalMappings = new List<SignalMapping>();
        }
    }
}
