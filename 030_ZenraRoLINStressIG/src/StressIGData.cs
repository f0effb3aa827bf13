/*
 * Keeps the stress IG's ordered list of entries, the application data, the UI selection state and
 * a table of LIN supplier IDs, and raises DataModified when entries are added, removed or moved.
 * After loading, each entry gets its back-references to this object through SetHostReferences,
 * because entry methods use them to reach channel data. Entries are created either empty or from
 * one LIN message picked in the symbol selection dialog, where both Apply and OK build the entry
 * through symbSel_OnApply. The supplier table maps IDs to names and to their sorted positions, and
 * InitLINSupplierInfo adds the wildcard key 32767 to it if that key is missing.
 */
using System.Runtime.Serialization;

namespace ZenraRo.LIN.StressIG
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using JaldaNex;
    using JaldaNex.DatabaseUtils;
    using JaldaNex.LIN;
    using JaldaNex.Serialization;
    using Vector.SymbolSelection.Controls;

    /// <summary>
    /// IG data storage
    /// </summary>
    [Serializable()]
    [Versionable(1, 0, 1)]   // v1.0.1: modified serialization format -> CANoe 8.5 (SP5) / CANalyzer 8.5 (SP7)
    internal class StressIGData : ISerializable
    {
        /// <summary>
        /// Holds the application object, the database manager and the channels; frame entries look
        /// up their channel data through it.
        /// </summary>
        private ApplicationData mAppData;
        private bool mIsActive;

        /// <summary>
        /// The list order is the order used by MoveEntryUp/MoveEntryDown and GetIndexPosition, and
        /// it is stored as Entry_0 to Entry_(n-1).
        /// </summary>
        private List<StressEntryData> mEntries;
        private uint mCurrentEntryIndex;
        private EntryViews mCurrentEntryView;

        /// <summary>
        /// Result slot for CreateEntryFromSymbolicSelection; symbSel_OnApply writes it while the
        /// dialog is open.
        /// </summary>
        private StressEntryData mSymSelEntry;

        public ApplicationData AppData { get { return mAppData; } }
        public bool ModuleActive { get { return mIsActive; } set { mIsActive = value; } }

        /// <summary>
        /// Each call wraps the live list in a new read-only view, so callers see later changes but
        /// must use AddEntry, RemoveEntry or the Move methods, which raise DataModified.
        /// </summary>
        public ReadOnlyCollection<StressEntryData> Entries { get { return new ReadOnlyCollection<StressEntryData>(mEntries); } }

        /// <summary>
        /// Index of the current entry (corresponds to selection in entry manager and entry edit control)
        /// </summary>
        public uint CurrentEntryIndex { get { return mCurrentEntryIndex; } set { mCurrentEntryIndex = value; } }

        /// <summary>
        /// Current control used for editing.
        /// </summary>
        public EntryViews CurrentEntryView { get { return mCurrentEntryView; } set { mCurrentEntryView = value; } }

        /// <summary>
        ///  Notification, model changed
        /// </summary>
        private EventHandler mDataModified;
        /// <summary>
        /// Explicit accessors over a private delegate, so that SetDirtyFlag can invoke it directly.
        /// </summary>
        public event EventHandler DataModified
        {
            add { mDataModified += value; }
            remove { mDataModified -= value; }
        }
        public void SetDirtyFlag()
        {
            // With no subscribers the notification is skipped.
            if (mDataModified != null)
            {
                mDataModified(this, new EventArgs());
            }
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="appObject"></param>
        /// <param name="dbLibMan"></param>
        /// <param name="isModuleActive"></param>
        internal StressIGData(IApplication appObject, DBLibManager dbLibMan, bool isModuleActive)
        {
            // Fresh IG: the application object is known at once, so the supplier table can be
            // filled from it right away.
            this.mAppData = new ApplicationData(appObject, dbLibMan);
            this.mEntries = new List<StressEntryData>();
            this.mIsActive = isModuleActive;

            this.InitLINSupplierInfo();
        }

        /// <summary>
        /// Deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public StressIGData(SerializationInfo info, StreamingContext context)
        {
            // The application data starts without an application object, which
            // SetApplicationObject supplies later; until then InitLINSupplierInfo may load only
            // the wildcard entry.
            this.mAppData = new ApplicationData();
            this.mEntries = new List<StressEntryData>();

            try
            {
                // GetValue throws SerializationException when the key is absent, and the catch
                // block below handles it.
                SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Entries
                if (version.IsGreaterOrEqualTo(1, 0, 0))
                {
                    Int32 numEntries = info.GetInt32("EntriesNum");
                    // Null entries are skipped, so an entry's index after loading can be lower
                    // than the Entry_i number it was stored under.
                    for (int i = 0; i < numEntries; i++)
                    {
                        StressEntryData entry = (StressEntryData)info.GetValue("Entry_" + i.ToString(), typeof(StressEntryData));
                        if (entry != null)
                        {
                            this.mEntries.Add(entry);
                        }
                    }
                }

                // UI
                if (version.IsGreaterOrEqualTo(1, 0, 1))
                {
                    // Data older than 1.0.1 has no UI fields, so index 0 and the default view are
                    // kept.
                    this.mCurrentEntryIndex = info.GetUInt32("CurrentEntryIndex");
                    this.mCurrentEntryView = (EntryViews)info.GetValue("CurrentEntryView", typeof(EntryViews));
                }

                // Deserialized entries carry no host references, and frame methods such as
                // ResolveSymbolically dereference them, so they are set before any other use.
                this.SetEntriesHostReference();

                // channels may have been added -> refresh supplier info
                this.InitLINSupplierInfo();
            }
            catch (Exception e)
            {
                // Entries read before the error are kept and still get host references and
                // supplier info, so a partial load stays usable.
                MessageBox.Show("Exception: " + e.ToString());

                this.SetEntriesHostReference();
                this.InitLINSupplierInfo();
            }
        }

        /// <summary>
        /// Fills the supplier info from the application and adds the wildcard entry for all suppliers
        /// </summary>
        private void InitLINSupplierInfo()
        {
            if (mAppData != null)
            {
                // If the application object is missing or does not implement ILINApplication, the
                // existing table is kept, or an empty one is created below.
                ILINApplication linApp = mAppData.AppObject as ILINApplication;
                if (linApp != null)
                {
                    this.mSuppliersInfo = linApp.GetLINSupplierInfos();
                }
            }

            if (this.mSuppliersInfo == null)
            {
                this.mSuppliersInfo = new SortedList<ushort, string>();
            }

            string name;
            // TryGetValue guards the Add, which would throw ArgumentException on a duplicate key,
            // because this method runs again from the supplier accessors.
            if ((this.mSuppliersInfo != null) && (!this.mSuppliersInfo.TryGetValue(32767, out name)))
            {
                this.mSuppliersInfo.Add(32767, Strings.STR_DIAG_WILDCARD);
            }
        }

        /// <summary>
        /// Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the names read in the deserialization constructor.
            info.AddValue("EntriesNum", mEntries.Count);
            for (int i = 0; i < this.mEntries.Count; i++)
            {
                info.AddValue("Entry_" + i.ToString(), this.mEntries[i], typeof(StressEntryData));
            }
            
            info.AddValue("CurrentEntryIndex", this.mCurrentEntryIndex);
            info.AddValue("CurrentEntryView", this.mCurrentEntryView);
        }

        /// <summary>
        /// Sets the application object and the database manager.
        /// </summary>
        /// <param name="appObject"></param>
        /// <param name="dbLibMan"></param>
        public void SetApplicationObject(IApplication appObject, DBLibManager dbLibMan)
        {
            this.mAppData.SetApplicationObject(appObject, dbLibMan);
        }

        /// <summary>
        /// Sets host references in case of loading a configuration
        /// </summary>
        private void SetEntriesHostReference()
        {
            // The entry is passed as its own host entry, so its frame and the frame's parts refer
            // back to it.
            foreach (StressEntryData entry in mEntries)
            {
                entry.SetHostReferences(this, entry);
            }
        }

        /// <summary>
        /// Returns 0 for the first entry and also for a null or absent entry, so 0 does not prove
        /// that the entry is in the list.
        /// </summary>
        public uint GetIndexPosition(StressEntryData entry)
        {
            uint index = 0;
            if (entry != null)
            {
                int indexPos = this.mEntries.IndexOf(entry);
                if (indexPos >= 0)
                {
                    index = (uint)indexPos;
                }
            }

            return index;
        }

        /// <summary>
        /// The new entry gets this IG as its host before it is added, and the add raises
        /// DataModified.
        /// </summary>
        public StressEntryData AddNewEntry()
        {
            StressEntryData newEntry = new StressEntryData(this);
            this.AddEntry(newEntry);

            return newEntry;
        }

        public void AddEntry(StressEntryData entry)
        {
            mEntries.Add(entry);
            this.SetDirtyFlag();
        }

        public void RemoveEntry(StressEntryData entry)
        {
            mEntries.Remove(entry);
            this.SetDirtyFlag();
        }

        /// <summary>
        /// Index 0 and out-of-range indexes are ignored; for example, with [A,B,C] and index 2, C
        /// is removed and inserted at 1, which gives [A,C,B].
        /// </summary>
        public void MoveEntryUp(int indexPosition)
        {
            // range check:
            if ((indexPosition <= 0) || (indexPosition >= mEntries.Count))
            {
                return;
            }

            StressEntryData entry = mEntries[indexPosition];

            mEntries.RemoveAt(indexPosition);
            mEntries.Insert(indexPosition - 1, entry);

            this.SetDirtyFlag();
        }

        /// <summary>
        /// The last index cannot move down, and an empty list fails the check because Count - 1 is
        /// -1.
        /// </summary>
        public void MoveEntryDown(int indexPosition)
        {
            // range check:
            if ((indexPosition < 0) || (indexPosition >= mEntries.Count - 1))
            {
                return;
            }

            StressEntryData entry = mEntries[indexPosition];

            mEntries.RemoveAt(indexPosition);
            mEntries.Insert(indexPosition + 1, entry);

            this.SetDirtyFlag();
        }

        /// <summary>
        /// Paths are deduplicated, and the first channel that uses a path supplies its name;
        /// dbNames[i] always belongs to dbPaths[i].
        /// </summary>
        private List<string> GetDatabasePathList(out List<string> dbNames)
        {
            List<string> dbPaths = new List<string>();
            dbNames = new List<string>();
            foreach (ChannelData chanData in mAppData.Channels)
            {
                if ((chanData.DatabaseObj != null) && (!dbPaths.Contains(chanData.DatabaseObj.Path)))
                {
                    dbPaths.Add(chanData.DatabaseObj.Path);
                    dbNames.Add(chanData.DatabaseObj.Name);
                }
            }
            return dbPaths;
        }

        /// <summary>
        /// Resolve symbolic entry frames and signals
        /// </summary>
        public void ResolveSymbolically()
        {
            // Each frame resets and rebuilds its names and signals, and it overwrites its expected
            // length when the current database has the frame.
            foreach (StressEntryData entry in mEntries)
            {
                entry.Frame.ResolveSymbolically();
            }
        }

        /// <summary>
        /// Returns null when there is no application object, no dialog, or no valid LIN message was
        /// chosen.
        /// </summary>
        public StressEntryData CreateEntryFromSymbolicSelection()
        {
            if ((mAppData == null) || (mAppData.AppObject == null))
            {
                return null;
            }
            SymbolSelectionDialog symbSelDlg = mAppData.AppObject.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (symbSelDlg == null)
            {
                return null;
            }

            symbSelDlg.SelectableSymbolTypes = SymbolTypes.Messages;
            symbSelDlg.Options.MultiSelect = false;
            symbSelDlg.Options.VisibleBusTypes = BusTypes.LIN;
            // Cleared first, so that a cancelled dialog with nothing applied returns null.
            this.mSymSelEntry = null;
            // Apply can create the entry while the dialog is still open; the handler is detached
            // afterwards, and a new delegate with the same target and method removes it.
            symbSelDlg.DialogApplied += new DialogAppliedEventHandler(this.SymbolSelectionDialog_DialogApplied);
            // OK applies the final selection again, and the last call decides the entry that is
            // returned.
            if (symbSelDlg.ShowDialog() == DialogResult.OK)
            {
                symbSel_OnApply(symbSelDlg.SelectedItems);
            }
            symbSelDlg.DialogApplied -= new DialogAppliedEventHandler(this.SymbolSelectionDialog_DialogApplied);

            return this.mSymSelEntry;
        }

        private void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            SymbolSelectionDialog symbolSelectionDialog = sender as SymbolSelectionDialog;
            if (symbolSelectionDialog != null)
            {
                symbSel_OnApply(symbolSelectionDialog.SelectedItems);
            }   
        }

        /// <summary>
        /// Symbol selection callback (as a result of pressing the apply button)
        /// </summary>
        /// <param name="items"></param>
        private void symbSel_OnApply(IList items)
        {
            if ((items != null) && (items.Count > 0))
            {
                // Only allow a single entry to be created.
                foreach (SymbolSelectionItem item in items)
                {
                    // The slot is reset for each item, so only the last item counts: if it fails
                    // the checks, the result is null even when an earlier item was valid.
                    this.mSymSelEntry = null;       // reset previously created entry

                    // Only LIN message items that have a non-empty database name and a message
                    // name can start an entry.
                    if (
                        (item != null)
                        && (item.BusType == JaldaNex.BusType.BusType_LIN)
                        && (item.DatabaseName != null)
                        && ("" != item.DatabaseName)
                        && (item.MessageName != null)
                        && (item.ItemType == SymbolItemType.SymbolItemType_Message))
                    {
                        mSymSelEntry = new StressEntryData(this);
                        if (mSymSelEntry != null)
                        {
                            mSymSelEntry.InitializeForSymbolicSelection(item.DatabaseName, item.MessageName);
                        }
                    }
                }
            }
        }


        private SortedList<ushort, string> mSuppliersInfo;

        public SortedList<ushort, string> LINSupplierIDs
        {
            get
            {
                // One entry or fewer means at most the wildcard was loaded, for example after
                // loading without an application object, so the table is filled again.
                if ((this.mSuppliersInfo == null) || (this.mSuppliersInfo.Count <= 1))
                {
                    this.InitLINSupplierInfo();
                }

                if (this.mSuppliersInfo != null)
                {
                    return this.mSuppliersInfo;
                }
                else
                {
                    return new SortedList<ushort, string>();
                }
            }
        }

        public string LINSupplierID2SupplierName(ushort supplierID)
        {
            if ((this.mSuppliersInfo == null) || (this.mSuppliersInfo.Count <= 1))
            {
                this.InitLINSupplierInfo();
            }

            string supplName = "";
            if (this.mSuppliersInfo != null)
            {
                // TryGetValue sets the out value to null for an unknown key, which the check below
                // turns into an empty string.
                this.mSuppliersInfo.TryGetValue(supplierID, out supplName);
            }

            if (supplName == null)
            {
                return "";
            }
            else
            {
                return supplName;
            }
        }

        /// <summary>
        /// SortedList enumerates keys in ascending order, so a position maps to a key; for example,
        /// with keys {0x0011, 0x7FFF}, index 1 gives 0x7FFF and index 2 returns false.
        /// </summary>
        public bool LINSupplierIDIndex2ID(int indexPosition, out ushort supplierID)
        {
            supplierID = 0;
            int index = 0;

            if (indexPosition < 0)
            {
                return false;
            }

            foreach(KeyValuePair<ushort, string> keyVal in this.mSuppliersInfo)
            {
                if (index == indexPosition)
                {
                    supplierID = keyVal.Key;
                    return true;
                }
                index++;
            }
            
            return false;
        }

        /// <summary>
        /// Inverse of LINSupplierIDIndex2ID; returns -1 when the ID is not in the table.
        /// </summary>
        public int LINSupplierID2Index(ushort supplierID)
        {
            int index = -1;
            int i=0;

            foreach(KeyValuePair<ushort, string> keyVal in this.mSuppliersInfo)
            {
                if (supplierID == keyVal.Key)
                {
                    index = i;
                    break; 
                }
                i++;
            }

            return index;
        }
    }
}
