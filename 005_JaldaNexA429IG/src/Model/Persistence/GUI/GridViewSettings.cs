/*
 * Stores saved layouts for the columns of a grid view, keyed by a caller-chosen persistent key.
 * AddColumn snapshots columns into a dictionary. GetObjectData copies that dictionary into a list
 * of key/value pairs for storage, and after loading, OnDeserialization copies the list back into
 * the dictionary. ApplySettings reads from the list and matches each entry to a column by key.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Util;
using JaldaNex.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace JaldaNex.A429.IG.Model.Persistence.GUI
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class GridViewSettings : ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Lookup from persistent key to settings, filled by AddColumn or by OnDeserialization.
        /// </summary>
        private Dictionary<string, GridColumnSettings> mHandleToColumnSettings = new Dictionary<string, GridColumnSettings>();

        /// <summary>
        /// Stored form of the dictionary: refilled from it in GetObjectData and read back by the
        /// deserialization constructor.
        /// </summary>
        private List<SerializeableKeyValuePair<GridColumnSettings>> mEntries = new List<SerializeableKeyValuePair<GridColumnSettings>>();

        public GridViewSettings()
            : base()
        {
        }

        /// <summary>
        /// deserialization version
        /// </summary>
        public GridViewSettings(SerializationInfo info, StreamingContext context)
            : base()
        {
            //ignore or accept warning about serialization version
            if (info.ReadSerializationVersion(typeof(GridViewSettings)).IsGreaterOrEqualTo(1, 0, 0))
            {
                // Only the list is restored here; the dictionary stays empty until
                // OnDeserialization runs after the object graph has been loaded.
                mEntries = (List<SerializeableKeyValuePair<GridColumnSettings>>)info.GetValue("ColumnSettings", typeof(List<SerializeableKeyValuePair<GridColumnSettings>>));
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The list is cleared and refilled on each save, so it matches the dictionary as it is
            // at that moment.
            mEntries.Clear();
            foreach (string handle in mHandleToColumnSettings.Keys)
            {
                mEntries.Add(new SerializeableKeyValuePair<GridColumnSettings>(handle, mHandleToColumnSettings[handle]));
            }
            info.AddValue("ColumnSettings", mEntries);
        }

        public void OnDeserialization(object sender)
        {
            foreach (var entry in mEntries)
            {
                // Indexer assignment means a duplicate key in the list keeps the later entry
                // instead of throwing.
                mHandleToColumnSettings[entry.Key] = entry.Value;
            }
        }

        public void Clear()
        {
            mHandleToColumnSettings.Clear();
            mEntries.Clear();
        }

        public bool IsEmpty()
        {
            return !mHandleToColumnSettings.Any();
        }

        [SuppressMessage("Microsoft.Design", "CA1062")] // False positive
        public void AddColumn(GridColumn column, string persistentKey)
        {
            if (column == null)
                throw new ArgumentNullException("column must not be null!");
            if (persistentKey == null)
                throw new ArgumentNullException("persistentKey must not be null!");

            // Adding an existing key again replaces its earlier snapshot.
            if (mHandleToColumnSettings.ContainsKey(persistentKey))
            {
                mHandleToColumnSettings.Remove(persistentKey);
            }
            mHandleToColumnSettings.Add(persistentKey, new GridColumnSettings(column));
        }

        internal void ApplySettings(List<Tuple<string, GridColumn>> persistentKeyAndColumnList)
        {
            // Entries are applied in ascending order of their saved visible index. An entry whose
            // key matches no column is skipped, and if the list holds the same key twice, Find
            // uses the first match.
            foreach (SerializeableKeyValuePair<GridColumnSettings> entry in mEntries.OrderBy(entry => entry.Value.VisibleIndex))
            {
                Tuple<string, GridColumn> pair = persistentKeyAndColumnList.Find(candidate => (candidate.Item1 == entry.Key));
                if (pair != null)
                {
                    entry.Value.ApplyTo(pair.Item2);
                }
            }
        }
    }
}
