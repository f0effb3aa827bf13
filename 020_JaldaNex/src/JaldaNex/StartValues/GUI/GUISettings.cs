/*
 * Keeps the stored width and visible index of each start values tree list column, topping the list
 * up to eight default entries whenever fewer are present. Both constructors end in Init, so a new
 * object and a restored one with a short or missing list alike hold at least eight entries.
 * GetObjectData writes the list under the key the restoring constructor reads. SetColumnSettings
 * and GetColumnSettings copy layout between a column and its entry, matched by handle.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JaldaNex.StartValues.Model;
using DevExpress.XtraTreeList.Columns;
using JaldaNex.Serialization;

namespace JaldaNex.StartValues.GUI
{
    [Serializable]
    [Versionable(1, 0, 0)]
    class GUISettings : ISerializable
    {
        /// <summary>
        /// Entries are found by their Handle; list position matters only to Init, which decides
        /// what to append from Count.
        /// </summary>
        private List<ColumnSettings> mColumnSettingList;

        public GUISettings()
        {
            Init();
        }

        /// <summary>
        /// The list is read only when the stored version is 1.0.0 or later; for older data the
        /// field stays null and Init builds the whole default list.
        /// </summary>
        public GUISettings(SerializationInfo info, StreamingContext context)
        {
            if (((SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion)))
                  .IsGreaterOrEqualTo(1, 0, 0))
            {
                mColumnSettingList = (List<ColumnSettings>)info.GetValue("ColumnSettings", typeof(List<ColumnSettings>));
            }

            Init();
        }

        private void Init()
        {
            if (mColumnSettingList == null)
            {
                mColumnSettingList = new List<ColumnSettings>();
            }

            // Padding goes by Count, not by which handles are present: a restored list of five
            // entries gets only the Unit, Active and Comment defaults appended, so entries must
            // keep this order.
            if (mColumnSettingList.Count < 1)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_Type, 25, 1));
            }
            if (mColumnSettingList.Count < 2)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_ConfiguredValueObject, 142, 2));
            }
            if (mColumnSettingList.Count < 3)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_PhysicalValue, 130, 3));
            }
            if (mColumnSettingList.Count < 4)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_RawValue, 84, 5));
            }
            if (mColumnSettingList.Count < 5)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_Symbol, 120, 6));
            }
            if (mColumnSettingList.Count < 6)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_Unit, 70, 4));
            }
            if (mColumnSettingList.Count < 7)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_Active, 53, 0));
            }
            if (mColumnSettingList.Count < 8)
            {
                mColumnSettingList.Add(new ColumnSettings(StartValuesModel.Handle_Comment, 198, 7));
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColumnSettings", mColumnSettingList);
        }

        internal bool SetColumnSettings(TreeListColumn column, int columnHandle)
        {
            // Linear search: if two entries share a handle only the first is updated, and false is
            // returned with nothing changed when no entry matches.
            foreach (ColumnSettings columnSetting in mColumnSettingList)
            {
                if (columnSetting.Handle == columnHandle)
                {
                    columnSetting.Width = column.Width;
                    columnSetting.VisibleIndex = column.VisibleIndex;
                    return true;
                }
            }

            return false;
        }

        internal bool GetColumnSettings(TreeListColumn column, int columnHandle)
        {
            foreach (ColumnSettings columnSetting in mColumnSettingList)
            {
                if (columnSetting.Handle == columnHandle)
                {
                    column.Width = columnSetting.Width;
                    column.VisibleIndex = columnSetting.VisibleIndex;
                    return true;
                }
            }

            return false;
        }
    }
}
