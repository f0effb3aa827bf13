/*
 * Wraps each incoming trigger state in a DisplayTrigger, lists them in a DevExpress grid bound to
 * DisplayTriggers, and shows the focused trigger's settings in combo boxes, numeric fields and two
 * bitfield editors. Focusing a row calls SelectTrigger, which fills the controls while
 * mDisableUpdates is set, so the change events this raises write nothing back. A later user change
 * copies every control value into the cached mSelectedTrigger and marks it ModifiedBasic or
 * ModifiedAdvanced. The grid's check column sets ShouldBeStarted. Edits stay in the DisplayTrigger
 * objects; OK and Cancel only set DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.General;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.TriggerSettings;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

#pragma warning disable 1591

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// Dialog for editing trigger settings on VT Systems
    /// </summary>
    public class TriggerDialog : Form
    {
        // GridUtility for the Gridcontrol
        private readonly Vector.Common.DevExpress.XtraGridGeneralService mXUtilGeneral;

        /// <summary>
        /// Internal helper to distinguish user-changed settings from programmatically changed settings.
        /// </summary>
        private bool mDisableUpdates;

        /// <summary>
        /// Internal helper, cached reference to selected trigger.
        /// </summary>
        private DisplayTrigger mSelectedTrigger;

        /// <summary>
        /// Designer-created controls; the combo boxes, numeric fields and bitfield editors are all
        /// wired to OnUserChangedTriggerSettings, partly in InitializeComponent and partly in the
        /// constructor.
        /// </summary>
        private IContainer components;
        private Button mBtnCancel;
        private Button mBtnOK;
        private Button mBtnHelp;
        private TableLayoutPanel mTablePanelMain;
        private Panel mPnlSettings;
        private TableLayoutPanel mTablePanelSettings;
        private TableLayoutPanel mTablePanelBasicSettings;
        private Panel mPnlBasicSettings;
        private Panel mPnlAdvancedSettings;
        private Panel mPnlLinkedTriggers;
        private Headline headline1;
        private Headline headline2;
        private Headline headline3;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Whole-number event count; its Maximum is set in InitializeComponent and its value is
        /// copied into ThresholdEventCount as a uint.
        /// </summary>
        private NumericUpDown mNumThreshold;
        private NumericUpDown mNumRestartTime;
        private Label label1;
        private NumericUpDown mNumMinPulseWidth;
        private Label label7;
        private ComboBox mCbxTriggerStyle;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label9;
        private ComboBox mCbxEdgeType;
        private Label label8;
        private ComboBox mCbxChannel;
        /// <summary>
        /// Each editor gets one bit per trigger in the constructor, replacing the designer value of
        /// 8.
        /// </summary>
        private BitfieldEditor mBitfieldStarting;
        private BitfieldEditor mBitfieldPrecondition;
        private Label label10;
        private Label label11;
        /// <summary>
        /// Bound to DisplayTriggers; column 0 shows the read-only Name and column 1 the
        /// ShouldBeStarted check box.
        /// </summary>
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private Label mLblTriggerName;
        private Label label12;

        /// <summary>
        /// All triggers interfacing with this dialog. See <see cref="DisplayTrigger"/> for the derived type.
        /// </summary>
        public BindingList<DisplayTrigger> DisplayTriggers { get; private set; }

        /// <summary>
        /// Constructor handling the trigger list and initialization of the dialog.
        /// </summary>
        /// <param name="triggers">List of triggers to be handled.</param>
        public TriggerDialog(ICollection<IVTSTriggerState> triggers)
        {
            // Basic Dialog-Controls.
            InitializeComponent();

            // Number the triggers on the trigger list.
            var numCounter = 1;

            // Create trigger list for displaying.
            DisplayTriggers = new BindingList<DisplayTrigger>();
            foreach (var sourceTrigger in triggers)
            {
                // Numbering starts at 1, so three triggers become "Trigger 1" to "Trigger 3" with
                // Index 1 to 3, in the collection's enumeration order.
                DisplayTriggers.Add(new DisplayTrigger("Trigger " + numCounter, numCounter, sourceTrigger));
                numCounter++;
            }


            // Initialize controls
            mCbxChannel.Items.Add(GeneralStrings.TriggerChannelDisabled);
            // The disabled entry takes index 0 and channels 1 to 4 take indexes 1 to 4, so a combo
            // index equals the SourceChannel value in both directions.
            for (var i = 0; i < 4; i++)
            {
                mCbxChannel.Items.Add(string.Format(GeneralStrings.TriggerChannel, i + 1));
            }
            // Item order fixes the mapping: index 0 is rising and 1 falling, matching the EdgeType
            // value cast at load and save.
            mCbxEdgeType.Items.Add(GeneralStrings.TriggerEdgeRising);
            mCbxEdgeType.Items.Add(GeneralStrings.TriggerEdgeFalling);
            // Index 0 is edge and 1 is level; only this index is stored into ExtSettings.
            mCbxTriggerStyle.Items.Add(GeneralStrings.TriggerTypeEdge);
            mCbxTriggerStyle.Items.Add(GeneralStrings.TriggerTypeLevel);
            // The bit count follows the number of triggers, so each bit stands for one trigger in
            // the list.
            mBitfieldStarting.NumberOfBits = triggers.Count;
            // Subscribed here rather than in the designer, after the bit count is set.
            mBitfieldStarting.ValueChanged += OnUserChangedTriggerSettings;
            mBitfieldPrecondition.NumberOfBits = triggers.Count;
            mBitfieldPrecondition.ValueChanged += OnUserChangedTriggerSettings;

            // Initialize Grid
            mXUtilGeneral = new Vector.Common.DevExpress.XtraGridGeneralService(mGridView);
            // The grid service gets the view first, so its appearance setup is done before rows
            // are bound.
            mXUtilGeneral.InitAppearance();
            // The grid shows the same DisplayTrigger objects that the settings controls edit, so
            // no copying is needed between them.
            mGridControl.DataSource = DisplayTriggers;
            mGridView.CellValueChanged += mGridView_CellValueChanged;

            // Fills the controls for the first trigger before the dialog is shown; this needs at
            // least one trigger, since the lookup below uses the clamped index directly.
            SelectTrigger(0);
        }

        /// <summary>
        /// Ensures that user settings are shown correctly by selecting a trigger.
        /// </summary>
        /// <param name="index">Index of trigger to be selected/shown.</param>
        private void SelectTrigger(int index)
        {
            // Only the upper bound is clamped: with 5 triggers a request for index 7 becomes 4.
            if (index > DisplayTriggers.Count - 1)
            {
                // Avoid reference to non-existing trigger.
                index = DisplayTriggers.Count - 1;
            }
            mSelectedTrigger = DisplayTriggers[index];

            // Show settings of selected trigger.
            // Disable updates to avoid changes of the actual values.
            mDisableUpdates = true;
            // Each assignment below raises a SelectedIndexChanged or ValueChanged event, which
            // OnUserChangedTriggerSettings ignores while the flag is set.
            mLblTriggerName.Text = mSelectedTrigger.Name;
            mCbxChannel.SelectedIndex = (int)mSelectedTrigger.SourceChannel;
            mCbxEdgeType.SelectedIndex = (int)mSelectedTrigger.EdgeType;
            // A stored value of 3 selects index 1 (level), and 2 selects index 0 (edge).
            mCbxTriggerStyle.SelectedIndex = (int)mSelectedTrigger.ExtSettings % 2; // %2 needed to disregard influence on starting=bit3 / VTS1 mode.
            // NumericUpDown rejects values above its Maximum, which InitializeComponent sets to 1
            // for this field and the restart time.
            mNumMinPulseWidth.Value = (decimal)mSelectedTrigger.MinPulseWidth;
            mNumRestartTime.Value = (decimal)mSelectedTrigger.RestartTime;
            mNumThreshold.Value = mSelectedTrigger.ThresholdEventCount;
            // The bitfields round-trip with GetBitsAsUint when the user changes a setting.
            mBitfieldPrecondition.SetBitsFromUint(mSelectedTrigger.PreTriggers);
            mBitfieldStarting.SetBitsFromUint(mSelectedTrigger.RestartTriggers);

            // Cleared only after every control is loaded, so from now on control events count as
            // user edits.
            mDisableUpdates = false;
        }

        /// <summary>
        /// Initial trigger selection
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void TriggerDialog_Shown(object sender, EventArgs e)
        {
            // Focusing the view and selecting row 0 on Shown highlights the trigger whose settings
            // the constructor already loaded.
            mGridView.Focus();
            mGridView.SelectRow(0);
        }

        /// <summary>
        /// Called by any control when used by user.
        /// This is necessary to distinguish user controlled changes from programmatically ones.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnUserChangedTriggerSettings(object sender, EventArgs e)
        {
            // Set by SelectTrigger, so values loaded from a trigger are not written back and do
            // not mark it modified.
            if (mDisableUpdates) // do not update if we are changing programmatically
            {
                return;
            }

            // Every setting is copied from its control on each event, not only the one that
            // changed, so the trigger always matches the whole form.
            mSelectedTrigger.SourceChannel = (uint)mCbxChannel.SelectedIndex;
            mSelectedTrigger.EdgeType = (uint)mCbxEdgeType.SelectedIndex;
            mSelectedTrigger.ExtSettings = (uint)mCbxTriggerStyle.SelectedIndex; // not % 2 - it is the user changing the setting - no VTS1 mindset
            // The threshold field has no decimal places, so the conversion gets a whole number.
            mSelectedTrigger.ThresholdEventCount = Convert.ToUInt32(mNumThreshold.Value);
            mSelectedTrigger.RestartTime = Convert.ToDouble(mNumRestartTime.Value);
            mSelectedTrigger.MinPulseWidth = Convert.ToDouble(mNumMinPulseWidth.Value);
            mSelectedTrigger.RestartTriggers = mBitfieldStarting.GetBitsAsUint();
            mSelectedTrigger.PreTriggers = mBitfieldPrecondition.GetBitsAsUint();

            // Save the source control as _modified_ to filter out unnecessary updates when writing back settings to the system.
            if (sender == mCbxChannel || sender == mCbxEdgeType)
            {
                // Only the channel and edge combo boxes count as basic; the style box, the three
                // numeric fields and both bitfields count as advanced. Neither flag is cleared in
                // this dialog.
                mSelectedTrigger.ModifiedBasic = true;
            }
            else
            {
                mSelectedTrigger.ModifiedAdvanced = true;
            }
        }

        /// <summary>
        /// The dialogs help context is shown here.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void mBtnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for trigger settings through the shared help-provider instance.
            CANoeHelpProvider.Instance.ShowTriggerSettingsHelp();
        }

        /// <summary>
        /// Accept button
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void mBtnOK_Click(object sender, EventArgs e)
        {
            // Cancel needs no handler, because the designer gives the cancel button
            // DialogResult.Cancel and makes it the form's CancelButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Something changed in the grid. Check whether the enable-box has been toggled.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event parameters.</param>
        private void mGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The as-cast gives null when the focused handle has no DisplayTrigger behind it, and
            // the handler then does nothing.
            var selectedTrigger = mGridView.GetRow(mGridView.FocusedRowHandle) as DisplayTrigger;
            if (selectedTrigger == null)
                return;

            // Coulmn 1 is the check-column.
            if (mGridView.FocusedColumn == mGridView.Columns[1])
            {
                // Writes to the cached selection, which FocusedRowChanged keeps on the focused
                // row; e.Value holds the new check-box state.
                mSelectedTrigger.ShouldBeStarted = Convert.ToBoolean(e.Value);
            }
        }

        /// <summary>
        /// The user selects a trigger of the triggers he wants to configure from the list.
        /// </summary>
        /// <param name="sender">Sender of the signal.</param>
        /// <param name="e">Event parameters.</param>
        private void mGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The list can be sorted, so the focused row's data source index is the position in
            // DisplayTriggers.
            SelectTrigger(mGridView.GetDataSourceRowIndex(mGridView.FocusedRowHandle));
        }

        /// <summary>
        /// Right click context menu in the trigger list
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event parameters.</param>
        private void mGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click handling for the grid is passed on to the grid service built in the
            // constructor.
            mXUtilGeneral.MouseDown(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the controls go through
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TriggerDialog));
            this.mBtnCancel = new Button();
            this.mBtnOK = new Button();
            this.mBtnHelp = new Button();
            this.mTablePanelMain = new TableLayoutPanel();
            this.mPnlSettings = new Panel();
            this.mTablePanelSettings = new TableLayoutPanel();
            this.mTablePanelBasicSettings = new TableLayoutPanel();
            this.mPnlBasicSettings = new Panel();
            this.mLblTriggerName = new Label();
            this.label12 = new Label();
            this.label9 = new Label();
            this.mCbxEdgeType = new ComboBox();
            this.label8 = new Label();
            this.mCbxChannel = new ComboBox();
            this.headline1 = new Headline();
            this.mPnlAdvancedSettings = new Panel();
            this.label7 = new Label();
            this.mCbxTriggerStyle = new ComboBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.mNumThreshold = new NumericUpDown();
            this.mNumRestartTime = new NumericUpDown();
            this.label1 = new Label();
            this.mNumMinPulseWidth = new NumericUpDown();
            this.headline2 = new Headline();
            this.mPnlLinkedTriggers = new Panel();
            this.mBitfieldStarting = new BitfieldEditor();
            this.mBitfieldPrecondition = new BitfieldEditor();
            this.label10 = new Label();
            this.label11 = new Label();
            this.headline3 = new Headline();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mTablePanelMain.SuspendLayout();
            this.mPnlSettings.SuspendLayout();
            this.mTablePanelSettings.SuspendLayout();
            this.mTablePanelBasicSettings.SuspendLayout();
            this.mPnlBasicSettings.SuspendLayout();
            this.mPnlAdvancedSettings.SuspendLayout();
            ((ISupportInitialize)(this.mNumThreshold)).BeginInit();
            ((ISupportInitialize)(this.mNumRestartTime)).BeginInit();
            ((ISupportInitialize)(this.mNumMinPulseWidth)).BeginInit();
            this.mPnlLinkedTriggers.SuspendLayout();
            ((ISupportInitialize)(this.mGridControl)).BeginInit();
            ((ISupportInitialize)(this.mGridView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mBtnOK
            // 
            resources.ApplyResources(this.mBtnOK, "mBtnOK");
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            this.mBtnOK.Click += new EventHandler(this.mBtnOK_Click);
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new EventHandler(this.mBtnHelp_Click);
            // 
            // mTablePanelMain
            // 
            resources.ApplyResources(this.mTablePanelMain, "mTablePanelMain");
            this.mTablePanelMain.Controls.Add(this.mPnlSettings, 1, 0);
            this.mTablePanelMain.Controls.Add(this.mGridControl, 0, 0);
            this.mTablePanelMain.Name = "mTablePanelMain";
            // 
            // mPnlSettings
            // 
            this.mPnlSettings.BackColor = System.Drawing.Color.White;
            this.mPnlSettings.BorderStyle = BorderStyle.FixedSingle;
            this.mPnlSettings.Controls.Add(this.mTablePanelSettings);
            resources.ApplyResources(this.mPnlSettings, "mPnlSettings");
            this.mPnlSettings.Name = "mPnlSettings";
            // 
            // mTablePanelSettings
            // 
            resources.ApplyResources(this.mTablePanelSettings, "mTablePanelSettings");
            this.mTablePanelSettings.Controls.Add(this.mTablePanelBasicSettings, 0, 0);
            this.mTablePanelSettings.Controls.Add(this.mPnlLinkedTriggers, 0, 1);
            this.mTablePanelSettings.Name = "mTablePanelSettings";
            // 
            // mTablePanelBasicSettings
            // 
            resources.ApplyResources(this.mTablePanelBasicSettings, "mTablePanelBasicSettings");
            this.mTablePanelBasicSettings.Controls.Add(this.mPnlBasicSettings, 0, 0);
            this.mTablePanelBasicSettings.Controls.Add(this.mPnlAdvancedSettings, 1, 0);
            this.mTablePanelBasicSettings.Name = "mTablePanelBasicSettings";
            // 
            // mPnlBasicSettings
            // 
            this.mPnlBasicSettings.Controls.Add(this.mLblTriggerName);
            this.mPnlBasicSettings.Controls.Add(this.label12);
            this.mPnlBasicSettings.Controls.Add(this.label9);
            this.mPnlBasicSettings.Controls.Add(this.mCbxEdgeType);
            this.mPnlBasicSettings.Controls.Add(this.label8);
            this.mPnlBasicSettings.Controls.Add(this.mCbxChannel);
            this.mPnlBasicSettings.Controls.Add(this.headline1);
            resources.ApplyResources(this.mPnlBasicSettings, "mPnlBasicSettings");
            this.mPnlBasicSettings.Name = "mPnlBasicSettings";
            // 
            // mLblTriggerName
            // 
            resources.ApplyResources(this.mLblTriggerName, "mLblTriggerName");
            this.mLblTriggerName.Name = "mLblTriggerName";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mCbxEdgeType
            // 
            resources.ApplyResources(this.mCbxEdgeType, "mCbxEdgeType");
            this.mCbxEdgeType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxEdgeType.FormattingEnabled = true;
            this.mCbxEdgeType.Name = "mCbxEdgeType";
            this.mCbxEdgeType.SelectedIndexChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mCbxChannel
            // 
            resources.ApplyResources(this.mCbxChannel, "mCbxChannel");
            this.mCbxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxChannel.FormattingEnabled = true;
            this.mCbxChannel.Name = "mCbxChannel";
            this.mCbxChannel.SelectedIndexChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // headline1
            // 
            this.headline1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.headline1, "headline1");
            this.headline1.Name = "headline1";
            // 
            // mPnlAdvancedSettings
            // 
            this.mPnlAdvancedSettings.Controls.Add(this.label7);
            this.mPnlAdvancedSettings.Controls.Add(this.mCbxTriggerStyle);
            this.mPnlAdvancedSettings.Controls.Add(this.label6);
            this.mPnlAdvancedSettings.Controls.Add(this.label5);
            this.mPnlAdvancedSettings.Controls.Add(this.label4);
            this.mPnlAdvancedSettings.Controls.Add(this.label3);
            this.mPnlAdvancedSettings.Controls.Add(this.label2);
            this.mPnlAdvancedSettings.Controls.Add(this.mNumThreshold);
            this.mPnlAdvancedSettings.Controls.Add(this.mNumRestartTime);
            this.mPnlAdvancedSettings.Controls.Add(this.label1);
            this.mPnlAdvancedSettings.Controls.Add(this.mNumMinPulseWidth);
            this.mPnlAdvancedSettings.Controls.Add(this.headline2);
            resources.ApplyResources(this.mPnlAdvancedSettings, "mPnlAdvancedSettings");
            this.mPnlAdvancedSettings.Name = "mPnlAdvancedSettings";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // mCbxTriggerStyle
            // 
            resources.ApplyResources(this.mCbxTriggerStyle, "mCbxTriggerStyle");
            this.mCbxTriggerStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxTriggerStyle.FormattingEnabled = true;
            this.mCbxTriggerStyle.Name = "mCbxTriggerStyle";
            this.mCbxTriggerStyle.SelectedIndexChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mNumThreshold
            // 
            resources.ApplyResources(this.mNumThreshold, "mNumThreshold");
            this.mNumThreshold.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.mNumThreshold.Name = "mNumThreshold";
            this.mNumThreshold.ValueChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // mNumRestartTime
            // 
            resources.ApplyResources(this.mNumRestartTime, "mNumRestartTime");
            this.mNumRestartTime.DecimalPlaces = 9;
            this.mNumRestartTime.Increment = new decimal(new int[] { 1, 0, 0, 589824 });
            this.mNumRestartTime.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.mNumRestartTime.Name = "mNumRestartTime";
            this.mNumRestartTime.ValueChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mNumMinPulseWidth
            // 
            resources.ApplyResources(this.mNumMinPulseWidth, "mNumMinPulseWidth");
            this.mNumMinPulseWidth.DecimalPlaces = 9;
            this.mNumMinPulseWidth.Increment = new decimal(new int[] { 1, 0, 0, 589824 });
            this.mNumMinPulseWidth.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.mNumMinPulseWidth.Name = "mNumMinPulseWidth";
            this.mNumMinPulseWidth.ValueChanged += new EventHandler(this.OnUserChangedTriggerSettings);
            // 
            // headline2
            // 
            this.headline2.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.headline2, "headline2");
            this.headline2.Name = "headline2";
            // 
            // mPnlLinkedTriggers
            // 
            this.mPnlLinkedTriggers.Controls.Add(this.mBitfieldStarting);
            this.mPnlLinkedTriggers.Controls.Add(this.mBitfieldPrecondition);
            this.mPnlLinkedTriggers.Controls.Add(this.label10);
            this.mPnlLinkedTriggers.Controls.Add(this.label11);
            this.mPnlLinkedTriggers.Controls.Add(this.headline3);
            resources.ApplyResources(this.mPnlLinkedTriggers, "mPnlLinkedTriggers");
            this.mPnlLinkedTriggers.Name = "mPnlLinkedTriggers";
            // 
            // mBitfieldStarting
            // 
            resources.ApplyResources(this.mBitfieldStarting, "mBitfieldStarting");
            this.mBitfieldStarting.Bits = ((System.Collections.BitArray)(resources.GetObject("mBitfieldStarting.Bits")));
            this.mBitfieldStarting.Name = "mBitfieldStarting";
            this.mBitfieldStarting.NumberOfBits = 8;
            // 
            // mBitfieldPrecondition
            // 
            resources.ApplyResources(this.mBitfieldPrecondition, "mBitfieldPrecondition");
            this.mBitfieldPrecondition.Bits = ((System.Collections.BitArray)(resources.GetObject("mBitfieldPrecondition.Bits")));
            this.mBitfieldPrecondition.Name = "mBitfieldPrecondition";
            this.mBitfieldPrecondition.NumberOfBits = 8;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // headline3
            // 
            this.headline3.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.headline3, "headline3");
            this.headline3.Name = "headline3";
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
            this.mGridView.MouseDown += new MouseEventHandler(this.mGridView_MouseDown);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn2.FieldName = "ShouldBeStarted";
            this.gridColumn2.MaxWidth = 60;
            this.gridColumn2.Name = "gridColumn2";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // TriggerDialog
            // 
            this.AcceptButton = this.mBtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mTablePanelMain);
            this.Controls.Add(this.mBtnHelp);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mBtnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Shown += new EventHandler(this.TriggerDialog_Shown);
            this.mTablePanelMain.ResumeLayout(false);
            this.mPnlSettings.ResumeLayout(false);
            this.mTablePanelSettings.ResumeLayout(false);
            this.mTablePanelBasicSettings.ResumeLayout(false);
            this.mPnlBasicSettings.ResumeLayout(false);
            this.mPnlBasicSettings.PerformLayout();
            this.mPnlAdvancedSettings.ResumeLayout(false);
            this.mPnlAdvancedSettings.PerformLayout();
            ((ISupportInitialize)(this.mNumThreshold)).EndInit();
            ((ISupportInitialize)(this.mNumRestartTime)).EndInit();
            ((ISupportInitialize)(this.mNumMinPulseWidth)).EndInit();
            this.mPnlLinkedTriggers.ResumeLayout(false);
            this.mPnlLinkedTriggers.PerformLayout();
            ((ISupportInitialize)(this.mGridControl)).EndInit();
            ((ISupportInitialize)(this.mGridView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Internal helper for distinguishing between user changed and programmatically edited controls.
        /// </summary>
        public class DisplayTrigger : VTTrigger
        {
            /// <summary>
            /// Constructor handling all displayable and adjustable trigger settings.
            /// </summary>
            /// <param name="name">Name of the trigger.</param>
            /// <param name="index">Index of the trigger in the source database.</param>
            /// <param name="src">Source trigger.</param>
            public DisplayTrigger(string name, int index, IVTSTriggerState src)
                : base(src)
            {
                // The name is used both in the grid's first column and as the heading label of the
                // settings panel.
                Name = name;
                Index = index;
                // Starts as the loaded Started state, so the check column shows each trigger's
                // current state and unticking it changes only ShouldBeStarted.
                ShouldBeStarted = Started;
            }

            /// <summary>
            /// Index within source trigger list.
            /// </summary>
            public int Index { get; set; }

            /// <summary>
            /// Advanced settings changed flag.
            /// </summary>
            public bool ModifiedAdvanced { get; set; }

            /// <summary>
            /// Basic settings changed flag.
            /// </summary>
            public bool ModifiedBasic { get; set; }

            /// <summary>
            /// Trigger name.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Flag for linked triggers to get started or not.
            /// </summary>
            public bool ShouldBeStarted { get; set; }
        }
    }
}

#pragma warning restore 1591
