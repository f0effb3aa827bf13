#pragma warning disable 1591

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using JaldaNex.LIN.InteractiveScheduler.View.Utilities;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using JaldaNex.LIN.InteractiveScheduler.Properties;
    using DevExpress.XtraTreeList.Columns;
    using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
    using System.Collections.Generic;
    using JaldaNex.LIN.InteractiveScheduler.View.DataAdapters;
    using DevExpress.XtraTreeList;
    using DevExpress.Utils.Drawing;
    using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
    using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;

    partial class ScheduleTableTreeListControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tree list control to embed.
        /// </summary>
        private ExtendedTreeList mTreeList;

        /// <summary>
        /// The tree list column to display the names.
        /// </summary>
        private TreeListColumn mColumnName;

        /// <summary>
        /// The image list containing the required images.
        /// </summary>
        private System.Windows.Forms.ImageList mImageList;

        /// <summary>
        /// The tree list column to display the indexes.
        /// </summary>
        private TreeListColumn mColumnIndex;

        /// <summary>
        /// The tree list column to display the frame ID.
        /// </summary>
        private TreeListColumn mColumnFrameId;

        /// <summary>
        /// The tree list column to display the active state.
        /// </summary>
        private TreeListColumn mColumnActive;

        /// <summary>
        /// The tree list column to display the type.
        /// </summary>
        private TreeListColumn mColumnType;

        /// <summary>
        /// The tree list column to display the delay.
        /// </summary>
        private TreeListColumn mColumnDelay;

        /// <summary>
        /// Allows send mode to be chosen.
        /// </summary>
        private RepositoryItemButtonEdit repositoryItemButtonSendMode;

        /// <summary>
        /// Displays send mode (read only version of <see cref="repositoryItemButtonSendMode"/>)
        /// </summary>
        private RepositoryItemButtonEdit repositoryItemButtonSendModeReadonly;

        /// <summary>
        /// The tool tip controller.
        /// </summary>
        private ToolTipController mTreeListToolTipController;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleTableTreeListControl));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mTreeList = new ExtendedTreeList();
            this.mColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColumnIndex = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColumnFrameId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColumnActive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColumnDelay = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonSendMode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonSendModeReadonly = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.mTreeListToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSendMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSendModeReadonly)).BeginInit();
            this.SuspendLayout();
            // 
            // mTreeList
            // 
            this.mTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mColumnName,
            this.mColumnIndex,
            this.mColumnFrameId,
            this.mColumnActive,
            this.mColumnType,
            this.mColumnDelay});
            resources.ApplyResources(this.mTreeList, "mTreeList");
            this.mTreeList.FocusedCloneableObject = null;
            this.mTreeList.Name = "mTreeList";
            this.mTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mTreeList.OptionsBehavior.ImmediateEditor = false;
            this.mTreeList.OptionsCustomization.AllowFilter = false;
            this.mTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.mTreeList.OptionsView.ShowIndicator = false;
            this.mTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonSendMode,
            this.repositoryItemButtonSendModeReadonly});
            this.mTreeList.SelectImageList = this.mImageList;
            this.mTreeList.ToolTipController = this.mTreeListToolTipController;
            this.mTreeList.ViewSettings = null;
            this.mTreeList.ResolveCloneableObject += mTreeList_ResolveCloneableObject;
            this.mTreeList.ViewSettingsChanging += mTreeList_ViewSettingsChanging;
            this.mTreeList.ViewSettingsChanged += mTreeList_ViewSettingsChanged;
            this.mTreeList.CustomNodeCellEdit += mTreeList_CustomNodeCellEdit;
            this.mTreeList.ShownEditor += mTreeList_ShownEditor;
            this.mTreeList.CustomDrawNodeCell += mTreeList_CustomDrawNodeCell;
            // 
            // mColumnName
            // 
            resources.ApplyResources(this.mColumnName, "mColumnName");
            this.mColumnName.FieldName = "Name";
            this.mColumnName.Name = "mColumnName";
            this.mColumnName.OptionsColumn.AllowSort = false;
            // 
            // mColumnIndex
            // 
            resources.ApplyResources(this.mColumnIndex, "mColumnIndex");
            this.mColumnIndex.FieldName = "Index";
            this.mColumnIndex.Name = "mColumnIndex";
            this.mColumnIndex.OptionsColumn.AllowSort = false;
            this.mColumnIndex.OptionsColumn.ReadOnly = true;
            // 
            // mColumnFrameId
            // 
            resources.ApplyResources(this.mColumnFrameId, "mColumnFrameId");
            this.mColumnFrameId.FieldName = "FrameId";
            this.mColumnFrameId.Name = "mColumnFrameId";
            this.mColumnFrameId.OptionsColumn.AllowSort = false;
            // 
            // mColumnActive
            // 
            resources.ApplyResources(this.mColumnActive, "mColumnActive");
            this.mColumnActive.FieldName = "Active";
            this.mColumnActive.Name = "mColumnActive";
            this.mColumnActive.OptionsColumn.AllowSort = false;
            // 
            // mColumnType
            // 
            resources.ApplyResources(this.mColumnType, "mColumnType");
            this.mColumnType.FieldName = "Type";
            this.mColumnType.Name = "mColumnType";
            this.mColumnType.OptionsColumn.AllowSort = false;
            // 
            // mColumnDelay
            // 
            resources.ApplyResources(this.mColumnDelay, "mColumnDelay");
            this.mColumnDelay.FieldName = "Delay";
            this.mColumnDelay.Name = "mColumnDelay";
            this.mColumnDelay.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemButtonSendMode
            // 
            resources.ApplyResources(this.repositoryItemButtonSendMode, "repositoryItemButtonSendMode");
            editorButtonImageOptions2.Image = global::JaldaNex.LIN.InteractiveScheduler.Properties.Resources.SendOnce;
            editorButtonImageOptions3.Image = global::JaldaNex.LIN.InteractiveScheduler.Properties.Resources.SendPeriodically;
            this.repositoryItemButtonSendMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonSendMode.Buttons"))), resources.GetString("repositoryItemButtonSendMode.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonSendMode.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemButtonSendMode.Buttons6"), resources.GetObject("repositoryItemButtonSendMode.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonSendMode.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonSendMode.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonSendMode.Buttons10"))), resources.GetString("repositoryItemButtonSendMode.Buttons11"), ((int)(resources.GetObject("repositoryItemButtonSendMode.Buttons12"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons13"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons14"))), ((bool)(resources.GetObject("repositoryItemButtonSendMode.Buttons15"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("repositoryItemButtonSendMode.Buttons16"), resources.GetObject("repositoryItemButtonSendMode.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonSendMode.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonSendMode.Buttons19"))))});
            this.repositoryItemButtonSendMode.Name = "repositoryItemButtonSendMode";
            this.repositoryItemButtonSendMode.ButtonClick += repositoryItemButtonSendMode_ButtonClick;
            // 
            // repositoryItemButtonSendModeReadonly
            // 
            this.repositoryItemButtonSendModeReadonly.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemButtonSendModeReadonly.Appearance.ForeColor")));
            this.repositoryItemButtonSendModeReadonly.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.repositoryItemButtonSendModeReadonly, "repositoryItemButtonSendModeReadonly");
            editorButtonImageOptions4.Image = global::JaldaNex.LIN.InteractiveScheduler.Properties.Resources.SendOnce;
            editorButtonImageOptions5.Image = global::JaldaNex.LIN.InteractiveScheduler.Properties.Resources.SendPeriodically;
            this.repositoryItemButtonSendModeReadonly.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons"))), resources.GetString("repositoryItemButtonSendModeReadonly.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons5"))), editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("repositoryItemButtonSendModeReadonly.Buttons6"), resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons10"))), resources.GetString("repositoryItemButtonSendModeReadonly.Buttons11"), ((int)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons12"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons13"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons14"))), ((bool)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons15"))), editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, resources.GetString("repositoryItemButtonSendModeReadonly.Buttons16"), resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonSendModeReadonly.Buttons19"))))});
            this.repositoryItemButtonSendModeReadonly.Name = "repositoryItemButtonSendModeReadonly";
            this.repositoryItemButtonSendModeReadonly.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonSendModeReadonly.ButtonClick += repositoryItemButtonSendMode_ButtonClick;
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "ScheduleTable_Database");
            this.mImageList.Images.SetKeyName(1, "ScheduleTable_User");
            this.mImageList.Images.SetKeyName(2, "Slot");
            // 
            // mTreeListToolTipController
            // 
            this.mTreeListToolTipController.GetActiveObjectInfo += mTreeListToolTipController_GetActiveObjectInfo;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTreeList);
            this.Name = "ScheduleTableTreeListControl";
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSendMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSendModeReadonly)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private void mTreeList_ShownEditor(object sender, EventArgs e)
        {
            // Get corresponding data
            var data = mTreeList.GetDataRecordByNode(mTreeList.FocusedNode) as ScheduleTableTreeListData;
            if (data == null || data.ScheduleTableData == null)
            {
                return;
            }

            var buttonEdit = mTreeList.ActiveEditor as ButtonEdit;
            if (buttonEdit == null || buttonEdit.Properties.Buttons.Count != 2)
            {
                return;
            }

            // send once
            buttonEdit.Properties.Buttons[0].Enabled = CanChangeScheduleTable(data.ScheduleTableData, false);

            // send periodically
            buttonEdit.Properties.Buttons[1].Enabled = CanChangeScheduleTable(data.ScheduleTableData, true);

            // emphasize running cycle
            var network = data.ScheduleTableData.Network;
            if ((network != null) && (network.CurrentState.RunningScheduleTableIndex == data.ScheduleTableData.Index))
            {
                buttonEdit.Properties.Appearance.FontStyleDelta |= FontStyle.Bold;
            }
        }

        private void mTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            ScheduleTableTreeListData data = mTreeList.GetDataRecordByNode(e.Node) as ScheduleTableTreeListData;
            if (data == null)
            {
                return;
            }

            if (data.ScheduleTableData != null)
            {
                if (e.Column.FieldName != "Index" && e.Column.FieldName != "Name")
                {
                    e.DrawEmptyCell();
                    e.Handled = true;
                }

                if (e.Column.FieldName == "Name")
                {
                    if (e.EditViewInfo.Item == repositoryItemButtonSendModeReadonly)
                    {
                        if (mTreeList.Selection.Contains(e.Node))
                        {
                            if (mTreeList.Focused || mTreeList.ActiveEditor != null)
                            {
                                if (mTreeList.FocusedColumn == e.Column && mTreeList.FocusedNode == e.Node)
                                {
                                    e.Appearance.ForeColor = SystemColors.GrayText;
                                }
                            }
                            else
                            {
                                e.Appearance.ForeColor = SystemColors.ControlDarkDark;
                            }
                        }
                        else
                        {
                            e.Appearance.ForeColor = SystemColors.GrayText;
                        }
                    }

                    var viewInfo = e.EditViewInfo as ButtonEditViewInfo;
                    if (viewInfo != null && viewInfo.RightButtons.Count == 2)
                    {
                        viewInfo.RightButtons[0].State = (CanChangeScheduleTable(data.ScheduleTableData, false)) ? ObjectState.Normal : ObjectState.Disabled;
                        viewInfo.RightButtons[1].State = (CanChangeScheduleTable(data.ScheduleTableData, true)) ? ObjectState.Normal : ObjectState.Disabled;
                    }

                    var network = data.ScheduleTableData.Network;
                    if (network != null && network.CurrentState.RunningScheduleTableIndex == data.ScheduleTableData.Index)
                    {
                        e.Appearance.FontStyleDelta |= FontStyle.Bold;
                    }
                }
            }
            else if (data.SlotData != null && data.SlotData.Frame != null)
            {
                if (e.Column.FieldName == "FrameId" && data.SlotData.Type == SlotType.SporadicFrameSlot)
                {
                    e.DrawEmptyCell();
                    e.Handled = true;
                }
            }
        }

        private void mTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            ScheduleTableTreeListData data = mTreeList.GetDataRecordByNode(e.Node) as ScheduleTableTreeListData;
            if (data == null)
            {
                return;
            }

            if (e.Column.FieldName == "Name" && data.ScheduleTableData != null)
            {
                e.RepositoryItem = (data.ScheduleTableData.IsPropertyReadOnly("Name")) ? repositoryItemButtonSendModeReadonly : repositoryItemButtonSendMode;
            }

            if (e.Column.FieldName == "Type" && data.SlotData != null)
            {
                e.RepositoryItem = (data.SlotData.IsPropertyReadOnly("Type")) ? mTreeList.ExternalRepository.Items["repositoryItemSlotTypeTypeConverterNoDropDown"] : mTreeList.ExternalRepository.Items["repositoryItemSlotTypeTypeConverter"];
            }
        }

        private void mTreeList_ResolveCloneableObject(object sender, ResolveCloneableObjectEventArgs e)
        {
            // cancel if item does not support handling
            if (!(e.TreeListItem is ScheduleTableTreeListData))
            {
                return;
            }

            var data = (ScheduleTableTreeListData)e.TreeListItem;

            if (data.ScheduleTableData != null)
            {
                e.Result = data.ScheduleTableData;
            }
            else
            {
                e.Result = data.SlotData;
            }

            e.Handled = true;
        }

        private void mTreeList_ViewSettingsChanging(object sender, EventArgs e)
        {
            if (mChangeScheduleTableCommand != null)
            {
                mChangeScheduleTableCommand.CanExecuteChanged -= mChangeScheduleTableCommand_CanExecuteChanged;
            }
        }

        private void mTreeList_ViewSettingsChanged(object sender, EventArgs e)
        {
            mChangeScheduleTableCommand = (mTreeList.ViewSettings != null && mTreeList.ViewSettings.CommandManager != null) ? mTreeList.ViewSettings.CommandManager.ChangeScheduleTableCommand : null;
            if (mChangeScheduleTableCommand != null)
            {
                mChangeScheduleTableCommand.CanExecuteChanged += mChangeScheduleTableCommand_CanExecuteChanged;
            }
        }

        private void mChangeScheduleTableCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            mTreeList.CloseEditor();
            mTreeList.Refresh();
        }
    }
}

#pragma warning restore 1591
