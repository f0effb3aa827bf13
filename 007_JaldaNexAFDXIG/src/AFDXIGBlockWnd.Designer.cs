using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.DatabaseUtils;
using JaldaNex.Serialization;
using Vector.CommonUtilities;
using Vector.SymbolSelection;

namespace JaldaNex.AFDX.IG
{
  public partial class AFDXIGBlockWnd : UserControl
  {
    private IContainer components = null;
    private System.Windows.Forms.SplitContainer splitContainerV;
    /// <summary>
    /// FixedPanel is Panel2, so the filter combo area keeps its size and only the tree grows or
    /// shrinks on resize.
    /// </summary>
    private System.Windows.Forms.SplitContainer splitContainerFSTree;
    /// <summary>
    /// Multi-select is on, so the status and expand or collapse menu actions can act on several
    /// nodes at once.
    /// </summary>
    private TreeList mFSTree;
    private TreeListColumn treeListColFS;
    private TreeListColumn treeListColFSState;
    private System.Windows.Forms.ContextMenuStrip contextMenuFSTree;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeStatus;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeStatusND;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeStatusNO;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeStatusFT;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeReset;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeStatusNCD;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeCollapseAll;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeExpandAll;
    private ToolTipController toolTipController;
    private RepositoryItemCheckEdit reposItemIdxRefCheckEdit;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.ComboBox funcSetTreeFSFilterCombo;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button buttonClearFSFilter;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel3;
    private DevExpress.XtraGrid.GridControl mSignalGrid;
    /// <summary>
    /// ImmediateUpdateRowPosition is off, so an edited row does not jump to its new sorted position
    /// while the user is still on it.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewSignals;
    private DevExpress.XtraGrid.Columns.GridColumn colKeyIdx;
    private DevExpress.XtraGrid.Columns.GridColumn colSignalName;
    private DevExpress.XtraGrid.Columns.GridColumn colSignalValue;
    private DevExpress.XtraGrid.Columns.GridColumn colUnit;
    private DevExpress.XtraGrid.Columns.GridColumn colMin;
    private DevExpress.XtraGrid.Columns.GridColumn colMax;
    private DevExpress.XtraGrid.Columns.GridColumn colType;
    private DevExpress.XtraGrid.Columns.GridColumn colFS;
    private DevExpress.XtraGrid.Columns.GridColumn colFDS;
    private DevExpress.XtraGrid.Columns.GridColumn colFSAddr;
    private DevExpress.XtraGrid.Columns.GridColumn colSigFSValue;
    private RepositoryItemTextEdit reposItemTextEdit;
    private RepositoryItemComboBox reposItemComboEdit;
    /// <summary>
    /// Signal-grid editor for "FSValue". It mirrors reposItemComboFSState.
    /// </summary>
    private RepositoryItemComboBox reposItemFSStateCombo;
    /// <summary>
    /// Forces upper case. Its mask type, pattern and autocomplete all come from resources, so input
    /// rules change with the resource file, not here.
    /// </summary>
    private RepositoryItemTextEdit reposItemOpaqueEdit;
    /// <summary>
    /// Tree-side editor for the "FSValue" field. The signal grid uses reposItemFSStateCombo on the
    /// same field. Both get their four items from resources and use DisableTextEditor, so a value
    /// can only be picked from the list. Keep the two lists in step.
    /// </summary>
    private RepositoryItemComboBox reposItemComboFSState;
    private RepositoryItemCheckEdit reposItemIdxKeyCheckEdit;
    private System.Windows.Forms.SplitContainer splitContainerH;
    private DevExpress.XtraGrid.GridControl mPacketGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewPackets;
    private DevExpress.XtraGrid.Columns.GridColumn colPacketName;
    private DevExpress.XtraGrid.Columns.GridColumn colVLNumber;
    private DevExpress.XtraGrid.Columns.GridColumn colAfdxChannel;
    private DevExpress.XtraGrid.Columns.GridColumn colTxRate;
    private DevExpress.XtraGrid.Columns.GridColumn colSignalUpdate;
    private DevExpress.XtraGrid.Columns.GridColumn colTransmit;
    private RepositoryItemComboBox reposItemComboBoxAFDXLineEditor;
    private RepositoryItemComboBox reposItemComboBoxAFDXChannel;
    private RepositoryItemCheckEdit reposItemSigUpdateCheck;
    /// <summary>
    /// No column has this as ColumnEdit. It is registered only in the packet grid's
    /// RepositoryItems, next to reposItemButtonStartStop, which colTransmit uses.
    /// </summary>
    private RepositoryItemButtonEdit reposItemTransmitButton;
    private RepositoryItemButtonEdit reposItemButtonStartStop;
    /// <summary>
    /// Read-only and not focusable, with the text editor hidden, so a cell using it cannot be
    /// edited or entered.
    /// </summary>
    private RepositoryItemButtonEdit reposItemEmptyEditor;
    /// <summary>
    /// Bound to "KeyIdx", the same field as colKeyIdx in the signal grid. It is read-only, and its
    /// check editor shows ValidMsg or InvalidMsg pictures instead of a checkbox.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn colIdx;
    /// <summary>
    /// Shown with custom format "x", so the length appears in hexadecimal. Sorting and the stored
    /// value stay numeric.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn colPacketLength;
    private RepositoryItemCheckEdit reposItemIdxCheckEdit;
    private System.Windows.Forms.ContextMenuStrip contextMenuPacketGrid;
    private System.Windows.Forms.ToolStripMenuItem menuItemPacketResetSignals;
    private System.Windows.Forms.ToolStripMenuItem menuItemPacketDuplicate;
    private System.Windows.Forms.ToolStripMenuItem menuItemPacketPaste;
    private System.Windows.Forms.ToolStripMenuItem menuItemPacketRemove;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem menuItemSetSignalUpdate;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalUpdateON;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalUpdateOFF;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeCollapseSelected;
    private System.Windows.Forms.ToolStripMenuItem menuItemFSTreeExpandSelected;
    private System.Windows.Forms.ContextMenuStrip contextMenuSignalGrid;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsStatus;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsStatusND;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsStatusNO;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsStatusFT;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsStatusNCD;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsCopyValue;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsPasteValue;
    private System.Windows.Forms.ToolStripMenuItem menuItemSignalsReset;
    private System.Windows.Forms.ToolStripMenuItem setSignalValueTo0ToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStripTop;
    private System.Windows.Forms.ToolStripDropDownButton toolStripTopBtnConfig;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnConfigNew;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnConfigOpen;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnConfigSaveAs;
    private System.Windows.Forms.ToolStripDropDownButton toolStripTopBtnAdd;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnAddPackets;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripTopBtnSendSelectedPackets;
    private System.Windows.Forms.ToolStripButton toolStripTopBtnStopSelectedPackets;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripLabel toolStripLabelExclamation;
    private System.Windows.Forms.ToolStripTextBox toolStripTopEditSrcIP;
    private System.Windows.Forms.ToolStripDropDownButton toolStripTopMenuSrcIP;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopMenuSrcIPUseWhenUndefined;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopMenuSrcIPUseForAllMessages;
    /// <summary>
    /// Save and open dialogs share DefaultExt "axc", so a name typed without an extension gets
    /// ".axc".
    /// </summary>
    private System.Windows.Forms.SaveFileDialog saveFileDialogAXC;
    private System.Windows.Forms.OpenFileDialog openFileDialogAXC;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnConfigAppend;
    private RepositoryItemComboBox RepItemLine;
    private System.Windows.Forms.ToolStripMenuItem menuItemSetChannel;
    /// <summary>
    /// Placeholder child. It keeps the Set Channel submenu non-empty so WinForms shows its arrow
    /// and raises DropDownOpening, where menuItemSetChannel_DropDownOpening runs. Removing it stops
    /// that handler from firing.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem dummyToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem menuItemSetLine;
    /// <summary>
    /// Placeholder child for Set Line, for the same reason as dummyToolStripMenuItem1.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem dummyToolStripMenuItem;
    private RepositoryItemTextEdit reposItemDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colPacketDescr;
    private DevExpress.XtraGrid.Columns.GridColumn colLine;
    private System.Windows.Forms.ToolStripMenuItem toolStripTopBtnAddPacketsViaSignals;

    /// <summary>
    /// Designer-generated layout. Every BeginInit and SuspendLayout at the top needs a matching
    /// EndInit or ResumeLayout at the bottom, or the grids and trees stay in init mode and skip
    /// their layout.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldaNex.AFDX.IG.AFDXIGBlockWnd));
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
      this.splitContainerV = new System.Windows.Forms.SplitContainer();
      this.splitContainerFSTree = new System.Windows.Forms.SplitContainer();
      this.mFSTree = new DevExpress.XtraTreeList.TreeList();
      this.treeListColFS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.reposItemIdxRefCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.treeListColFSState = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.reposItemComboFSState = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.contextMenuFSTree = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemFSTreeStatus = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeStatusND = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeStatusNO = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeStatusFT = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeStatusNCD = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeReset = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFSTreeCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeExpandAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeCollapseSelected = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFSTreeExpandSelected = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.panel4 = new System.Windows.Forms.Panel();
      this.funcSetTreeFSFilterCombo = new System.Windows.Forms.ComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.buttonClearFSFilter = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.panel3 = new System.Windows.Forms.Panel();
      this.mSignalGrid = new DevExpress.XtraGrid.GridControl();
      this.contextMenuSignalGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemSignalsStatus = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsStatusND = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsStatusNO = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsStatusFT = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsStatusNCD = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsCopyValue = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsPasteValue = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalsReset = new System.Windows.Forms.ToolStripMenuItem();
      this.setSignalValueTo0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gridViewSignals = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colKeyIdx = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemIdxKeyCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colSignalName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSignalValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colFDS = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colFS = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colMin = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colMax = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colFSAddr = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSigFSValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemFSStateCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.reposItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.reposItemComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.reposItemOpaqueEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.splitContainerH = new System.Windows.Forms.SplitContainer();
      this.mPacketGrid = new DevExpress.XtraGrid.GridControl();
      this.contextMenuPacketGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemPacketResetSignals = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemPacketDuplicate = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemPacketPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemPacketRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemSetChannel = new System.Windows.Forms.ToolStripMenuItem();
      this.dummyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSetLine = new System.Windows.Forms.ToolStripMenuItem();
      this.dummyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSetSignalUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalUpdateON = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSignalUpdateOFF = new System.Windows.Forms.ToolStripMenuItem();
      this.gridViewPackets = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colIdx = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemIdxCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colPacketName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPacketDescr = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemDescription = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.colVLNumber = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colLine = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemComboBoxAFDXLineEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colAfdxChannel = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemComboBoxAFDXChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colPacketLength = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colTxRate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colTransmit = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemButtonStartStop = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.colSignalUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.reposItemSigUpdateCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.reposItemTransmitButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.reposItemEmptyEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.toolStripTop = new System.Windows.Forms.ToolStrip();
      this.toolStripTopBtnConfig = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripTopBtnConfigNew = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopBtnConfigOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopBtnConfigAppend = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopBtnConfigSaveAs = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopBtnAdd = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripTopBtnAddPackets = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopBtnAddPacketsViaSignals = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripTopBtnSendSelectedPackets = new System.Windows.Forms.ToolStripButton();
      this.toolStripTopBtnStopSelectedPackets = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripLabelExclamation = new System.Windows.Forms.ToolStripLabel();
      this.toolStripTopEditSrcIP = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripTopMenuSrcIP = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripTopMenuSrcIPUseWhenUndefined = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTopMenuSrcIPUseForAllMessages = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.openFileDialogAXC = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialogAXC = new System.Windows.Forms.SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).BeginInit();
      this.splitContainerV.Panel1.SuspendLayout();
      this.splitContainerV.Panel2.SuspendLayout();
      this.splitContainerV.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerFSTree)).BeginInit();
      this.splitContainerFSTree.Panel1.SuspendLayout();
      this.splitContainerFSTree.Panel2.SuspendLayout();
      this.splitContainerFSTree.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mFSTree)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxRefCheckEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboFSState)).BeginInit();
      this.contextMenuFSTree.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mSignalGrid)).BeginInit();
      this.contextMenuSignalGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSignals)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxKeyCheckEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemFSStateCombo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemOpaqueEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).BeginInit();
      this.splitContainerH.Panel1.SuspendLayout();
      this.splitContainerH.Panel2.SuspendLayout();
      this.splitContainerH.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mPacketGrid)).BeginInit();
      this.contextMenuPacketGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewPackets)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxCheckEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemDescription)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboBoxAFDXLineEditor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboBoxAFDXChannel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemButtonStartStop)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemSigUpdateCheck)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemTransmitButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemEmptyEditor)).BeginInit();
      this.toolStripTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainerV
      // 
      resources.ApplyResources(this.splitContainerV, "splitContainerV");
      this.splitContainerV.Name = "splitContainerV";
      // 
      // splitContainerV.Panel1
      // 
      this.splitContainerV.Panel1.Controls.Add(this.splitContainerFSTree);
      this.splitContainerV.Panel1.Controls.Add(this.panel3);
      // 
      // splitContainerV.Panel2
      // 
      this.splitContainerV.Panel2.Controls.Add(this.mSignalGrid);

      // 
      // splitContainerFSTree
      // 
      resources.ApplyResources(this.splitContainerFSTree, "splitContainerFSTree");
      this.splitContainerFSTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainerFSTree.Name = "splitContainerFSTree";
      // 
      // splitContainerFSTree.Panel1
      // 
      this.splitContainerFSTree.Panel1.Controls.Add(this.mFSTree);
      // 
      // splitContainerFSTree.Panel2
      // 
      this.splitContainerFSTree.Panel2.Controls.Add(this.panel4);
      this.splitContainerFSTree.Panel2.Controls.Add(this.panel1);
      this.splitContainerFSTree.Panel2.Controls.Add(this.label1);
      // 
      // mFSTree
      // 
      this.mFSTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColFS,
            this.treeListColFSState});
      this.mFSTree.ContextMenuStrip = this.contextMenuFSTree;
      resources.ApplyResources(this.mFSTree, "mFSTree");
      this.mFSTree.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
      this.mFSTree.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mFSTree.LookAndFeel.UseWindowsXPTheme = true;
      this.mFSTree.Name = "mFSTree";
      this.mFSTree.OptionsCustomization.AllowFilter = false;
      this.mFSTree.OptionsSelection.MultiSelect = true;
      this.mFSTree.OptionsView.ShowIndicator = false;
      this.mFSTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reposItemComboFSState,
            this.reposItemIdxRefCheckEdit});
      this.mFSTree.ToolTipController = this.toolTipController;
      this.mFSTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.TreeListFS_CustomNodeCellEdit);
      this.mFSTree.SelectionChanged += new System.EventHandler(this.TreeListFS_SelectionChanged);
      this.mFSTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.FSTree_CustomDrawNodeCell);
      this.mFSTree.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.FSTree_PopupMenuShowing);
      this.mFSTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.FSTree_CellValueChanging);
      this.mFSTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.TreeListFS_ShowingEditor);
      this.mFSTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.FSTree_FilterNode);
      this.mFSTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mFSTree_KeyDown);
      this.mFSTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FSTree_KeyUp);
      this.mFSTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FSTree_MouseDown);
      // 
      // treeListColFS
      // 
      this.treeListColFS.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListColFS.AppearanceCell.ForeColor")));
      this.treeListColFS.AppearanceCell.Options.UseForeColor = true;
      this.treeListColFS.AppearanceCell.Options.UseTextOptions = true;
      this.treeListColFS.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      resources.ApplyResources(this.treeListColFS, "treeListColFS");
      this.treeListColFS.ColumnEdit = this.reposItemIdxRefCheckEdit;
      this.treeListColFS.FieldName = "Name";
      this.treeListColFS.Name = "treeListColFS";
      this.treeListColFS.OptionsColumn.AllowEdit = false;
      this.treeListColFS.OptionsColumn.ReadOnly = true;
      // 
      // reposItemIdxRefCheckEdit
      // 
      resources.ApplyResources(this.reposItemIdxRefCheckEdit, "reposItemIdxRefCheckEdit");
      this.reposItemIdxRefCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.reposItemIdxRefCheckEdit.Name = "reposItemIdxRefCheckEdit";
      this.reposItemIdxRefCheckEdit.PictureChecked = global::JaldaNex.AFDX.IG.Properties.Resources.ValidMsg;
      this.reposItemIdxRefCheckEdit.PictureUnchecked = global::JaldaNex.AFDX.IG.Properties.Resources.InvalidMsg;
      // 
      // treeListColFSState
      // 
      resources.ApplyResources(this.treeListColFSState, "treeListColFSState");
      this.treeListColFSState.ColumnEdit = this.reposItemComboFSState;
      this.treeListColFSState.FieldName = "FSValue";
      this.treeListColFSState.Name = "treeListColFSState";
      // 
      // reposItemComboFSState
      // 
      resources.ApplyResources(this.reposItemComboFSState, "reposItemComboFSState");
      this.reposItemComboFSState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemComboFSState.Buttons"))))});
      this.reposItemComboFSState.Items.AddRange(new object[] {
            resources.GetString("reposItemComboFSState.Items"),
            resources.GetString("reposItemComboFSState.Items1"),
            resources.GetString("reposItemComboFSState.Items2"),
            resources.GetString("reposItemComboFSState.Items3")});
      this.reposItemComboFSState.Name = "reposItemComboFSState";
      this.reposItemComboFSState.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // contextMenuFSTree
      // 
      this.contextMenuFSTree.ImageScalingSize = new System.Drawing.Size(18, 18);
      this.contextMenuFSTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFSTreeStatus,
            this.menuItemFSTreeReset,
            this.toolStripMenuItem1,
            this.menuItemFSTreeCollapseAll,
            this.menuItemFSTreeExpandAll,
            this.menuItemFSTreeCollapseSelected,
            this.menuItemFSTreeExpandSelected});
      this.contextMenuFSTree.Name = "contextMenuMessageGrid";
      resources.ApplyResources(this.contextMenuFSTree, "contextMenuFSTree");
      this.contextMenuFSTree.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuFSTree_Opening);
      // 
      // menuItemFSTreeStatus
      // 
      this.menuItemFSTreeStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFSTreeStatusND,
            this.menuItemFSTreeStatusNO,
            this.menuItemFSTreeStatusFT,
            this.menuItemFSTreeStatusNCD});
      this.menuItemFSTreeStatus.Name = "menuItemFSTreeStatus";
      resources.ApplyResources(this.menuItemFSTreeStatus, "menuItemFSTreeStatus");
      // 
      // menuItemFSTreeStatusND
      // 
      this.menuItemFSTreeStatusND.Name = "menuItemFSTreeStatusND";
      resources.ApplyResources(this.menuItemFSTreeStatusND, "menuItemFSTreeStatusND");
      this.menuItemFSTreeStatusND.Click += new System.EventHandler(this.MenuItemFSTreeStatusND_Click);
      // 
      // menuItemFSTreeStatusNO
      // 
      this.menuItemFSTreeStatusNO.Name = "menuItemFSTreeStatusNO";
      resources.ApplyResources(this.menuItemFSTreeStatusNO, "menuItemFSTreeStatusNO");
      this.menuItemFSTreeStatusNO.Click += new System.EventHandler(this.MenuItemFSTreeStatusNO_Click);
      // 
      // menuItemFSTreeStatusFT
      // 
      this.menuItemFSTreeStatusFT.Name = "menuItemFSTreeStatusFT";
      resources.ApplyResources(this.menuItemFSTreeStatusFT, "menuItemFSTreeStatusFT");
      this.menuItemFSTreeStatusFT.Click += new System.EventHandler(this.MenuItemFSTreeStatusFT_Click);
      // 
      // menuItemFSTreeStatusNCD
      // 
      this.menuItemFSTreeStatusNCD.Name = "menuItemFSTreeStatusNCD";
      resources.ApplyResources(this.menuItemFSTreeStatusNCD, "menuItemFSTreeStatusNCD");
      this.menuItemFSTreeStatusNCD.Click += new System.EventHandler(this.MenuItemFSTreeStatusNCD_Click);
      // 
      // menuItemFSTreeReset
      // 
      this.menuItemFSTreeReset.Name = "menuItemFSTreeReset";
      resources.ApplyResources(this.menuItemFSTreeReset, "menuItemFSTreeReset");
      this.menuItemFSTreeReset.Click += new System.EventHandler(this.MenuItemFSTreeReset_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      // 
      // menuItemFSTreeCollapseAll
      // 
      this.menuItemFSTreeCollapseAll.Name = "menuItemFSTreeCollapseAll";
      resources.ApplyResources(this.menuItemFSTreeCollapseAll, "menuItemFSTreeCollapseAll");
      this.menuItemFSTreeCollapseAll.Click += new System.EventHandler(this.menuItemFSTreeCollapseAll_Click);
      // 
      // menuItemFSTreeExpandAll
      // 
      this.menuItemFSTreeExpandAll.Name = "menuItemFSTreeExpandAll";
      resources.ApplyResources(this.menuItemFSTreeExpandAll, "menuItemFSTreeExpandAll");
      this.menuItemFSTreeExpandAll.Click += new System.EventHandler(this.menuItemFSTreeExpandAll_Click);
      // 
      // menuItemFSTreeCollapseSelected
      // 
      this.menuItemFSTreeCollapseSelected.Name = "menuItemFSTreeCollapseSelected";
      resources.ApplyResources(this.menuItemFSTreeCollapseSelected, "menuItemFSTreeCollapseSelected");
      this.menuItemFSTreeCollapseSelected.Click += new System.EventHandler(this.menuItemFSTreeCollapseSelected_Click);
      // 
      // menuItemFSTreeExpandSelected
      // 
      this.menuItemFSTreeExpandSelected.Name = "menuItemFSTreeExpandSelected";
      resources.ApplyResources(this.menuItemFSTreeExpandSelected, "menuItemFSTreeExpandSelected");
      this.menuItemFSTreeExpandSelected.Click += new System.EventHandler(this.menuItemFSTreeExpandSelected_Click);
      // 
      // toolTipController
      // 
      this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipCtrlMsgGrid_GetActiveObjectInfo);
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.funcSetTreeFSFilterCombo);
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Name = "panel4";
      // 
      // funcSetTreeFSFilterCombo
      // 
      resources.ApplyResources(this.funcSetTreeFSFilterCombo, "funcSetTreeFSFilterCombo");
      this.funcSetTreeFSFilterCombo.FormattingEnabled = true;
      this.funcSetTreeFSFilterCombo.Name = "funcSetTreeFSFilterCombo";
      this.funcSetTreeFSFilterCombo.SelectionChangeCommitted += new System.EventHandler(this.FuncSetTreeFSFilterCombo_SelectionChangeCommitted);
      this.funcSetTreeFSFilterCombo.TextUpdate += new System.EventHandler(this.FSTreeFSFilterCombo_TextUpdate);
      this.funcSetTreeFSFilterCombo.SelectedValueChanged += new System.EventHandler(this.FuncSetTreeFSFilterCombo_SelectedValueChanged);
      this.funcSetTreeFSFilterCombo.Leave += new System.EventHandler(this.FuncSetTreeFSFilterCombo_Leave);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.buttonClearFSFilter);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // buttonClearFSFilter
      // 
      resources.ApplyResources(this.buttonClearFSFilter, "buttonClearFSFilter");
      this.buttonClearFSFilter.FlatAppearance.BorderSize = 0;
      this.buttonClearFSFilter.Name = "buttonClearFSFilter";
      this.buttonClearFSFilter.UseVisualStyleBackColor = true;
      this.buttonClearFSFilter.Click += new System.EventHandler(this.ButtonClearFSFilter_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";
      // 
      // mSignalGrid
      // 
      this.mSignalGrid.ContextMenuStrip = this.contextMenuSignalGrid;
      resources.ApplyResources(this.mSignalGrid, "mSignalGrid");
      // 
      // 
      // 
      this.mSignalGrid.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mSignalGrid.EmbeddedNavigator.Margin")));
      this.mSignalGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
      this.mSignalGrid.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mSignalGrid.LookAndFeel.UseWindowsXPTheme = true;
      this.mSignalGrid.MainView = this.gridViewSignals;
      this.mSignalGrid.Name = "mSignalGrid";
      this.mSignalGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reposItemTextEdit,
            this.reposItemComboEdit,
            this.reposItemFSStateCombo,
            this.reposItemOpaqueEdit,
            this.reposItemIdxKeyCheckEdit});
      this.mSignalGrid.ToolTipController = this.toolTipController;
      this.mSignalGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSignals});
      this.mSignalGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSignalGrid_KeyDown);
      this.mSignalGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SignalGridKeyUp);
      // 
      // contextMenuSignalGrid
      // 
      this.contextMenuSignalGrid.ImageScalingSize = new System.Drawing.Size(18, 18);
      this.contextMenuSignalGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSignalsStatus,
            this.menuItemSignalsCopyValue,
            this.menuItemSignalsPasteValue,
            this.menuItemSignalsReset,
            this.setSignalValueTo0ToolStripMenuItem});
      this.contextMenuSignalGrid.Name = "contextMenuMessageGrid";
      resources.ApplyResources(this.contextMenuSignalGrid, "contextMenuSignalGrid");
      this.contextMenuSignalGrid.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuSignalGrid_Opening);
      // 
      // menuItemSignalsStatus
      // 
      this.menuItemSignalsStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSignalsStatusND,
            this.menuItemSignalsStatusNO,
            this.menuItemSignalsStatusFT,
            this.menuItemSignalsStatusNCD});
      this.menuItemSignalsStatus.Name = "menuItemSignalsStatus";
      resources.ApplyResources(this.menuItemSignalsStatus, "menuItemSignalsStatus");
      // 
      // menuItemSignalsStatusND
      // 
      this.menuItemSignalsStatusND.Name = "menuItemSignalsStatusND";
      resources.ApplyResources(this.menuItemSignalsStatusND, "menuItemSignalsStatusND");
      this.menuItemSignalsStatusND.Click += new System.EventHandler(this.MenuItemSignalsStatusND_Click);
      // 
      // menuItemSignalsStatusNO
      // 
      this.menuItemSignalsStatusNO.Name = "menuItemSignalsStatusNO";
      resources.ApplyResources(this.menuItemSignalsStatusNO, "menuItemSignalsStatusNO");
      this.menuItemSignalsStatusNO.Click += new System.EventHandler(this.MenuItemSignalsStatusNO_Click);
      // 
      // menuItemSignalsStatusFT
      // 
      this.menuItemSignalsStatusFT.Name = "menuItemSignalsStatusFT";
      resources.ApplyResources(this.menuItemSignalsStatusFT, "menuItemSignalsStatusFT");
      this.menuItemSignalsStatusFT.Click += new System.EventHandler(this.MenuItemSignalsStatusFT_Click);
      // 
      // menuItemSignalsStatusNCD
      // 
      this.menuItemSignalsStatusNCD.Name = "menuItemSignalsStatusNCD";
      resources.ApplyResources(this.menuItemSignalsStatusNCD, "menuItemSignalsStatusNCD");
      this.menuItemSignalsStatusNCD.Click += new System.EventHandler(this.MenuItemSignalsStatusNCD_Click);
      // 
      // menuItemSignalsCopyValue
      // 
      this.menuItemSignalsCopyValue.Name = "menuItemSignalsCopyValue";
      resources.ApplyResources(this.menuItemSignalsCopyValue, "menuItemSignalsCopyValue");
      this.menuItemSignalsCopyValue.Click += new System.EventHandler(this.MenuItemSignalsCopyValue_Click);
      // 
      // menuItemSignalsPasteValue
      // 
      this.menuItemSignalsPasteValue.Name = "menuItemSignalsPasteValue";
      resources.ApplyResources(this.menuItemSignalsPasteValue, "menuItemSignalsPasteValue");
      this.menuItemSignalsPasteValue.Click += new System.EventHandler(this.MenuItemSignalsPasteValue_Click);
      // 
      // menuItemSignalsReset
      // 
      this.menuItemSignalsReset.Name = "menuItemSignalsReset";
      resources.ApplyResources(this.menuItemSignalsReset, "menuItemSignalsReset");
      this.menuItemSignalsReset.Click += new System.EventHandler(this.MenuItemSignalsReset_Click);
      // 
      // setSignalValueTo0ToolStripMenuItem
      // 
      this.setSignalValueTo0ToolStripMenuItem.Name = "setSignalValueTo0ToolStripMenuItem";
      resources.ApplyResources(this.setSignalValueTo0ToolStripMenuItem, "setSignalValueTo0ToolStripMenuItem");
      this.setSignalValueTo0ToolStripMenuItem.Click += new System.EventHandler(this.setSignalValueTo0ToolStripMenuItem_Click);
      // 
      // gridViewSignals
      // 
      this.gridViewSignals.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyIdx,
            this.colSignalName,
            this.colSignalValue,
            this.colUnit,
            this.colFDS,
            this.colFS,
            this.colMin,
            this.colMax,
            this.colType,
            this.colFSAddr,
            this.colSigFSValue});
      this.gridViewSignals.GridControl = this.mSignalGrid;
      this.gridViewSignals.Name = "gridViewSignals";
      this.gridViewSignals.OptionsBehavior.ImmediateUpdateRowPosition = false;
      this.gridViewSignals.OptionsCustomization.AllowGroup = false;
      this.gridViewSignals.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridViewSignals.OptionsFilter.AllowFilterEditor = false;
      this.gridViewSignals.OptionsFilter.AllowMRUFilterList = false;
      this.gridViewSignals.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.Visual;
      this.gridViewSignals.OptionsFind.AllowFindPanel = false;
      this.gridViewSignals.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridViewSignals.OptionsNavigation.UseTabKey = false;
      this.gridViewSignals.OptionsSelection.MultiSelect = true;
      this.gridViewSignals.OptionsView.ShowGroupPanel = false;
      this.gridViewSignals.OptionsView.ShowIndicator = false;
      this.gridViewSignals.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
      this.gridViewSignals.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      this.gridViewSignals.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridViewSignals_CustomDrawCell);
      this.gridViewSignals.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridViewSignals_RowCellStyle);
      this.gridViewSignals.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridViewSignals_RowStyle);
      this.gridViewSignals.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridViewSignals_CustomRowCellEdit);
      this.gridViewSignals.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridViewAll_PopupMenuShowing);
      this.gridViewSignals.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridViewSignals_ShowingEditor);
      this.gridViewSignals.ShownEditor += new System.EventHandler(this.GridViewSignals_ShownEditor);
      this.gridViewSignals.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridViewSignals_CellValueChanging);
      this.gridViewSignals.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridViewSignals_RowUpdated);
      this.gridViewSignals.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.GridViewSignals_CustomRowFilter);
      this.gridViewSignals.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.GridViewSignals_ValidatingEditor);
      // 
      // colKeyIdx
      // 
      this.colKeyIdx.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colKeyIdx.AppearanceCell.ForeColor")));
      this.colKeyIdx.AppearanceCell.Options.UseForeColor = true;
      this.colKeyIdx.AppearanceCell.Options.UseTextOptions = true;
      this.colKeyIdx.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.colKeyIdx.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
      resources.ApplyResources(this.colKeyIdx, "colKeyIdx");
      this.colKeyIdx.ColumnEdit = this.reposItemIdxKeyCheckEdit;
      this.colKeyIdx.FieldName = "KeyIdx";
      this.colKeyIdx.Name = "colKeyIdx";
      // 
      // reposItemIdxKeyCheckEdit
      // 
      this.reposItemIdxKeyCheckEdit.AppearanceReadOnly.Options.UseTextOptions = true;
      this.reposItemIdxKeyCheckEdit.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.reposItemIdxKeyCheckEdit.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
      resources.ApplyResources(this.reposItemIdxKeyCheckEdit, "reposItemIdxKeyCheckEdit");
      this.reposItemIdxKeyCheckEdit.AutoWidth = true;
      this.reposItemIdxKeyCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.reposItemIdxKeyCheckEdit.Name = "reposItemIdxKeyCheckEdit";
      this.reposItemIdxKeyCheckEdit.PictureChecked = global::JaldaNex.AFDX.IG.Properties.Resources.ValidMsg;
      this.reposItemIdxKeyCheckEdit.PictureUnchecked = global::JaldaNex.AFDX.IG.Properties.Resources.InvalidMsg;
      // 
      // colSignalName
      // 
      this.colSignalName.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colSignalName.AppearanceCell.ForeColor")));
      this.colSignalName.AppearanceCell.Options.UseForeColor = true;
      this.colSignalName.AppearanceCell.Options.UseTextOptions = true;
      this.colSignalName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      resources.ApplyResources(this.colSignalName, "colSignalName");
      this.colSignalName.FieldName = "SignalName";
      this.colSignalName.Name = "colSignalName";

      // 
      // colSignalValue
      // 
      resources.ApplyResources(this.colSignalValue, "colSignalValue");
      this.colSignalValue.FieldName = "SignalValue";
      this.colSignalValue.Name = "colSignalValue";
      this.colSignalValue.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      // 
      // colUnit
      // 
      this.colUnit.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colUnit.AppearanceCell.ForeColor")));
      this.colUnit.AppearanceCell.Options.UseForeColor = true;
      this.colUnit.AppearanceCell.Options.UseTextOptions = true;
      this.colUnit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.colUnit.FieldName = "Unit";
      this.colUnit.Name = "colUnit";
      resources.ApplyResources(this.colUnit, "colUnit");
      // 
      // colFDS
      // 
      this.colFDS.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colFDS.AppearanceCell.ForeColor")));
      this.colFDS.AppearanceCell.Options.UseForeColor = true;
      this.colFDS.AppearanceCell.Options.UseTextOptions = true;
      this.colFDS.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.colFDS.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      resources.ApplyResources(this.colFDS, "colFDS");
      this.colFDS.FieldName = "FDS";
      this.colFDS.Name = "colFDS";
      // 
      // colFS
      // 
      this.colFS.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colFS.AppearanceCell.ForeColor")));
      this.colFS.AppearanceCell.Options.UseForeColor = true;
      this.colFS.AppearanceCell.Options.UseTextOptions = true;
      this.colFS.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      resources.ApplyResources(this.colFS, "colFS");
      this.colFS.FieldName = "FS";
      this.colFS.Name = "colFS";
      // 
      // colMin
      // 
      this.colMin.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colMin.AppearanceCell.ForeColor")));
      this.colMin.AppearanceCell.Options.UseForeColor = true;
      this.colMin.FieldName = "Min";
      this.colMin.Name = "colMin";
      resources.ApplyResources(this.colMin, "colMin");
      // 
      // colMax
      // 
      this.colMax.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colMax.AppearanceCell.ForeColor")));
      this.colMax.AppearanceCell.Options.UseForeColor = true;
      this.colMax.FieldName = "Max";
      this.colMax.Name = "colMax";
      resources.ApplyResources(this.colMax, "colMax");
      // 
      // colType
      // 
      this.colType.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colType.AppearanceCell.ForeColor")));
      this.colType.AppearanceCell.Options.UseForeColor = true;
      resources.ApplyResources(this.colType, "colType");
      this.colType.FieldName = "Type";
      this.colType.Name = "colType";
      // 
      // colFSAddr
      // 
      this.colFSAddr.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colFSAddr.AppearanceCell.ForeColor")));
      this.colFSAddr.AppearanceCell.Options.UseForeColor = true;
      resources.ApplyResources(this.colFSAddr, "colFSAddr");
      this.colFSAddr.FieldName = "FSAddress";
      this.colFSAddr.Name = "colFSAddr";
      // 
      // colSigFSValue
      // 
      resources.ApplyResources(this.colSigFSValue, "colSigFSValue");
      this.colSigFSValue.ColumnEdit = this.reposItemFSStateCombo;
      this.colSigFSValue.FieldName = "FSValue";
      this.colSigFSValue.Name = "colSigFSValue";
      // 
      // reposItemFSStateCombo
      // 
      resources.ApplyResources(this.reposItemFSStateCombo, "reposItemFSStateCombo");
      this.reposItemFSStateCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemFSStateCombo.Buttons"))))});
      this.reposItemFSStateCombo.Items.AddRange(new object[] {
            resources.GetString("reposItemFSStateCombo.Items"),
            resources.GetString("reposItemFSStateCombo.Items1"),
            resources.GetString("reposItemFSStateCombo.Items2"),
            resources.GetString("reposItemFSStateCombo.Items3")});
      this.reposItemFSStateCombo.Name = "reposItemFSStateCombo";
      this.reposItemFSStateCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // reposItemTextEdit
      // 
      resources.ApplyResources(this.reposItemTextEdit, "reposItemTextEdit");
      this.reposItemTextEdit.Name = "reposItemTextEdit";

      this.reposItemTextEdit.ValidateOnEnterKey = true;
      // 
      // reposItemComboEdit
      // 
      resources.ApplyResources(this.reposItemComboEdit, "reposItemComboEdit");
      this.reposItemComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemComboEdit.Buttons"))))});
      this.reposItemComboEdit.Name = "reposItemComboEdit";

      // 
      // reposItemOpaqueEdit
      // 
      resources.ApplyResources(this.reposItemOpaqueEdit, "reposItemOpaqueEdit");
      this.reposItemOpaqueEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      // 
      // 
      // 
      this.reposItemOpaqueEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("reposItemOpaqueEdit.Mask.AutoComplete")));
      this.reposItemOpaqueEdit.Mask.EditMask = resources.GetString("reposItemOpaqueEdit.Mask.EditMask");
      this.reposItemOpaqueEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("reposItemOpaqueEdit.Mask.MaskType")));
      this.reposItemOpaqueEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("reposItemOpaqueEdit.Mask.ShowPlaceHolders")));
      this.reposItemOpaqueEdit.Name = "reposItemOpaqueEdit";
      // 
      // splitContainerH
      // 
      resources.ApplyResources(this.splitContainerH, "splitContainerH");
      this.splitContainerH.Name = "splitContainerH";
      // 
      // splitContainerH.Panel1
      // 
      this.splitContainerH.Panel1.Controls.Add(this.mPacketGrid);
      // 
      // splitContainerH.Panel2
      // 
      this.splitContainerH.Panel2.Controls.Add(this.splitContainerV);
      // 
      // mPacketGrid
      // 
      this.mPacketGrid.AllowDrop = true;
      this.mPacketGrid.ContextMenuStrip = this.contextMenuPacketGrid;
      resources.ApplyResources(this.mPacketGrid, "mPacketGrid");
      // 
      // 
      // 
      this.mPacketGrid.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mPacketGrid.EmbeddedNavigator.Margin")));
      this.mPacketGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
      this.mPacketGrid.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mPacketGrid.LookAndFeel.UseWindowsXPTheme = true;
      this.mPacketGrid.MainView = this.gridViewPackets;
      this.mPacketGrid.Name = "mPacketGrid";
      this.mPacketGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reposItemComboBoxAFDXLineEditor,
            this.reposItemTransmitButton,
            this.reposItemComboBoxAFDXChannel,
            this.reposItemSigUpdateCheck,
            this.reposItemEmptyEditor,
            this.reposItemButtonStartStop,
            this.reposItemDescription,
            this.reposItemIdxCheckEdit});
      this.mPacketGrid.ToolTipController = this.toolTipController;
      this.mPacketGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPackets});
      this.mPacketGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.PacketGrid_DragDrop);
      this.mPacketGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.PacketGrid_DragOver);
      this.mPacketGrid.DragLeave += new System.EventHandler(this.PacketGrid_DragLeave);
      this.mPacketGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mPacketGrid_KeyDown);
      this.mPacketGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PacketGrid_KeyUp);
      // 
      // contextMenuPacketGrid
      // 
      this.contextMenuPacketGrid.ImageScalingSize = new System.Drawing.Size(18, 18);
      this.contextMenuPacketGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPacketResetSignals,
            this.menuItemPacketDuplicate,
            this.menuItemPacketPaste,
            this.menuItemPacketRemove,
            this.toolStripMenuItem2,
            this.menuItemSetChannel,
            this.menuItemSetLine,
            this.menuItemSetSignalUpdate});
      this.contextMenuPacketGrid.Name = "contextMenuPacketGrid";
      resources.ApplyResources(this.contextMenuPacketGrid, "contextMenuPacketGrid");
      this.contextMenuPacketGrid.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuPacketGrid_Opening);
      // 
      // menuItemPacketResetSignals
      // 
      resources.ApplyResources(this.menuItemPacketResetSignals, "menuItemPacketResetSignals");
      this.menuItemPacketResetSignals.Name = "menuItemPacketResetSignals";
      this.menuItemPacketResetSignals.Click += new System.EventHandler(this.MenuItemPacketResetSignals_Click);
      // 
      // menuItemPacketDuplicate
      // 
      resources.ApplyResources(this.menuItemPacketDuplicate, "menuItemPacketDuplicate");
      this.menuItemPacketDuplicate.Name = "menuItemPacketDuplicate";
      this.menuItemPacketDuplicate.Click += new System.EventHandler(this.MenuItemPacketDuplicate_Click);
      // 
      // menuItemPacketPaste
      // 
      resources.ApplyResources(this.menuItemPacketPaste, "menuItemPacketPaste");
      this.menuItemPacketPaste.Name = "menuItemPacketPaste";
      this.menuItemPacketPaste.Click += new System.EventHandler(this.MenuItemPacketPaste_Click);
      // 
      // menuItemPacketRemove
      // 
      this.menuItemPacketRemove.Name = "menuItemPacketRemove";
      resources.ApplyResources(this.menuItemPacketRemove, "menuItemPacketRemove");
      this.menuItemPacketRemove.Click += new System.EventHandler(this.MenuItemPacketRemove_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      // 
      // menuItemSetChannel
      // 
      this.menuItemSetChannel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripMenuItem1});
      this.menuItemSetChannel.Name = "menuItemSetChannel";
      resources.ApplyResources(this.menuItemSetChannel, "menuItemSetChannel");
      this.menuItemSetChannel.DropDownOpening += new System.EventHandler(this.menuItemSetChannel_DropDownOpening);
      // 
      // dummyToolStripMenuItem1
      // 
      this.dummyToolStripMenuItem1.Name = "dummyToolStripMenuItem1";
      resources.ApplyResources(this.dummyToolStripMenuItem1, "dummyToolStripMenuItem1");
      // 
      // menuItemSetLine
      // 
      this.menuItemSetLine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripMenuItem});
      this.menuItemSetLine.Name = "menuItemSetLine";
      resources.ApplyResources(this.menuItemSetLine, "menuItemSetLine");
      this.menuItemSetLine.DropDownOpening += new System.EventHandler(this.menuItemSetLine_DropDownOpening);
      // 
      // dummyToolStripMenuItem
      // 
      this.dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
      resources.ApplyResources(this.dummyToolStripMenuItem, "dummyToolStripMenuItem");
      // 
      // menuItemSetSignalUpdate
      // 
      this.menuItemSetSignalUpdate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSignalUpdateON,
            this.menuItemSignalUpdateOFF});
      this.menuItemSetSignalUpdate.Name = "menuItemSetSignalUpdate";
      resources.ApplyResources(this.menuItemSetSignalUpdate, "menuItemSetSignalUpdate");
      // 
      // menuItemSignalUpdateON
      // 
      this.menuItemSignalUpdateON.Name = "menuItemSignalUpdateON";
      resources.ApplyResources(this.menuItemSignalUpdateON, "menuItemSignalUpdateON");
      this.menuItemSignalUpdateON.Click += new System.EventHandler(this.menuItemSignalUpdateON_Click);
      // 
      // menuItemSignalUpdateOFF
      // 
      this.menuItemSignalUpdateOFF.Name = "menuItemSignalUpdateOFF";
      resources.ApplyResources(this.menuItemSignalUpdateOFF, "menuItemSignalUpdateOFF");
      this.menuItemSignalUpdateOFF.Click += new System.EventHandler(this.menuItemSignalUpdateOFF_Click);
      // 
      // gridViewPackets
      // 
      this.gridViewPackets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIdx,
            this.colPacketName,
            this.colPacketDescr,
            this.colVLNumber,
            this.colLine,
            this.colAfdxChannel,
            this.colPacketLength,
            this.colTxRate,
            this.colTransmit,
            this.colSignalUpdate});
      this.gridViewPackets.GridControl = this.mPacketGrid;
      this.gridViewPackets.Name = "gridViewPackets";
      this.gridViewPackets.OptionsBehavior.ImmediateUpdateRowPosition = false;
      this.gridViewPackets.OptionsCustomization.AllowGroup = false;
      this.gridViewPackets.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridViewPackets.OptionsFilter.AllowFilterEditor = false;
      this.gridViewPackets.OptionsFind.AllowFindPanel = false;
      this.gridViewPackets.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridViewPackets.OptionsNavigation.UseTabKey = false;
      this.gridViewPackets.OptionsSelection.MultiSelect = true;
      this.gridViewPackets.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
      this.gridViewPackets.OptionsView.ShowGroupPanel = false;
      this.gridViewPackets.OptionsView.ShowIndicator = false;
      this.gridViewPackets.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      this.gridViewPackets.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridViewPackets_CustomDrawCell);
      this.gridViewPackets.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridViewPackets_CustomRowCellEdit);
      this.gridViewPackets.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridViewAll_PopupMenuShowing);
      this.gridViewPackets.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridViewPackets_SelectionChanged);
      this.gridViewPackets.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridViewPackets_ShowingEditor);
      this.gridViewPackets.ShownEditor += new System.EventHandler(this.GridViewPackets_ShownEditor);
      this.gridViewPackets.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridViewPackets_RowUpdated);
      this.gridViewPackets.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.GridViewPackets_ValidatingEditor);
      // 
      // colIdx
      // 
      this.colIdx.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colIdx.AppearanceCell.ForeColor")));
      this.colIdx.AppearanceCell.Options.UseForeColor = true;
      this.colIdx.AppearanceCell.Options.UseTextOptions = true;
      this.colIdx.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.colIdx.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
      this.colIdx.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("colIdx.AppearanceHeader.ForeColor")));
      this.colIdx.AppearanceHeader.Options.UseForeColor = true;
      resources.ApplyResources(this.colIdx, "colIdx");
      this.colIdx.ColumnEdit = this.reposItemIdxCheckEdit;
      this.colIdx.FieldName = "KeyIdx";
      this.colIdx.MinWidth = 10;
      this.colIdx.Name = "colIdx";
      this.colIdx.OptionsColumn.ReadOnly = true;
      // 
      // reposItemIdxCheckEdit
      // 
      this.reposItemIdxCheckEdit.Appearance.Options.UseTextOptions = true;
      this.reposItemIdxCheckEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.reposItemIdxCheckEdit.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
      this.reposItemIdxCheckEdit.AppearanceReadOnly.Options.UseTextOptions = true;
      this.reposItemIdxCheckEdit.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.reposItemIdxCheckEdit.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
      resources.ApplyResources(this.reposItemIdxCheckEdit, "reposItemIdxCheckEdit");
      this.reposItemIdxCheckEdit.AutoWidth = true;
      this.reposItemIdxCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.reposItemIdxCheckEdit.Name = "reposItemIdxCheckEdit";
      this.reposItemIdxCheckEdit.PictureChecked = global::JaldaNex.AFDX.IG.Properties.Resources.ValidMsg;
      this.reposItemIdxCheckEdit.PictureUnchecked = global::JaldaNex.AFDX.IG.Properties.Resources.InvalidMsg;
      // 
      // colPacketName
      // 
      this.colPacketName.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colPacketName.AppearanceCell.ForeColor")));
      this.colPacketName.AppearanceCell.Options.UseForeColor = true;
      this.colPacketName.AppearanceCell.Options.UseTextOptions = true;
      this.colPacketName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      this.colPacketName.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("colPacketName.AppearanceHeader.ForeColor")));
      this.colPacketName.AppearanceHeader.Options.UseForeColor = true;
      resources.ApplyResources(this.colPacketName, "colPacketName");
      this.colPacketName.FieldName = "PacketName";
      this.colPacketName.Name = "colPacketName";
      this.colPacketName.OptionsColumn.ReadOnly = true;
      // 
      // colPacketDescr
      // 
      this.colPacketDescr.AppearanceCell.Options.UseTextOptions = true;
      this.colPacketDescr.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      resources.ApplyResources(this.colPacketDescr, "colPacketDescr");
      this.colPacketDescr.ColumnEdit = this.reposItemDescription;
      this.colPacketDescr.FieldName = "PacketDescription";
      this.colPacketDescr.Name = "colPacketDescr";
      // 
      // reposItemDescription
      // 
      resources.ApplyResources(this.reposItemDescription, "reposItemDescription");
      this.reposItemDescription.Name = "reposItemDescription";
      this.reposItemDescription.Leave += new System.EventHandler(this.ReposItemDescription_Leave);
      // 
      // colVLNumber
      // 
      this.colVLNumber.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colVLNumber.AppearanceCell.ForeColor")));
      this.colVLNumber.AppearanceCell.Options.UseForeColor = true;
      this.colVLNumber.FieldName = "VLNumber";
      this.colVLNumber.Name = "colVLNumber";
      this.colVLNumber.OptionsColumn.ReadOnly = true;
      resources.ApplyResources(this.colVLNumber, "colVLNumber");
      // 
      // colLine
      // 
      this.colLine.ColumnEdit = this.reposItemComboBoxAFDXLineEditor;
      this.colLine.FieldName = "Line";
      this.colLine.Name = "colLine";
      this.colLine.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      resources.ApplyResources(this.colLine, "colLine");
      // 
      // reposItemComboBoxAFDXLineEditor
      // 
      resources.ApplyResources(this.reposItemComboBoxAFDXLineEditor, "reposItemComboBoxAFDXLineEditor");
      this.reposItemComboBoxAFDXLineEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemComboBoxAFDXLineEditor.Buttons"))))});
      this.reposItemComboBoxAFDXLineEditor.Name = "reposItemComboBoxAFDXLineEditor";
      this.reposItemComboBoxAFDXLineEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.reposItemComboBoxAFDXLineEditor.EditValueChanged += new System.EventHandler(this.ReposItemComboBoxAFDXLineEditor_EditValueChanged);
      // 
      // colAfdxChannel
      // 
      resources.ApplyResources(this.colAfdxChannel, "colAfdxChannel");
      this.colAfdxChannel.ColumnEdit = this.reposItemComboBoxAFDXChannel;
      this.colAfdxChannel.FieldName = "AfdxChannel";
      this.colAfdxChannel.Name = "colAfdxChannel";
      this.colAfdxChannel.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      // 
      // reposItemComboBoxAFDXChannel
      // 
      resources.ApplyResources(this.reposItemComboBoxAFDXChannel, "reposItemComboBoxAFDXChannel");
      this.reposItemComboBoxAFDXChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemComboBoxAFDXChannel.Buttons"))))});
      this.reposItemComboBoxAFDXChannel.Name = "reposItemComboBoxAFDXChannel";
      this.reposItemComboBoxAFDXChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.reposItemComboBoxAFDXChannel.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.reposItemComboBoxAFDXChannel_QueryPopUp);
      this.reposItemComboBoxAFDXChannel.EditValueChanged += new System.EventHandler(this.ReposItemComboBoxAFDXChannel_EditValueChanged);
      // 
      // colPacketLength
      // 
      this.colPacketLength.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colPacketLength.AppearanceCell.ForeColor")));
      this.colPacketLength.AppearanceCell.Options.UseForeColor = true;
      resources.ApplyResources(this.colPacketLength, "colPacketLength");
      this.colPacketLength.DisplayFormat.FormatString = "x";
      this.colPacketLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.colPacketLength.FieldName = "PacketLength";
      this.colPacketLength.Name = "colPacketLength";
      this.colPacketLength.OptionsColumn.ReadOnly = true;
      // 
      // colTxRate
      // 
      this.colTxRate.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("colTxRate.AppearanceCell.ForeColor")));
      this.colTxRate.AppearanceCell.Options.UseForeColor = true;
      this.colTxRate.AppearanceCell.Options.UseTextOptions = true;
      this.colTxRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.colTxRate, "colTxRate");
      this.colTxRate.FieldName = "MsgTxRate";
      this.colTxRate.Name = "colTxRate";
      // 
      // colTransmit
      // 
      resources.ApplyResources(this.colTransmit, "colTransmit");
      this.colTransmit.ColumnEdit = this.reposItemButtonStartStop;
      this.colTransmit.FieldName = "Transmit";
      this.colTransmit.Name = "colTransmit";
      this.colTransmit.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      // 
      // reposItemButtonStartStop
      // 
      resources.ApplyResources(this.reposItemButtonStartStop, "reposItemButtonStartStop");
      this.reposItemButtonStartStop.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemButtonStartStop.Buttons"))), resources.GetString("reposItemButtonStartStop.Buttons1"), ((int)(resources.GetObject("reposItemButtonStartStop.Buttons2"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons3"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons4"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("reposItemButtonStartStop.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("reposItemButtonStartStop.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("reposItemButtonStartStop.Buttons8"), resources.GetObject("reposItemButtonStartStop.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("reposItemButtonStartStop.Buttons10"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemButtonStartStop.Buttons12"))), resources.GetString("reposItemButtonStartStop.Buttons13"), ((int)(resources.GetObject("reposItemButtonStartStop.Buttons14"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons15"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons16"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("reposItemButtonStartStop.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("reposItemButtonStartStop.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("reposItemButtonStartStop.Buttons20"), resources.GetObject("reposItemButtonStartStop.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("reposItemButtonStartStop.Buttons22"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons23")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemButtonStartStop.Buttons24"))), resources.GetString("reposItemButtonStartStop.Buttons25"), ((int)(resources.GetObject("reposItemButtonStartStop.Buttons26"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons27"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons28"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons29"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("reposItemButtonStartStop.Buttons30"))), global::JaldaNex.AFDX.IG.Properties.Resources.SingleShot, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("reposItemButtonStartStop.Buttons31"), resources.GetObject("reposItemButtonStartStop.Buttons32"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("reposItemButtonStartStop.Buttons33"))), ((bool)(resources.GetObject("reposItemButtonStartStop.Buttons34"))))});
      this.reposItemButtonStartStop.Name = "reposItemButtonStartStop";
      this.reposItemButtonStartStop.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.reposItemButtonStartStop.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ReposItemButtonStartStop_ButtonPressed);
      // 
      // colSignalUpdate
      // 
      resources.ApplyResources(this.colSignalUpdate, "colSignalUpdate");
      this.colSignalUpdate.ColumnEdit = this.reposItemSigUpdateCheck;
      this.colSignalUpdate.FieldName = "SignalUpdate";
      this.colSignalUpdate.Name = "colSignalUpdate";
      // 
      // reposItemSigUpdateCheck
      // 
      resources.ApplyResources(this.reposItemSigUpdateCheck, "reposItemSigUpdateCheck");
      this.reposItemSigUpdateCheck.Name = "reposItemSigUpdateCheck";
      this.reposItemSigUpdateCheck.CheckedChanged += new System.EventHandler(this.ReposItemSigUpdateCheck_CheckedChanged);
      // 
      // reposItemTransmitButton
      // 
      resources.ApplyResources(this.reposItemTransmitButton, "reposItemTransmitButton");
      this.reposItemTransmitButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("reposItemTransmitButton.Buttons"))), resources.GetString("reposItemTransmitButton.Buttons1"), ((int)(resources.GetObject("reposItemTransmitButton.Buttons2"))), ((bool)(resources.GetObject("reposItemTransmitButton.Buttons3"))), ((bool)(resources.GetObject("reposItemTransmitButton.Buttons4"))), ((bool)(resources.GetObject("reposItemTransmitButton.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("reposItemTransmitButton.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("reposItemTransmitButton.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("reposItemTransmitButton.Buttons8"), resources.GetObject("reposItemTransmitButton.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("reposItemTransmitButton.Buttons10"))), ((bool)(resources.GetObject("reposItemTransmitButton.Buttons11"))))});
      this.reposItemTransmitButton.Name = "reposItemTransmitButton";
      this.reposItemTransmitButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.reposItemTransmitButton.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ReposItemTransmitButton_ButtonPressed);
      // 
      // reposItemEmptyEditor
      // 
      this.reposItemEmptyEditor.AllowFocused = false;
      resources.ApplyResources(this.reposItemEmptyEditor, "reposItemEmptyEditor");
      this.reposItemEmptyEditor.Name = "reposItemEmptyEditor";
      this.reposItemEmptyEditor.ReadOnly = true;
      this.reposItemEmptyEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

      // 
      // toolStripTop
      // 
      this.toolStripTop.ImageScalingSize = new System.Drawing.Size(18, 18);
      this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTopBtnConfig,
            this.toolStripTopBtnAdd,
            this.toolStripSeparator1,
            this.toolStripTopBtnSendSelectedPackets,
            this.toolStripTopBtnStopSelectedPackets,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripLabelExclamation,
            this.toolStripTopEditSrcIP,
            this.toolStripTopMenuSrcIP,
            this.toolStripSeparator3});
      resources.ApplyResources(this.toolStripTop, "toolStripTop");
      this.toolStripTop.Name = "toolStripTop";
      this.toolStripTop.TabStop = true;
      // 
      // toolStripTopBtnConfig
      // 
      this.toolStripTopBtnConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripTopBtnConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTopBtnConfigNew,
            this.toolStripTopBtnConfigOpen,
            this.toolStripTopBtnConfigAppend,
            this.toolStripTopBtnConfigSaveAs});
      resources.ApplyResources(this.toolStripTopBtnConfig, "toolStripTopBtnConfig");
      this.toolStripTopBtnConfig.Name = "toolStripTopBtnConfig";
      // 
      // toolStripTopBtnConfigNew
      // 
      this.toolStripTopBtnConfigNew.Name = "toolStripTopBtnConfigNew";
      resources.ApplyResources(this.toolStripTopBtnConfigNew, "toolStripTopBtnConfigNew");
      this.toolStripTopBtnConfigNew.Click += new System.EventHandler(this.ToolStripTopBtnConfigNew_Click);
      // 
      // toolStripTopBtnConfigOpen
      // 
      this.toolStripTopBtnConfigOpen.Name = "toolStripTopBtnConfigOpen";
      resources.ApplyResources(this.toolStripTopBtnConfigOpen, "toolStripTopBtnConfigOpen");
      this.toolStripTopBtnConfigOpen.Click += new System.EventHandler(this.ToolStripTopBtnConfigOpen_Click);
      // 
      // toolStripTopBtnConfigAppend
      // 
      this.toolStripTopBtnConfigAppend.Name = "toolStripTopBtnConfigAppend";
      resources.ApplyResources(this.toolStripTopBtnConfigAppend, "toolStripTopBtnConfigAppend");
      this.toolStripTopBtnConfigAppend.Click += new System.EventHandler(this.ToolStripTopBtnConfigAppend_Click);
      // 
      // toolStripTopBtnConfigSaveAs
      // 
      this.toolStripTopBtnConfigSaveAs.Name = "toolStripTopBtnConfigSaveAs";
      resources.ApplyResources(this.toolStripTopBtnConfigSaveAs, "toolStripTopBtnConfigSaveAs");
      this.toolStripTopBtnConfigSaveAs.Click += new System.EventHandler(this.ToolStripTopBtnConfigSaveAs_Click);
      // 
      // toolStripTopBtnAdd
      // 
      this.toolStripTopBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripTopBtnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTopBtnAddPackets,
            this.toolStripTopBtnAddPacketsViaSignals});
      resources.ApplyResources(this.toolStripTopBtnAdd, "toolStripTopBtnAdd");
      this.toolStripTopBtnAdd.Name = "toolStripTopBtnAdd";
      // 
      // toolStripTopBtnAddPackets
      // 
      this.toolStripTopBtnAddPackets.Name = "toolStripTopBtnAddPackets";
      resources.ApplyResources(this.toolStripTopBtnAddPackets, "toolStripTopBtnAddPackets");
      this.toolStripTopBtnAddPackets.Click += new System.EventHandler(this.ToolStripTopBtnAddFrames_Click);
      // 
      // toolStripTopBtnAddPacketsViaSignals
      // 
      this.toolStripTopBtnAddPacketsViaSignals.Name = "toolStripTopBtnAddPacketsViaSignals";
      resources.ApplyResources(this.toolStripTopBtnAddPacketsViaSignals, "toolStripTopBtnAddPacketsViaSignals");
      this.toolStripTopBtnAddPacketsViaSignals.Click += new System.EventHandler(this.ToolStripTopBtnAddPacketsViaSignals_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // toolStripTopBtnSendSelectedPackets
      // 
      this.toolStripTopBtnSendSelectedPackets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.toolStripTopBtnSendSelectedPackets, "toolStripTopBtnSendSelectedPackets");
      this.toolStripTopBtnSendSelectedPackets.Name = "toolStripTopBtnSendSelectedPackets";
      this.toolStripTopBtnSendSelectedPackets.Click += new System.EventHandler(this.ToolStripTopBtnSendSelectedPackets_Click);
      // 
      // toolStripTopBtnStopSelectedPackets
      // 
      this.toolStripTopBtnStopSelectedPackets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.toolStripTopBtnStopSelectedPackets, "toolStripTopBtnStopSelectedPackets");
      this.toolStripTopBtnStopSelectedPackets.Name = "toolStripTopBtnStopSelectedPackets";
      this.toolStripTopBtnStopSelectedPackets.Click += new System.EventHandler(this.toolStripTopBtnStopSelectedPacketsClick);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Name = "toolStripLabel1";
      resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
      // 
      // toolStripLabelExclamation
      // 
      resources.ApplyResources(this.toolStripLabelExclamation, "toolStripLabelExclamation");
      this.toolStripLabelExclamation.BackColor = System.Drawing.Color.Transparent;
      this.toolStripLabelExclamation.BackgroundImage = global::JaldaNex.AFDX.IG.Properties.Resources.ValidMsg;
      this.toolStripLabelExclamation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripLabelExclamation.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
      this.toolStripLabelExclamation.Name = "toolStripLabelExclamation";
      // 
      // toolStripTopEditSrcIP
      // 
      this.toolStripTopEditSrcIP.Margin = new System.Windows.Forms.Padding(0, 2, 1, 2);
      resources.ApplyResources(this.toolStripTopEditSrcIP, "toolStripTopEditSrcIP");
      this.toolStripTopEditSrcIP.Name = "toolStripTopEditSrcIP";
      this.toolStripTopEditSrcIP.Leave += new System.EventHandler(this.toolStripTopEditSrcIP_Leave);
      this.toolStripTopEditSrcIP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTopEditSrcIP_KeyUp);
      // 
      // toolStripTopMenuSrcIP
      // 
      this.toolStripTopMenuSrcIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripTopMenuSrcIP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTopMenuSrcIPUseWhenUndefined,
            this.toolStripTopMenuSrcIPUseForAllMessages});
      resources.ApplyResources(this.toolStripTopMenuSrcIP, "toolStripTopMenuSrcIP");
      this.toolStripTopMenuSrcIP.Name = "toolStripTopMenuSrcIP";
      // 
      // toolStripTopMenuSrcIPUseWhenUndefined
      // 
      this.toolStripTopMenuSrcIPUseWhenUndefined.Name = "toolStripTopMenuSrcIPUseWhenUndefined";
      resources.ApplyResources(this.toolStripTopMenuSrcIPUseWhenUndefined, "toolStripTopMenuSrcIPUseWhenUndefined");
      this.toolStripTopMenuSrcIPUseWhenUndefined.Click += new System.EventHandler(this.toolStripTopMenuUseSrcIPWhenUndefined_Click);
      // 
      // toolStripTopMenuSrcIPUseForAllMessages
      // 
      this.toolStripTopMenuSrcIPUseForAllMessages.Name = "toolStripTopMenuSrcIPUseForAllMessages";
      resources.ApplyResources(this.toolStripTopMenuSrcIPUseForAllMessages, "toolStripTopMenuSrcIPUseForAllMessages");
      this.toolStripTopMenuSrcIPUseForAllMessages.Click += new System.EventHandler(this.toolStripTopMenuUseSrcIPOverrideAll_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // openFileDialogAXC
      // 
      this.openFileDialogAXC.DefaultExt = "axc";
      resources.ApplyResources(this.openFileDialogAXC, "openFileDialogAXC");
      // 
      // saveFileDialogAXC
      // 
      this.saveFileDialogAXC.DefaultExt = "axc";
      resources.ApplyResources(this.saveFileDialogAXC, "saveFileDialogAXC");
      // 
      // AFDXIGBlockWnd
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainerH);
      this.Controls.Add(this.toolStripTop);
      this.MinimumSize = new System.Drawing.Size(533, 369);
      this.Name = "AFDXIGBlockWnd";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AFDXIGBlockWnd_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
      this.splitContainerV.Panel1.ResumeLayout(false);
      this.splitContainerV.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).EndInit();
      this.splitContainerV.ResumeLayout(false);
      this.splitContainerFSTree.Panel1.ResumeLayout(false);
      this.splitContainerFSTree.Panel2.ResumeLayout(false);
      this.splitContainerFSTree.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerFSTree)).EndInit();
      this.splitContainerFSTree.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mFSTree)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxRefCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboFSState)).EndInit();
      this.contextMenuFSTree.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mSignalGrid)).EndInit();
      this.contextMenuSignalGrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSignals)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxKeyCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemFSStateCombo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemTextEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemOpaqueEdit)).EndInit();
      this.splitContainerH.Panel1.ResumeLayout(false);
      this.splitContainerH.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).EndInit();
      this.splitContainerH.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mPacketGrid)).EndInit();
      this.contextMenuPacketGrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridViewPackets)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemIdxCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemDescription)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboBoxAFDXLineEditor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemComboBoxAFDXChannel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemButtonStartStop)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemSigUpdateCheck)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemTransmitButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reposItemEmptyEditor)).EndInit();
      this.toolStripTop.ResumeLayout(false);
      this.toolStripTop.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
