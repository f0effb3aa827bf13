/*
 * Saves and restores the layout of each device view's property grid: the row header width and
 * whether each of six known category rows is expanded. Keys carry the device-view index as a
 * suffix (for example "RowHeaderWidth_0" or "CatRow_General_0"). GetObjectData reads live grid
 * controls when a parent with a device view manager is set, and otherwise writes the values held
 * in the fields. The deserialization constructor fills those fields and leaves the parent null.
 * Apply then attaches a parent and pushes the stored values into its controls, matching them by
 * index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using DevExpress.XtraVerticalGrid.Rows;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.MainView;
using DevExpress.XtraVerticalGrid;

namespace ZenraRo.XCPConfigurator.Persistency
{
    /// <summary>
    /// The category-row keys are read only when the stream's source version is at least 1.0.1;
    /// older streams provide widths only.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    class VDeviceViewPersistency : ISerializable
    {
        #region private enum

        /// <summary>
        /// Used as the second index of mCatRowExpandedList; CatRowCount follows SysVarSettings = 5,
        /// so it equals 6, the column count.
        /// </summary>
        private enum CatRows
        {
            General         = 0,
            ProtSettings    = 1,
            DaqSettings     = 2,
            SecSettings     = 3,
            ConSettings     = 4,
            SysVarSettings  = 5,
            CatRowCount
        };

        #endregion

        #region private members

        /// <summary>
        /// Set by the public constructor or by Apply and null after deserialization; whether it is
        /// null decides which branch GetObjectData takes.
        /// </summary>
        private VMainControl            mParent;

        /// <summary>
        /// Holds the number of views read from the stream; it stays 0 when the object is built from
        /// a live parent.
        /// </summary>
        private int                     mDeviceViewCount;

        /// <summary>
        /// Row header width per device view, indexed by the view's position.
        /// </summary>
        private int[]                   mRowHeaderWidthList;

        /// <summary>
        /// Expanded flags indexed as [view, CatRows value].
        /// </summary>
        private bool[,]                 mCatRowExpandedList;     

        #endregion

        #region ctor

        /// <summary>
        /// With a live parent the fields stay empty, because GetObjectData reads the grid controls
        /// directly.
        /// </summary>
        public VDeviceViewPersistency(VMainControl parent)
        {
            mParent = parent;
            mDeviceViewCount        = 0;
            mRowHeaderWidthList     = null;
            mCatRowExpandedList     = null;
        }

        #endregion

        #region protected ctor

        protected VDeviceViewPersistency(SerializationInfo info, StreamingContext context)
        {
            mParent = null;
            mDeviceViewCount = 0;
            mRowHeaderWidthList = null;
            mCatRowExpandedList = null;

            // version handling
            SerializationVersion
                sourceVersion   = (SerializationVersion)
                    info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // This key and every RowHeaderWidth_i key are required: SerializationInfo.GetValue
            // throws SerializationException when a name is missing.
            mDeviceViewCount =
                (int)info.GetValue("DeviceViewCount", typeof(int));

            // With a count of 0 both arrays are empty and Apply changes nothing.
            mRowHeaderWidthList = new int[mDeviceViewCount];
            mCatRowExpandedList = new bool[mDeviceViewCount, (int)CatRows.CatRowCount];
            // Every flag starts as true, so any category whose key is absent, as in streams older
            // than 1.0.1, is restored expanded.
            for (int i = 0; i < mDeviceViewCount; i++ )
            {
                for (int j = 0; j < (int) CatRows.CatRowCount; j++)
                {
                    mCatRowExpandedList[i, j] = true;
                }
            }

            for (int i = 0; i < mDeviceViewCount; i++)
            {
                mRowHeaderWidthList[i] = 
                    (int)info.GetValue("RowHeaderWidth_" + i.ToString(), typeof(int));

                if (sourceVersion.IsGreaterOrEqualTo(
                        SerializationVersion.MakeVersion(1, 0, 1)))
                {
                    // Entries are enumerated instead of fetched by name, so a missing flag keeps
                    // its default rather than throwing. The scan repeats once per view; view 1,
                    // for example, matches "CatRow_General_1" and the other five keys with suffix
                    // 1.
                    foreach (SerializationEntry entry in info)
                    {
                        if (entry.Name.Equals("CatRow_General_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int) CatRows.General] =
                                (bool) info.GetValue("CatRow_General_" + i.ToString(), typeof (bool));
                            continue;
                        }

                        if (entry.Name.Equals("CatRow_ProtSettings_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int)CatRows.ProtSettings] =
                                (bool)info.GetValue("CatRow_ProtSettings_" + i.ToString(), typeof(bool));
                            continue;
                        }
                        if (entry.Name.Equals("CatRow_DaqSettings_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int)CatRows.DaqSettings] =
                                (bool)info.GetValue("CatRow_DaqSettings_" + i.ToString(), typeof(bool));
                            continue;
                        }
                        if (entry.Name.Equals("CatRow_SecSettings_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int)CatRows.SecSettings] =
                                (bool)info.GetValue("CatRow_SecSettings_" + i.ToString(), typeof(bool));
                            continue;
                        }
                        if (entry.Name.Equals("CatRow_ConSettings_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int)CatRows.ConSettings] =
                                (bool)info.GetValue("CatRow_ConSettings_" + i.ToString(), typeof(bool));
                            continue;
                        }
                        if (entry.Name.Equals("CatRow_SysVarSettings_" + i.ToString()))
                        {
                            mCatRowExpandedList[i, (int)CatRows.SysVarSettings] =
                                (bool)info.GetValue("CatRow_SysVarSettings_" + i.ToString(), typeof(bool));
                            continue;
                        }
                    }
                }
            }
        }

        #endregion

        #region ISerializable Member

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            if ((mParent != null) && 
                (mParent.DeviceViewManager != null))
            {
                // The caller must place a SerializationVersion in the streaming context; it
                // selects which device view controls count as compatible.
                SerializationVersion targetVer = (SerializationVersion)context.Context;
                VXcpPersistencyVersion targetPersistencyVersion = 
                    VXcpPersistencyVersionManager.Instance.GetTargetVersion(targetVer);

                List<PropertyGridControl> deviceViewControls = 
                    VXcpPersistencyHelper.Instance.GetCompatibleDeviceViewControls(
                    targetPersistencyVersion, mParent.DeviceViewManager);


                // The count written is the size of the filtered list, so index i in every key is a
                // position in that list. Apply later resolves that index through
                // DeviceViewManager.GetControl(i).
                info.AddValue("DeviceViewCount", deviceViewControls.Count);

                for (int i = 0; i < deviceViewControls.Count; i++)
                {
                    PropertyGridControl control = deviceViewControls[i];
                    info.AddValue("RowHeaderWidth_" + i.ToString(), control.RowHeaderWidth);

                    // Only top-level category rows and their direct child category rows are
                    // visited; deeper levels are not written.
                    foreach (BaseRow row in control.Rows)
                    {
                        CategoryRow catRow = row as CategoryRow;
                        if (catRow == null)
                        {
                            continue;
                        }

                        // A row whose caption matches none of the six categories writes nothing.
                        AddValueForCatRow(info, catRow, i);

                        foreach (BaseRow node in catRow.ChildRows)
                        {
                            CategoryRow childCatRow = node as CategoryRow;
                            if (childCatRow == null)
                            {
                                continue;
                            }

                            AddValueForCatRow(info, childCatRow, i);
                        }
                    }
                }
            }
            else
            {
                // persitence mode used to save and restore without open workspace
                info.AddValue("DeviceViewCount", mDeviceViewCount);

                // All six category flags are written as true here, and mCatRowExpandedList is not
                // consulted in this branch.
                for (int i = 0; i < mDeviceViewCount; i++)
                {
                    info.AddValue("RowHeaderWidth_" + i.ToString(), mRowHeaderWidthList[i]);

                    // default CatRows values
                    info.AddValue("CatRow_General_" + i.ToString(), true);
                    info.AddValue("CatRow_ProtSettings_" + i.ToString(), true);
                    info.AddValue("CatRow_DaqSettings_" + i.ToString(), true);
                    info.AddValue("CatRow_SecSettings_" + i.ToString(), true);
                    info.AddValue("CatRow_ConSettings_" + i.ToString(), true);
                    info.AddValue("CatRow_SysVarSettings_" + i.ToString(), true);
                }
            }
        }

        /// <summary>
        /// The parent and its DeviceViewManager must be non-null. Any index with no control is
        /// skipped, and rows are walked to the same two levels that GetObjectData writes.
        /// </summary>
        public void Apply(VMainControl parent)
        {
            mParent = parent;

            for (int i = 0; i < mDeviceViewCount; i++)
            {
                PropertyGridControl control = mParent.DeviceViewManager.GetControl(i);
                if (control == null)
                {
                    continue;
                }

                // Row header width for this device view.
                control.RowHeaderWidth = mRowHeaderWidthList[i];

                foreach (BaseRow row in control.Rows)
                {
                    CategoryRow catRow = row as CategoryRow;
                    if (catRow == null)
                    {
                        continue;
                    }

                    ApplyValueForCatRow(catRow, i);

                    foreach (BaseRow node in catRow.ChildRows)
                    {
                        CategoryRow childCatRow = node as CategoryRow;
                        if (childCatRow == null)
                        {
                            continue;
                        }

                        ApplyValueForCatRow(childCatRow, i);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the row caption with the six resource strings and writes the first match only.
        /// For example, caption StrDevCatDaqSettings at index 2 writes "CatRow_DaqSettings_2" =
        /// catRow.Expanded. Two rows with the same caption in one view would add the same name
        /// twice, which makes SerializationInfo.AddValue throw SerializationException.
        /// </summary>
        private void AddValueForCatRow(SerializationInfo info, CategoryRow catRow, int deviceIndex)
        {
            if (catRow.Properties.Caption == Resources.StrDevCatGeneral)
            {
                info.AddValue("CatRow_General_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }


            if (catRow.Properties.Caption == Resources.StrDevCatProtSettings)
            {
                info.AddValue("CatRow_ProtSettings_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatDaqSettings)
            {
                info.AddValue("CatRow_DaqSettings_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatSecSettings)
            {
                info.AddValue("CatRow_SecSettings_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatConnectionSettings)
            {
                info.AddValue("CatRow_ConSettings_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatSysVarSettings)
            {
                info.AddValue("CatRow_SysVarSettings_" + deviceIndex.ToString(), catRow.Expanded);
                return;
            }

        }


        /// <summary>
        /// Mirrors AddValueForCatRow. It uses the same caption matching and reads the flag from the
        /// column of mCatRowExpandedList that matches the caption.
        /// </summary>
        private void ApplyValueForCatRow(CategoryRow catRow, int deviceIndex)
        {
            if (catRow.Properties.Caption == Resources.StrDevCatGeneral)
            {
                catRow.Expanded = 
                    mCatRowExpandedList[deviceIndex, (int)CatRows.General];
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatProtSettings)
            {
                catRow.Expanded =
                    mCatRowExpandedList[deviceIndex, (int)CatRows.ProtSettings];
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatDaqSettings)
            {
                catRow.Expanded =
                    mCatRowExpandedList[deviceIndex, (int)CatRows.DaqSettings];
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatSecSettings)
            {
                catRow.Expanded =
                    mCatRowExpandedList[deviceIndex, (int)CatRows.SecSettings];
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatConnectionSettings)
            {
                catRow.Expanded =
                    mCatRowExpandedList[deviceIndex, (int)CatRows.ConSettings];
                return;
            }

            if (catRow.Properties.Caption == Resources.StrDevCatSysVarSettings)
            {
                catRow.Expanded =
                    mCatRowExpandedList[deviceIndex, (int)CatRows.SysVarSettings];
                return;
            }
        }
        #endregion
    }
}
