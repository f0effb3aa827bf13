/*
 * Holds one DevExpress grid column's layout so it can be saved and later applied to a column:
 * handle, visible index, visibility, width, sort order and sort index. Instances come either from
 * a live GridColumn or from a record. GetObjectData writes them back, and ApplyTo pushes them onto
 * a column.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using System;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.Persistence.GUI
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class GridColumnSettings : ISerializable
    {
        /// <summary>
        /// Keys used both when writing and when reading; changing one breaks loading of records
        /// saved with the old key.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string ColumnHandle = "ColumnHandle";
            internal static readonly string VisibleIndex = "VisibleIndex";
            internal static readonly string Visible = "Visible";
            internal static readonly string SortIndex = "SortIndex";
            internal static readonly string Width = "Width";
            internal static readonly string SortOrder = "SortOrder";
        }

        internal int VisibleIndex { get; private set; }
        internal bool Visible { get; private set; }
        internal int SortIndex { get; private set; }
        internal int Width { get; private set; }
        internal ColumnSortOrder SortOrder { get; private set; }

        /// <summary>
        /// Copied from the column and stored, but ApplyTo does not write it back.
        /// </summary>
        public int ColumnHandle { get; private set; }

        /// <summary>
        /// initialize from real GridColumns
        /// </summary>
        public GridColumnSettings(GridColumn column)
        {
            ColumnHandle = column.ColumnHandle;
            VisibleIndex = column.VisibleIndex;
            Visible = column.Visible;
            Width = column.Width;
            SortOrder = column.SortOrder;
            SortIndex = column.SortIndex;
        }

        /// <summary>
        /// Fields are read only when the stored version is 1.0.0 or later; otherwise every property
        /// keeps its type default, such as 0 or false.
        /// </summary>
        public GridColumnSettings(SerializationInfo info, StreamingContext context)
        {
            // ignore warnings about Invalid Serialization Version
            if (info.ReadSerializationVersion(typeof(GridColumnSettings)).IsGreaterOrEqualTo(1, 0, 0))
            {
                ColumnHandle = info.GetInt32(PersistenceNames.ColumnHandle);
                VisibleIndex = info.GetInt32(PersistenceNames.VisibleIndex);
                Visible = info.GetBoolean(PersistenceNames.Visible);
                Width = info.GetInt32(PersistenceNames.Width);
                // SortOrder is stored as an int by GetObjectData and cast back to the enum here.
                SortOrder = (ColumnSortOrder)info.GetInt32(PersistenceNames.SortOrder);
                SortIndex = info.GetInt32(PersistenceNames.SortIndex);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)context.Context;

            info.AddValue(PersistenceNames.ColumnHandle, ColumnHandle);
            info.AddValue(PersistenceNames.VisibleIndex, VisibleIndex);
            info.AddValue(PersistenceNames.Visible, Visible);
            info.AddValue(PersistenceNames.Width, Width);
            info.AddValue(PersistenceNames.SortOrder, (int)SortOrder);
            info.AddValue(PersistenceNames.SortIndex, SortIndex);
        }

        /// <summary>
        /// Throws for a null column. ColumnHandle is not applied, so only position, visibility,
        /// width and sorting change on the target.
        /// </summary>
        public void ApplyTo(GridColumn column)
        {
            if (column == null)
                throw new ArgumentNullException("column must not be null!");

            column.VisibleIndex = VisibleIndex;
            column.Visible = Visible;
            column.Width = Width;
            column.SortIndex = SortIndex;
            column.SortOrder = SortOrder;
        }
    }
}
