using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Views.SignalView;
using ZenraRo.XCPConfigurator.Properties;
using DevExpress.Data;

namespace ZenraRo.XCPConfigurator.Persistency
{
    [Serializable]
    [Versionable(1, 0, 3)]
    class VSignalViewPersistency : ISerializable
    {
        private bool mColNameVisible;
        private bool mColAutoReadVisible;
        private bool mColMeasurementMethodVisible;
        private bool mColMeasurementCycleVisible;
        private bool mColCommentVisible;
        private bool mColSignalGroupNameVisible;
        private bool mColAddressVisible;
        private bool mColEnabledVisible;
        private bool mColValueVisible;

        private int mColNameIndex;
        private int mColAutoReadIndex;
        private int mColMeasurementMethodIndex;
        private int mColMeasurementCycleIndex;
        private int mColCommentIndex;
        private int mColSignalGroupNameIndex;
        private int mColAddressIndex;
        private int mColEnabledIndex;
        private int mColValueIndex;

        private int mColNameWidth;
        private int mColAutoReadWidth;
        private int mColMeasurementMethodWidth;
        private int mColMeasurementCycleWidth;
        private int mColCommentWidth;
        private int mColSignalGroupNameWidth;
        private int mColAddressWidth;
        private int mColEnabledWidth;
        private int mColValueWidth;

        private string mActiveFilterString;
        private string mSortInfo;
        private int mScrollbarposition;

        VSignalGridControl mParentControl;

        public VSignalViewPersistency(VSignalGridControl parentControl)
        {
            mParentControl = parentControl;
            mColNameVisible = mParentControl.ColName.Visible;
            mColAutoReadVisible = mParentControl.ColAutoRead.Visible;
            mColMeasurementMethodVisible = mParentControl.ColMeasurementMethod.Visible;
            mColMeasurementCycleVisible = mParentControl.ColMeasurementCycle.Visible;
            mColCommentVisible = mParentControl.ColComment.Visible;
            mColSignalGroupNameVisible = mParentControl.ColSignalGroupName.Visible;
            mColAddressVisible = mParentControl.ColAddress.Visible;
            mColEnabledVisible = mParentControl.ColEnabled.Visible;
            mColValueVisible = mParentControl.ColValue.Visible;

            mColNameIndex = mParentControl.ColName.VisibleIndex;
            mColAutoReadIndex = mParentControl.ColAutoRead.VisibleIndex;
            mColMeasurementMethodIndex = mParentControl.ColMeasurementMethod.VisibleIndex;
            mColMeasurementCycleIndex = mParentControl.ColMeasurementCycle.VisibleIndex;
            mColCommentIndex = mParentControl.ColComment.VisibleIndex;
            mColSignalGroupNameIndex = mParentControl.ColSignalGroupName.VisibleIndex;
            mColAddressIndex = mParentControl.ColAddress.VisibleIndex;
            mColEnabledIndex = mParentControl.ColEnabled.VisibleIndex;
            mColValueIndex = mParentControl.ColValue.VisibleIndex;

            mColNameWidth = mParentControl.ColName.Width;
            mColAutoReadWidth = mParentControl.ColAutoRead.Width;
            mColMeasurementMethodWidth = mParentControl.ColMeasurementMethod.Width;
            mColMeasurementCycleWidth = mParentControl.ColMeasurementCycle.Width;
            mColCommentWidth = mParentControl.ColComment.Width;
            mColSignalGroupNameWidth = mParentControl.ColSignalGroupName.Width;
            mColAddressWidth = mParentControl.ColAddress.Width;
            mColEnabledWidth = mParentControl.ColEnabled.Width;
            mColValueWidth = mParentControl.ColValue.Width;

            mActiveFilterString = mParentControl.SignalView.ActiveFilterString;
            mSortInfo = string.Empty;
            mScrollbarposition = mParentControl.SignalView.TopRowIndex;
        }

        protected VSignalViewPersistency(SerializationInfo info, StreamingContext context)
        {
            mParentControl = null;

            mActiveFilterString = string.Empty;
            mSortInfo = string.Empty;
            mScrollbarposition = 0;

            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            mColNameVisible = (bool)info.GetValue("ColName_Visible", typeof(bool));
            mColAutoReadVisible = (bool)info.GetValue("ColAutoRead_Visible", typeof(bool));
            mColMeasurementMethodVisible = (bool)info.GetValue("ColMeasurementMethod_Visible", typeof(bool));
            mColMeasurementCycleVisible = (bool)info.GetValue("ColMeasurementCycle_Visible", typeof(bool));
            mColCommentVisible = (bool)info.GetValue("ColComment_Visible", typeof(bool));
            mColSignalGroupNameVisible = (bool)info.GetValue("ColSignalGroupName_Visible", typeof(bool));
            mColAddressVisible = (bool)info.GetValue("ColAddress_Visible", typeof(bool));
            mColEnabledVisible = (bool)info.GetValue("ColEnabled_Visible", typeof(bool));

            mColNameIndex = (int)info.GetValue("ColName_Index", typeof(int));
            mColAutoReadIndex = (int)info.GetValue("ColAutoRead_Index", typeof(int));
            mColMeasurementMethodIndex = (int)info.GetValue("ColMeasurementMethod_Index", typeof(int));
            mColMeasurementCycleIndex = (int)info.GetValue("ColMeasurementCycle_Index", typeof(int));
            mColCommentIndex = (int)info.GetValue("ColComment_Index", typeof(int));
            mColSignalGroupNameIndex = (int)info.GetValue("ColSignalGroupName_Index", typeof(int));
            mColAddressIndex = (int)info.GetValue("ColAddress_Index", typeof(int));
            mColEnabledIndex = (int)info.GetValue("ColEnabled_Index", typeof(int));

            mColNameWidth = (int)info.GetValue("ColName_Width", typeof(int));
            mColAutoReadWidth = (int)info.GetValue("ColAutoRead_Width", typeof(int));
            mColMeasurementMethodWidth = (int)info.GetValue("ColMeasurementMethod_Width", typeof(int));
            mColMeasurementCycleWidth = (int)info.GetValue("ColMeasurementCycle_Width", typeof(int));
            mColCommentWidth = (int)info.GetValue("ColComment_Width", typeof(int));
            mColSignalGroupNameWidth = (int)info.GetValue("ColSignalGroupName_Width", typeof(int));
            mColAddressWidth = (int)info.GetValue("ColAddress_Width", typeof(int));
            mColEnabledWidth = (int)info.GetValue("ColEnabled_Width", typeof(int));

            if (version.IsGreaterOrEqualTo(SerializationVersion.MakeVersion(1, 0, 2)))
            {
                mActiveFilterString = (string)info.GetValue("ActiveColumnsFilter", typeof(string));
                mScrollbarposition = (int)info.GetValue("ScrollbarPosition", typeof(int));
                SerializationInfoEnumerator i = info.GetEnumerator();
                while (i.MoveNext())
                {
                    SerializationEntry entry = i.Current;
                    if (entry.Name.Equals("ColumnSortInfo"))
                    {
                        mSortInfo = (string)info.GetValue("ColumnSortInfo", typeof(string));
                    }
                }
            }

            if (version.IsGreaterOrEqualTo(SerializationVersion.MakeVersion(1, 0, 3)))
            {
                mColValueVisible = (bool)info.GetValue("ColValue_Visible", typeof(bool));
                mColValueIndex = (int)info.GetValue("ColValue_Index", typeof(int));
                mColValueWidth = (int)info.GetValue("ColValue_Width", typeof(int));

            }
            else
            {
                // Defaults.
                mColValueVisible = true;
                mColValueIndex = -1;
                mColValueWidth = -1;
            }

        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColName_Visible", (mParentControl != null && mParentControl.ColName != null) ? mParentControl.ColName.Visible : mColNameVisible);
            info.AddValue("ColAutoRead_Visible", (mParentControl != null && mParentControl.ColAutoRead != null) ? mParentControl.ColAutoRead.Visible : mColAutoReadVisible);
            info.AddValue("ColMeasurementMethod_Visible", (mParentControl != null && mParentControl.ColMeasurementMethod != null) ? mParentControl.ColMeasurementMethod.Visible : mColMeasurementMethodVisible);
            info.AddValue("ColMeasurementCycle_Visible", (mParentControl != null && mParentControl.ColMeasurementCycle != null) ? mParentControl.ColMeasurementCycle.Visible : mColMeasurementCycleVisible);
            info.AddValue("ColComment_Visible", (mParentControl != null && mParentControl.ColComment != null) ? mParentControl.ColComment.Visible : mColCommentVisible);
            info.AddValue("ColSignalGroupName_Visible", (mParentControl != null && mParentControl.ColSignalGroupName != null) ? mParentControl.ColSignalGroupName.Visible : mColSignalGroupNameVisible);
            info.AddValue("ColAddress_Visible", (mParentControl != null && mParentControl.ColAddress != null) ? mParentControl.ColAddress.Visible : mColAddressVisible);
            info.AddValue("ColEnabled_Visible", (mParentControl != null && mParentControl.ColEnabled != null) ? mParentControl.ColEnabled.Visible : mColEnabledVisible);
            info.AddValue("ColValue_Visible", (mParentControl != null && mParentControl.ColValue != null) ? mParentControl.ColValue.Visible : mColValueVisible);

            info.AddValue("ColName_Index", (mParentControl != null && mParentControl.ColName != null) ? mParentControl.ColName.VisibleIndex : mColNameIndex);
            info.AddValue("ColAutoRead_Index", (mParentControl != null && mParentControl.ColAutoRead != null) ? mParentControl.ColAutoRead.VisibleIndex : mColAutoReadIndex);
            info.AddValue("ColMeasurementMethod_Index", (mParentControl != null && mParentControl.ColMeasurementMethod != null) ? mParentControl.ColMeasurementMethod.VisibleIndex : mColMeasurementMethodIndex);
            info.AddValue("ColMeasurementCycle_Index", (mParentControl != null && mParentControl.ColMeasurementCycle != null) ? mParentControl.ColMeasurementCycle.VisibleIndex : mColMeasurementCycleIndex);
            info.AddValue("ColComment_Index", (mParentControl != null && mParentControl.ColComment != null) ? mParentControl.ColComment.VisibleIndex : mColCommentIndex);
            info.AddValue("ColSignalGroupName_Index", (mParentControl != null && mParentControl.ColSignalGroupName != null) ? mParentControl.ColSignalGroupName.VisibleIndex : mColSignalGroupNameIndex);
            info.AddValue("ColAddress_Index", (mParentControl != null && mParentControl.ColAddress != null) ? mParentControl.ColAddress.VisibleIndex : mColAddressIndex);
            info.AddValue("ColEnabled_Index", (mParentControl != null && mParentControl.ColEnabled != null) ? mParentControl.ColEnabled.VisibleIndex : mColEnabledIndex);
            info.AddValue("ColValue_Index", (mParentControl != null && mParentControl.ColValue != null) ? mParentControl.ColValue.VisibleIndex : mColValueIndex);

            info.AddValue("ColName_Width", (mParentControl != null && mParentControl.ColName != null) ? mParentControl.ColName.Width : mColNameWidth);
            info.AddValue("ColAutoRead_Width", (mParentControl != null && mParentControl.ColAutoRead != null) ? mParentControl.ColAutoRead.Width : mColAutoReadWidth);
            info.AddValue("ColMeasurementMethod_Width", (mParentControl != null && mParentControl.ColMeasurementMethod != null) ? mParentControl.ColMeasurementMethod.Width : mColMeasurementMethodWidth);
            info.AddValue("ColMeasurementCycle_Width", (mParentControl != null && mParentControl.ColMeasurementCycle != null) ? mParentControl.ColMeasurementCycle.Width : mColMeasurementCycleWidth);
            info.AddValue("ColComment_Width", (mParentControl != null && mParentControl.ColComment != null) ? mParentControl.ColComment.Width : mColCommentWidth);
            info.AddValue("ColSignalGroupName_Width", (mParentControl != null && mParentControl.ColSignalGroupName != null) ? mParentControl.ColSignalGroupName.Width : mColSignalGroupNameWidth);
            info.AddValue("ColAddress_Width", (mParentControl != null && mParentControl.ColAddress != null) ? mParentControl.ColAddress.Width : mColAddressWidth);
            info.AddValue("ColEnabled_Width", (mParentControl != null && mParentControl.ColEnabled != null) ? mParentControl.ColEnabled.Width : mColEnabledWidth);
            info.AddValue("ColValue_Width", (mParentControl != null && mParentControl.ColValue != null) ? mParentControl.ColValue.Width : mColValueWidth);

            info.AddValue("ActiveColumnsFilter", mParentControl != null && mParentControl.SignalView != null ? mParentControl.SignalView.ActiveFilterString : mActiveFilterString);

            if (mParentControl != null && mParentControl.SignalView != null)
            {
#if DEBUG
                if (mParentControl.SignalView.SortInfo.Count > 1)
                {
                    throw new Exception("only one column for sorting should be supported.");
                }
#endif
                StringBuilder sortInfoStr = new StringBuilder();
                if (mParentControl.SignalView.SortInfo.Count == 1)
                {
                    sortInfoStr.Append(mParentControl.SignalView.SortInfo[0].Column.VisibleIndex);
                    sortInfoStr.Append(";");
                    if (mParentControl.SignalView.SortInfo[0].SortOrder == ColumnSortOrder.Ascending)
                    {
                        sortInfoStr.Append("1");
                    }
                    else if (mParentControl.SignalView.SortInfo[0].SortOrder == ColumnSortOrder.Descending)
                    {
                        sortInfoStr.Append("2");
                    }
                    info.AddValue("ColumnSortInfo", sortInfoStr.ToString());
                }
            }
            else
            {
                info.AddValue("ColumnSortInfo", mSortInfo);
            }

            info.AddValue("ScrollbarPosition", mParentControl != null && mParentControl.SignalView != null ? mParentControl.SignalView.TopRowIndex : mScrollbarposition);
        }

        public void Apply(VSignalGridControl parentControl)
        {
            mParentControl = parentControl;

            //Show columns first.
            mParentControl.ColName.Visible = mColNameVisible;
            mParentControl.ColAutoRead.Visible = mColAutoReadVisible;
            mParentControl.ColMeasurementMethod.Visible = mColMeasurementMethodVisible;
            mParentControl.ColMeasurementCycle.Visible = mColMeasurementCycleVisible;
            mParentControl.ColComment.Visible = mColCommentVisible;
            mParentControl.ColSignalGroupName.Visible = mColSignalGroupNameVisible;
            mParentControl.ColAddress.Visible = mColAddressVisible;
            mParentControl.ColEnabled.Visible = mColEnabledVisible;
            mParentControl.ColValue.Visible = mColValueVisible;

            //Apply index.
            mParentControl.ColName.VisibleIndex = mColNameIndex;
            mParentControl.ColAutoRead.VisibleIndex = mColAutoReadIndex;
            mParentControl.ColMeasurementMethod.VisibleIndex = mColMeasurementMethodIndex;
            mParentControl.ColMeasurementCycle.VisibleIndex = mColMeasurementCycleIndex;
            mParentControl.ColComment.VisibleIndex = mColCommentIndex;
            mParentControl.ColSignalGroupName.VisibleIndex = mColSignalGroupNameIndex;
            mParentControl.ColAddress.VisibleIndex = mColAddressIndex;
            mParentControl.ColEnabled.VisibleIndex = mColEnabledIndex;
            if (mColValueWidth != -1) // Work around: there are some compatibility issues under CANalyzer.
            {
                mParentControl.ColValue.VisibleIndex = mColValueIndex;
            }

            //Apply width.
            mParentControl.ColName.Width = mColNameWidth;
            mParentControl.ColAutoRead.Width = mColAutoReadWidth;
            mParentControl.ColMeasurementMethod.Width = mColMeasurementMethodWidth;
            mParentControl.ColMeasurementCycle.Width = mColMeasurementCycleWidth;
            mParentControl.ColComment.Width = mColCommentWidth;
            mParentControl.ColSignalGroupName.Width = mColSignalGroupNameWidth;
            mParentControl.ColAddress.Width = mColAddressWidth;
            mParentControl.ColEnabled.Width = mColEnabledWidth;
            if (mColValueWidth != -1) // Work around: there are some compatibility issues under CANalyzer.
            {
                mParentControl.ColValue.Width = mColValueWidth;
            }

            //Apply filter on columns and contents of the signal view.
            mParentControl.SignalView.ActiveFilterString = mActiveFilterString;

            //Hide or show parameters according to the filter "Enabled = True" which was restored.
            if (mActiveFilterString != string.Empty && mActiveFilterString.Contains("[Enabled] = True"))
            {
                string filterString = string.Empty;
                if (mParentControl.SignalView.ActiveFilter.Count > 0)
                {
                    foreach (DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo viewColFilterInfo in mParentControl.SignalView.ActiveFilter)
                    {
                        if (viewColFilterInfo.Column == mParentControl.ColEnabled)
                        {
                            if (viewColFilterInfo.Filter == null)
                            {
                                break;
                            }
                            filterString = viewColFilterInfo.Filter.FilterString;
                            break;
                        }
                    }
                }

                mParentControl.SetConfiguredParametersVisibility(true);
            }

            //Apply sorting.
            if (mSortInfo != string.Empty)
            {
                string[] twoValues = mSortInfo.Split(new char[] { ';' }, 2);
                string strValue1 = twoValues[0];
                string strValue2 = twoValues[1];
                int value1 = int.Parse(strValue1);
                int value2 = int.Parse(strValue2);
                DevExpress.XtraGrid.Columns.GridColumn col = mParentControl.SignalView.GetVisibleColumn(value1);
                if (col != null)
                {
                    switch (value2)
                    {
                        case 1:
                            col.SortOrder = ColumnSortOrder.Ascending;
                            break;
                        case 2:
                            col.SortOrder = ColumnSortOrder.Descending;
                            break;
                        default:
                            col.SortOrder = ColumnSortOrder.None;
                            break;
                    }
                }
            }
            //Restore scrollbar position.
            mParentControl.SignalView.TopRowIndex = mScrollbarposition;
        }
    }
}
