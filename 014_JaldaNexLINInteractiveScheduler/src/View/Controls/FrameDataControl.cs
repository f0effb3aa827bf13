/*
 * Shows one frame in two tabs: a signals tree bound to the frame's SignalList, and a raw-data tree
 * bound to a one-element array holding its RawData, shown through eight byte columns bound to B0
 * to B7. Setting SelectedFrame goes through SelectFrame, which unbinds both trees, moves the
 * Disposing and PropertyChanged handlers from the old frame to the new one, then rebinds. If the
 * frame is disposed, the selection is cleared. A DLC property change repaints the raw-data row,
 * and disabled raw cells are drawn as "--".
 */
namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
    using JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems;

    /// <summary>
    /// A Control that displays detailed Frame data.
    /// </summary>
    public class FrameDataControl : UserControl
    {
        #region Fields

        /// <summary>
        /// The selected <see cref="IFrame"/>.
        /// </summary>
        private IFrame mSelectedFrame;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage mTabPageSignals;
        private System.Windows.Forms.TabPage mTabPageRawData;
        private ExtendedTreeList mSignalsTreeList;
        private ExtendedTreeList mRawDataTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte0;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnByte7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnGeneratorControl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnGeneratorType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnRawValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnRawStep;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnPhysValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnPhysStep;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnUnit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnStartBit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnLength;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Public constructor.
        /// </summary>
        public FrameDataControl()
        {
            InitializeComponent();

            // The raw-data tree takes its editors from the shared persistent repository, which is
            // the same repository the byte columns below draw their editor from.
            this.mRawDataTreeList.ExternalRepository = RepositoryItemManager.PersistentRepository;

            // All eight byte columns get the same repository item, looked up by one key, so they
            // edit and display values alike.
            this.mTreeListColumnByte0.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte1.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte2.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte3.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte4.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte5.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte6.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
            this.mTreeListColumnByte7.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
        }

        #endregion

        #region Public Properties and Indexers

        /// <summary>
        /// Gets or sets the currently selected <see cref="IFrame"/>.
        /// </summary>
        public IFrame SelectedFrame
        {
            get
            {
                return mSelectedFrame;
            }

            set
            {
                // The setter never writes the field itself; SelectFrame does, so every change of
                // frame also rewires the event handlers.
                SelectFrame(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Selects the passed <see cref="IFrame"/>. Making it the new
        /// <see cref="SelectedFrame"/>.
        /// </summary>
        /// <param name="frame">The frame to select.</param>
        private void SelectFrame(IFrame frame)
        {
            // Assigning the frame that is already selected does nothing, including null over null,
            // so handlers are never subscribed twice to the same frame.
            if (mSelectedFrame == frame)
            {
                return;
            }

            // Doing this first saves us from a lot of cell change events later
            this.mSignalsTreeList.DataSource = null;
            this.mRawDataTreeList.DataSource = null;

            // Detach from the old frame so it no longer calls back into this control once it has
            // been replaced.
            if (mSelectedFrame != null)
            {
                this.mSelectedFrame.Disposing -= this.mSelectedFrame_Disposing;
                this.mSelectedFrame.PropertyChanged -= this.mSelectedFrame_PropertyChanged;
            }
            mSelectedFrame = frame;
            // With a null frame both trees stay unbound and show no rows.
            if (mSelectedFrame != null)
            {
                this.mSelectedFrame.Disposing += this.mSelectedFrame_Disposing;
                this.mSelectedFrame.PropertyChanged += this.mSelectedFrame_PropertyChanged;

                this.mSignalsTreeList.DataSource = mSelectedFrame.SignalList;
                // Wrapping RawData in a one-element array gives the tree exactly one row, whose B0
                // to B7 values fill the byte columns; that row is the FirstNode refreshed when DLC
                // changes.
                this.mRawDataTreeList.DataSource = new[] { mSelectedFrame.RawData };
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Replaces the text of disabled text-editor cells with "--". This handler does not decide
        /// which cells are disabled; it only changes how they are drawn.
        /// </summary>
        private void mRawDataTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var txt = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
            if (txt != null)
            {
                if (txt.State == ObjectState.Disabled)
                {
                    e.CellText = "--";
                }
            }
        }

        /// <summary>
        /// SelectFrame(null) unhooks both handlers and clears both data sources, so the control
        /// stops showing a frame that is going away.
        /// </summary>
        private void mSelectedFrame_Disposing(object sender, EventArgs e)
        {
            SelectFrame(null);
        }

        private void mSelectedFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.PropertyName))
            {
                // The uppercase comparison matches "DLC" in any casing. Other property names cause
                // no refresh here, and whitespace or empty names are skipped above.
                if (e.PropertyName.ToUpper() == "DLC")
                {
                    // Only the single raw-data row is redrawn. The signals tree is left as it is.
                    mRawDataTreeList.RefreshNode(mRawDataTreeList.Nodes.FirstNode);
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the tabs, the two trees and their columns. Each column's FieldName is the
        /// property it binds to. Layout and captions come from the resources, and the raw-data tree
        /// gets its custom-draw handler here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameDataControl));
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mTabPageSignals = new System.Windows.Forms.TabPage();
            this.mSignalsTreeList = new ExtendedTreeList();
            this.mTreeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnGeneratorControl = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnGeneratorType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnRawValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnRawStep = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnPhysValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnPhysStep = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnUnit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnStartBit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnLength = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTabPageRawData = new System.Windows.Forms.TabPage();
            this.mRawDataTreeList = new ExtendedTreeList();
            this.mTreeListColumnByte0 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeListColumnByte7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTabControl.SuspendLayout();
            this.mTabPageSignals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalsTreeList)).BeginInit();
            this.mTabPageRawData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRawDataTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageSignals);
            this.mTabControl.Controls.Add(this.mTabPageRawData);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPageSignals
            // 
            this.mTabPageSignals.Controls.Add(this.mSignalsTreeList);
            resources.ApplyResources(this.mTabPageSignals, "mTabPageSignals");
            this.mTabPageSignals.Name = "mTabPageSignals";
            // 
            // mSignalsTreeList
            // 
            this.mSignalsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mTreeListColumnName,
            this.mTreeListColumnGeneratorControl,
            this.mTreeListColumnGeneratorType,
            this.mTreeListColumnRawValue,
            this.mTreeListColumnRawStep,
            this.mTreeListColumnPhysValue,
            this.mTreeListColumnPhysStep,
            this.mTreeListColumnUnit,
            this.mTreeListColumnStartBit,
            this.mTreeListColumnLength});
            resources.ApplyResources(this.mSignalsTreeList, "mSignalsTreeList");
            this.mSignalsTreeList.FocusedCloneableObject = null;
            this.mSignalsTreeList.Name = "mSignalsTreeList";
            this.mSignalsTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mSignalsTreeList.OptionsBehavior.ImmediateEditor = false;
            this.mSignalsTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.mSignalsTreeList.OptionsView.ShowIndicator = false;
            this.mSignalsTreeList.OptionsView.ShowRoot = false;
            this.mSignalsTreeList.OptionsCustomization.AllowFilter = false;
            // 
            // mTreeListColumnName
            // 
            resources.ApplyResources(this.mTreeListColumnName, "mTreeListColumnName");
            this.mTreeListColumnName.FieldName = "Name";
            this.mTreeListColumnName.Name = "mTreeListColumnName";
            // 
            // mTreeListColumnGeneratorControl
            // 
            resources.ApplyResources(this.mTreeListColumnGeneratorControl, "mTreeListColumnGeneratorControl");
            this.mTreeListColumnGeneratorControl.FieldName = "Generator Control";
            this.mTreeListColumnGeneratorControl.Name = "mTreeListColumnGeneratorControl";
            // 
            // mTreeListColumnGeneratorType
            // 
            resources.ApplyResources(this.mTreeListColumnGeneratorType, "mTreeListColumnGeneratorType");
            this.mTreeListColumnGeneratorType.FieldName = "GeneratorType";
            this.mTreeListColumnGeneratorType.Name = "mTreeListColumnGeneratorType";
            // 
            // mTreeListColumnRawValue
            // 
            resources.ApplyResources(this.mTreeListColumnRawValue, "mTreeListColumnRawValue");
            this.mTreeListColumnRawValue.FieldName = "RawValue";
            this.mTreeListColumnRawValue.Name = "mTreeListColumnRawValue";
            // 
            // mTreeListColumnRawStep
            // 
            resources.ApplyResources(this.mTreeListColumnRawStep, "mTreeListColumnRawStep");
            this.mTreeListColumnRawStep.FieldName = "RawStep";
            this.mTreeListColumnRawStep.Name = "mTreeListColumnRawStep";
            // 
            // mTreeListColumnPhysValue
            // 
            resources.ApplyResources(this.mTreeListColumnPhysValue, "mTreeListColumnPhysValue");
            this.mTreeListColumnPhysValue.FieldName = "PhysValue";
            this.mTreeListColumnPhysValue.Name = "mTreeListColumnPhysValue";
            // 
            // mTreeListColumnPhysStep
            // 
            resources.ApplyResources(this.mTreeListColumnPhysStep, "mTreeListColumnPhysStep");
            this.mTreeListColumnPhysStep.FieldName = "PhysStep";
            this.mTreeListColumnPhysStep.Name = "mTreeListColumnPhysStep";
            // 
            // mTreeListColumnUnit
            // 
            resources.ApplyResources(this.mTreeListColumnUnit, "mTreeListColumnUnit");
            this.mTreeListColumnUnit.FieldName = "Unit";
            this.mTreeListColumnUnit.Name = "mTreeListColumnUnit";
            // 
            // mTreeListColumnStartBit
            // 
            resources.ApplyResources(this.mTreeListColumnStartBit, "mTreeListColumnStartBit");
            this.mTreeListColumnStartBit.FieldName = "StartBit";
            this.mTreeListColumnStartBit.Name = "mTreeListColumnStartBit";
            // 
            // mTreeListColumnLength
            // 
            resources.ApplyResources(this.mTreeListColumnLength, "mTreeListColumnLength");
            this.mTreeListColumnLength.FieldName = "Length";
            this.mTreeListColumnLength.Name = "mTreeListColumnLength";
            // 
            // mTabPageRawData
            // 
            this.mTabPageRawData.Controls.Add(this.mRawDataTreeList);
            resources.ApplyResources(this.mTabPageRawData, "mTabPageRawData");
            this.mTabPageRawData.Name = "mTabPageRawData";
            // 
            // mRawDataTreeList
            // 
            this.mRawDataTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mTreeListColumnByte0,
            this.mTreeListColumnByte1,
            this.mTreeListColumnByte2,
            this.mTreeListColumnByte3,
            this.mTreeListColumnByte4,
            this.mTreeListColumnByte5,
            this.mTreeListColumnByte6,
            this.mTreeListColumnByte7});
            resources.ApplyResources(this.mRawDataTreeList, "mRawDataTreeList");
            this.mRawDataTreeList.FocusedCloneableObject = null;
            this.mRawDataTreeList.Name = "mRawDataTreeList";
            this.mRawDataTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mRawDataTreeList.OptionsBehavior.ImmediateEditor = false;
            this.mRawDataTreeList.OptionsCustomization.AllowColumnMoving = false;
            this.mRawDataTreeList.OptionsCustomization.AllowColumnResizing = false;
            this.mRawDataTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.mRawDataTreeList.OptionsMenu.EnableColumnMenu = false;
            this.mRawDataTreeList.OptionsView.AutoWidth = false;
            this.mRawDataTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.mRawDataTreeList.OptionsView.ShowIndicator = false;
            this.mRawDataTreeList.OptionsView.ShowRoot = false;
            this.mRawDataTreeList.OptionsCustomization.AllowFilter = false;
            this.mRawDataTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mRawDataTreeList_CustomDrawNodeCell);
            // 
            // mTreeListColumnByte0
            // 
            resources.ApplyResources(this.mTreeListColumnByte0, "mTreeListColumnByte0");
            this.mTreeListColumnByte0.FieldName = "B0";
            this.mTreeListColumnByte0.Name = "mTreeListColumnByte0";
            this.mTreeListColumnByte0.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte1
            // 
            resources.ApplyResources(this.mTreeListColumnByte1, "mTreeListColumnByte1");
            this.mTreeListColumnByte1.FieldName = "B1";
            this.mTreeListColumnByte1.Name = "mTreeListColumnByte1";
            this.mTreeListColumnByte1.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte2
            // 
            resources.ApplyResources(this.mTreeListColumnByte2, "mTreeListColumnByte2");
            this.mTreeListColumnByte2.FieldName = "B2";
            this.mTreeListColumnByte2.Name = "mTreeListColumnByte2";
            this.mTreeListColumnByte2.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte3
            // 
            resources.ApplyResources(this.mTreeListColumnByte3, "mTreeListColumnByte3");
            this.mTreeListColumnByte3.FieldName = "B3";
            this.mTreeListColumnByte3.Name = "mTreeListColumnByte3";
            this.mTreeListColumnByte3.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte4
            // 
            resources.ApplyResources(this.mTreeListColumnByte4, "mTreeListColumnByte4");
            this.mTreeListColumnByte4.FieldName = "B4";
            this.mTreeListColumnByte4.Name = "mTreeListColumnByte4";
            this.mTreeListColumnByte4.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte5
            // 
            resources.ApplyResources(this.mTreeListColumnByte5, "mTreeListColumnByte5");
            this.mTreeListColumnByte5.FieldName = "B5";
            this.mTreeListColumnByte5.Name = "mTreeListColumnByte5";
            this.mTreeListColumnByte5.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte6
            // 
            resources.ApplyResources(this.mTreeListColumnByte6, "mTreeListColumnByte6");
            this.mTreeListColumnByte6.FieldName = "B6";
            this.mTreeListColumnByte6.Name = "mTreeListColumnByte6";
            this.mTreeListColumnByte6.OptionsColumn.AllowSort = false;
            // 
            // mTreeListColumnByte7
            // 
            resources.ApplyResources(this.mTreeListColumnByte7, "mTreeListColumnByte7");
            this.mTreeListColumnByte7.FieldName = "B7";
            this.mTreeListColumnByte7.Name = "mTreeListColumnByte7";
            this.mTreeListColumnByte7.OptionsColumn.AllowSort = false;
            // 
            // FrameDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.Name = "FrameDataControl";
            this.mTabControl.ResumeLayout(false);
            this.mTabPageSignals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSignalsTreeList)).EndInit();
            this.mTabPageRawData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mRawDataTreeList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
