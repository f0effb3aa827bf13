/*
 * A modal Windows Forms dialog that binds a signal generator to either an environment variable or
 * a system variable. The constructor stores its four dependencies, builds the controls, fills the
 * read-only symbol fields, then asks the communicator which variable is currently bound and of
 * which kind. That kind, kept in IsEnvVar, decides whether validation and init-value lookups go to
 * the DatabaseAdapter (environment variables) or to the CANwinCommunicator (system variables). The
 * Select button lets the user choose another variable, which is then revalidated, and OK writes
 * the automatic-start flag and the chosen variable back through the communicator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Util;
using JaldaNex.SignalGenerators;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.A429.IG.View.SignalGeneratorConfiguration
{
    /// <summary>
    /// Enables the user to set a system variable.
    /// </summary>
    public class SystemVariableConfig : Form
    {
        /// <summary>
        /// The id of the help page of this dialog.
        /// </summary>
        private const uint HelpPageId = 13985u;

        #region Constructors

        /// <summary>
        /// Create an instance of a system variable configuration form.
        /// </summary>
        /// <param name="generator">The signal generator.</param>
        /// <param name="dbInfo">The symbol database information.</param>
        /// <param name="comm">The <see cref="Controller.CANwinCommunicator"/>.</param>
        /// <param name="adapter">The <see cref="DatabaseAdapter"/>.</param>
        public SystemVariableConfig(ISignalGenerator generator, SymbolDBInfo dbInfo, CANwinCommunicator comm, DatabaseAdapter adapter)
        {
            // The dependencies are assigned before anything else because DisplaySymbolInfo,
            // DisplayVariableInfo and the check methods read these properties.
            this.Communicator = comm;
            this.Generator = generator;
            this.SigDBInfo = dbInfo;
            this.Adapter = adapter;
            // The controls stay null until InitializeComponent creates them, so it must run before
            // any text box or the error provider is written.
            this.InitializeComponent();

            this.DisplaySymbolInfo();
            string name;
            string dbname;
            bool isEnvVar;
            // The out values describe the binding the generator already has. IsEnvVar must be set
            // before DisplayVariableInfo, since that method picks the validation and lookup source
            // from it.
            comm.RetrieveVariableSignalGenerator(generator, out name, out dbname, out isEnvVar);
            this.IsEnvVar = isEnvVar;
            this.DisplayVariableInfo(name, dbname);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the database adapter.
        /// </summary>
        /// <value>
        /// The database adapter.
        /// </value>
        private DatabaseAdapter Adapter { get; set; }

        /// <summary>
        /// Gets or sets the signal generator.
        /// </summary>
        /// <value>
        /// The generator.
        /// </value>
        private ISignalGenerator Generator { get; set; }

        /// <summary>
        /// Gets or sets the symbol database information.
        /// </summary>
        /// <value>
        /// The symbol database information.
        /// </value>
        private SymbolDBInfo SigDBInfo { get; set; }

        /// <summary>
        /// Gets or sets the communicator.
        /// </summary>
        /// <value>
        /// The communicator.
        /// </value>
        private CANwinCommunicator Communicator { get; set; }

        /// <summary>
        /// True if the variable is an environment variable.
        /// </summary>
        private bool IsEnvVar { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Displays the symbol information.
        /// </summary>
        private void DisplaySymbolInfo()
        {
            this.mTxtBoxName.Text = this.Generator.SymbolID.GetDisplayName();

            this.mTxtBoxMin.Text = this.SigDBInfo.RangeMin.ToString();
            this.mTxtBoxMax.Text = this.SigDBInfo.RangeMax.ToString();

            // Only frame symbols show a cycle time; every other symbol type shows "-" in the cycle
            // time box.
            if (this.Generator.SymbolID.Type == SymbolType.Frame)
            {
                this.mTxtBoxCycleTime.Text = this.SigDBInfo.CircleTime.ToString();
            }
            else
            {
                this.mTxtBoxCycleTime.Text = "-";
            }
        }

        /// <summary>
        /// Displays the variable information.
        /// </summary>        
        /// <param name="name">The name of the variable.</param>
        /// <param name="dbName">The name of the variable database.</param>
        private void DisplayVariableInfo(string name, string dbName)
        {
            this.mTxtBoxVarName.Text = name;
            this.mTxtBoxDabName.Text = dbName;
            // The checkbox only mirrors the generator's current flag; it is written back in
            // mBtnOK_Click alone, so cancelling leaves the generator unchanged.
            this.mChkBoxAutomatic.Checked = this.Generator.AutomaticStart;

            // An empty or null name means no variable is bound yet, so validation is skipped and
            // no error icon appears. UpdateInitValue still runs, and it looks up the empty name.
            if (!String.IsNullOrEmpty(name))
            {
                if (this.IsEnvVar)
                {
                    this.CheckEnvVariable();
                }
                else
                {
                    this.CheckSysVariable();
                }
            }

            this.UpdateInitValue();
        }

        /// <summary>
        /// Checks the given environment variable for validity.
        /// </summary>
        private void CheckEnvVariable()
        {
            // Clearing first removes any message left from an earlier check. Because ErrorProvider
            // keeps one text per control and the checks run in this order, a variable that fails
            // both ends up showing the invalid-variable message, not the not-found one.
            this.mErrorProvider.SetError(this.mTxtBoxVarName, String.Empty);
            if (!this.Adapter.DoesEnvironmentVariableExist(this.mTxtBoxVarName.Text))
            {
                this.mErrorProvider.SetError(this.mTxtBoxVarName, Properties.Resources.ValidationEnvVarNotFound);
            }

            if (!this.Adapter.IsValidEnvironmentVariable(this.mTxtBoxVarName.Text))
            {
                this.mErrorProvider.SetError(this.mTxtBoxVarName, Properties.Resources.ValidationInvalidEnvVar);
            }
        }

        /// <summary>
        /// Checks the given system variable for validity.
        /// </summary>
        private void CheckSysVariable()
        {
            // Same sequence as CheckEnvVariable, but existence and validity are asked of the
            // communicator, and the system-variable messages are used.
            this.mErrorProvider.SetError(this.mTxtBoxVarName, String.Empty);
            if (!this.Communicator.DoesSystemVariableExist(this.mTxtBoxVarName.Text))
            {
                this.mErrorProvider.SetError(this.mTxtBoxVarName, Properties.Resources.ValidationSysVarNotFound);
            }

            if (!this.Communicator.IsValidSystemVariable(this.mTxtBoxVarName.Text))
            {
                this.mErrorProvider.SetError(this.mTxtBoxVarName, Properties.Resources.ValidationInvalidSysVar);
            }
        }

        /// <summary>
        /// Updates the init value of the variable.
        /// </summary>
        private void UpdateInitValue()
        {
            // The name comes from the text box rather than a parameter, so callers must set
            // mTxtBoxVarName and IsEnvVar before calling this.
            string name = this.mTxtBoxVarName.Text;
            if (this.IsEnvVar)
            {
                this.mTxtBoxInitValue.Text = this.Adapter.GetEnvironmentVariableInitValue(name);
            }
            else
            {
                this.mTxtBoxInitValue.Text = this.Communicator.GetSystemVariableInitValue(name);
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Select variable.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments of the event.</param>
        private void mBtnSelect_Click(object sender, EventArgs args)
        {
            // Open the symbol selection dialog
            SymbolSelectionDialog symbolSelectionDialog = this.Communicator.GetSymbolSelectionDialog();
            symbolSelectionDialog.Options.MultiSelect = true;
            symbolSelectionDialog.Options.Hexadecimal = this.Communicator.UseHexadecimalFormat;
            symbolSelectionDialog.Options.VisibleBusTypes = BusTypes.A429;
            // By default only variables are selectable; system variables are added below unless
            // the communicator reports CANalyzer.
            symbolSelectionDialog.SelectableSymbolTypes = SymbolTypes.Variables;
            
            // Also Allow selection of system variables (not possible in CANalyzer)
            if (!this.Communicator.IsCANalyzer)
            {
                symbolSelectionDialog.SelectableSymbolTypes |= SymbolTypes.SystemVariables;
            }

            // ShowDialog blocks until the selection dialog closes; any result other than OK leaves
            // the current binding as it is.
            if (symbolSelectionDialog.ShowDialog() == DialogResult.OK)
            {
                // Get the selected symbols
                SelectedSymbolSelectionItemCollection selectedItems = (SelectedSymbolSelectionItemCollection)symbolSelectionDialog.SelectedItems;
                // With no selected item nothing changes; otherwise only the first item is used.
                if (selectedItems.Count > 0)
                {
                    // Gets the first selected symbol
                    SymbolSelectionItem selectedItem = selectedItems[0];

                    // Updates the textboxes for variable name and database
                    switch (selectedItem.ItemType)
                    {
                        // Environment variables bring their own database name, while system
                        // variables have none, so the database box is cleared for them. Each
                        // branch sets IsEnvVar before validating, since the check methods and
                        // UpdateInitValue depend on it.
                        case SymbolItemType.EnvironmentVariable:
                            this.mTxtBoxVarName.Text = selectedItem.EnvVarName;
                            this.mTxtBoxDabName.Text = selectedItem.DatabaseName;
                            this.IsEnvVar = true;
                            this.CheckEnvVariable();
                            break;
                        case SymbolItemType.SystemVariable:
                            // System variables are identified by FullName, environment variables
                            // by EnvVarName.
                            this.mTxtBoxVarName.Text = selectedItem.FullName;
                            this.mTxtBoxDabName.Text = string.Empty;
                            this.IsEnvVar = false;
                            this.CheckSysVariable();
                            break;

                            // Ignore other selected symbols
                    }

                    // This runs for any first item, including item types the switch ignores; then
                    // the name box and IsEnvVar keep their previous values and the init value is
                    // fetched again for the old variable.
                    this.UpdateInitValue();
                }
            }
        }

        /// <summary>
        /// Close dialog and apply settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments of the event.</param>
        private void mBtnOK_Click(object sender, EventArgs args)
        {
            // The flag and the binding are written only here. The designer also sets
            // DialogResult.OK on this button, so the form closes once the handler returns.
            this.Generator.AutomaticStart = this.mChkBoxAutomatic.Checked;
            this.Communicator.UpdateVariableSignalGenerator(this.Generator, this.mTxtBoxVarName.Text,
                this.mTxtBoxDabName.Text, this.IsEnvVar);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Close dialog without applying changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments of the event.</param>
        private void mBtnCancel_Click(object sender, EventArgs args)
        {
            // The designer already gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape ends up with the same result; nothing is written to the
            // generator.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens this form's help.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments of the event.</param>
        private void mBtnHelp_Click(object sender, EventArgs args)
        {
            // The Help button and the F1 handler below open the same help page, so changing
            // HelpPageId affects both.
            CANwinHelpProvider.ShowOnlineHelpPage(HelpPageId);
        }

        /// <summary>
        /// Opens the dialog help.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="hlpevent">The <see cref="HelpEventArgs"/> instance containing the event data.</param>
        private void dialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Runs when HelpRequested fires on the form, which Windows Forms raises for the F1
            // key.
            CANwinHelpProvider.ShowOnlineHelpPage(HelpPageId);
        }

        #endregion

        #region Autogenerated Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds mErrorProvider, which was created with it, so disposing the
            // container releases the error provider too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemVariableConfig));
            this.mGBoxSignalInformation = new System.Windows.Forms.GroupBox();
            this.mLblMsec2 = new System.Windows.Forms.Label();
            this.mLbCycleTime = new System.Windows.Forms.Label();
            this.mTxtBoxCycleTime = new System.Windows.Forms.TextBox();
            this.mTxtBoxMax = new System.Windows.Forms.TextBox();
            this.mLblMax = new System.Windows.Forms.Label();
            this.mTxtBoxMin = new System.Windows.Forms.TextBox();
            this.mTxtBoxName = new System.Windows.Forms.TextBox();
            this.mLblMin = new System.Windows.Forms.Label();
            this.mLblName = new System.Windows.Forms.Label();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnHelp = new System.Windows.Forms.Button();
            this.mGBoxGeneratorSettings = new System.Windows.Forms.GroupBox();
            this.mTxtBoxInitValue = new System.Windows.Forms.TextBox();
            this.mLblInitValue = new System.Windows.Forms.Label();
            this.mChkBoxAutomatic = new System.Windows.Forms.CheckBox();
            this.mBtnSelect = new System.Windows.Forms.Button();
            this.mTxtBoxDabName = new System.Windows.Forms.TextBox();
            this.mLblDabName = new System.Windows.Forms.Label();
            this.mTxtBoxVarName = new System.Windows.Forms.TextBox();
            this.mLblVarName = new System.Windows.Forms.Label();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mGBoxSignalInformation.SuspendLayout();
            this.mGBoxGeneratorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mGBoxSignalInformation
            // 
            resources.ApplyResources(this.mGBoxSignalInformation, "mGBoxSignalInformation");
            this.mGBoxSignalInformation.Controls.Add(this.mLblMsec2);
            this.mGBoxSignalInformation.Controls.Add(this.mLbCycleTime);
            this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxCycleTime);
            this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxMax);
            this.mGBoxSignalInformation.Controls.Add(this.mLblMax);
            this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxMin);
            this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxName);
            this.mGBoxSignalInformation.Controls.Add(this.mLblMin);
            this.mGBoxSignalInformation.Controls.Add(this.mLblName);
            this.mGBoxSignalInformation.Name = "mGBoxSignalInformation";
            this.mGBoxSignalInformation.TabStop = false;
            // 
            // mLblMsec2
            // 
            resources.ApplyResources(this.mLblMsec2, "mLblMsec2");
            this.mLblMsec2.Name = "mLblMsec2";
            // 
            // mLbCycleTime
            // 
            resources.ApplyResources(this.mLbCycleTime, "mLbCycleTime");
            this.mLbCycleTime.Name = "mLbCycleTime";
            // 
            // mTxtBoxCycleTime
            // 
            resources.ApplyResources(this.mTxtBoxCycleTime, "mTxtBoxCycleTime");
            this.mTxtBoxCycleTime.Name = "mTxtBoxCycleTime";
            this.mTxtBoxCycleTime.ReadOnly = true;
            this.mTxtBoxCycleTime.TabStop = false;
            // 
            // mTxtBoxMax
            // 
            resources.ApplyResources(this.mTxtBoxMax, "mTxtBoxMax");
            this.mTxtBoxMax.Name = "mTxtBoxMax";
            this.mTxtBoxMax.ReadOnly = true;
            this.mTxtBoxMax.TabStop = false;
            // 
            // mLblMax
            // 
            resources.ApplyResources(this.mLblMax, "mLblMax");
            this.mLblMax.Name = "mLblMax";
            // 
            // mTxtBoxMin
            // 
            resources.ApplyResources(this.mTxtBoxMin, "mTxtBoxMin");
            this.mTxtBoxMin.Name = "mTxtBoxMin";
            this.mTxtBoxMin.ReadOnly = true;
            this.mTxtBoxMin.TabStop = false;
            // 
            // mTxtBoxName
            // 
            resources.ApplyResources(this.mTxtBoxName, "mTxtBoxName");
            this.mTxtBoxName.Name = "mTxtBoxName";
            this.mTxtBoxName.ReadOnly = true;
            this.mTxtBoxName.TabStop = false;
            // 
            // mLblMin
            // 
            resources.ApplyResources(this.mLblMin, "mLblMin");
            this.mLblMin.Name = "mLblMin";
            // 
            // mLblName
            // 
            resources.ApplyResources(this.mLblName, "mLblName");
            this.mLblName.Name = "mLblName";
            // 
            // mBtnOK
            // 
            resources.ApplyResources(this.mBtnOK, "mBtnOK");
            this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            this.mBtnOK.Click += new System.EventHandler(this.mBtnOK_Click);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.mBtnCancel_Click);
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new System.EventHandler(this.mBtnHelp_Click);
            // 
            // mGBoxGeneratorSettings
            // 
            resources.ApplyResources(this.mGBoxGeneratorSettings, "mGBoxGeneratorSettings");
            this.mGBoxGeneratorSettings.Controls.Add(this.mTxtBoxInitValue);
            this.mGBoxGeneratorSettings.Controls.Add(this.mLblInitValue);
            this.mGBoxGeneratorSettings.Controls.Add(this.mChkBoxAutomatic);
            this.mGBoxGeneratorSettings.Controls.Add(this.mBtnSelect);
            this.mGBoxGeneratorSettings.Controls.Add(this.mTxtBoxDabName);
            this.mGBoxGeneratorSettings.Controls.Add(this.mLblDabName);
            this.mGBoxGeneratorSettings.Controls.Add(this.mTxtBoxVarName);
            this.mGBoxGeneratorSettings.Controls.Add(this.mLblVarName);
            this.mGBoxGeneratorSettings.Name = "mGBoxGeneratorSettings";
            this.mGBoxGeneratorSettings.TabStop = false;
            // 
            // mTxtBoxInitValue
            // 
            resources.ApplyResources(this.mTxtBoxInitValue, "mTxtBoxInitValue");
            this.mTxtBoxInitValue.Name = "mTxtBoxInitValue";
            this.mTxtBoxInitValue.ReadOnly = true;
            // 
            // mLblInitValue
            // 
            resources.ApplyResources(this.mLblInitValue, "mLblInitValue");
            this.mLblInitValue.Name = "mLblInitValue";
            // 
            // mChkBoxAutomatic
            // 
            resources.ApplyResources(this.mChkBoxAutomatic, "mChkBoxAutomatic");
            this.mChkBoxAutomatic.Name = "mChkBoxAutomatic";
            this.mChkBoxAutomatic.UseVisualStyleBackColor = true;
            // 
            // mBtnSelect
            // 
            resources.ApplyResources(this.mBtnSelect, "mBtnSelect");
            this.mBtnSelect.Name = "mBtnSelect";
            this.mBtnSelect.UseVisualStyleBackColor = true;
            this.mBtnSelect.Click += new System.EventHandler(this.mBtnSelect_Click);
            // 
            // mTxtBoxDabName
            // 
            resources.ApplyResources(this.mTxtBoxDabName, "mTxtBoxDabName");
            this.mTxtBoxDabName.Name = "mTxtBoxDabName";
            this.mTxtBoxDabName.ReadOnly = true;
            // 
            // mLblDabName
            // 
            resources.ApplyResources(this.mLblDabName, "mLblDabName");
            this.mLblDabName.Name = "mLblDabName";
            // 
            // mTxtBoxVarName
            // 
            resources.ApplyResources(this.mTxtBoxVarName, "mTxtBoxVarName");
            this.mTxtBoxVarName.Name = "mTxtBoxVarName";
            this.mTxtBoxVarName.ReadOnly = true;
            // 
            // mLblVarName
            // 
            resources.ApplyResources(this.mLblVarName, "mLblVarName");
            this.mLblVarName.Name = "mLblVarName";
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            // 
            // SystemVariableConfig
            // 
            this.AcceptButton = this.mBtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mGBoxGeneratorSettings);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnHelp);
            this.Controls.Add(this.mGBoxSignalInformation);
            this.Name = "SystemVariableConfig";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dialog_HelpRequested);
            this.mGBoxSignalInformation.ResumeLayout(false);
            this.mGBoxSignalInformation.PerformLayout();
            this.mGBoxGeneratorSettings.ResumeLayout(false);
            this.mGBoxGeneratorSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Owns the components registered with it in InitializeComponent; Dispose releases them
        /// through this field.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox mGBoxSignalInformation;
        private Label mLblMsec2;
        private Label mLbCycleTime;
        private TextBox mTxtBoxCycleTime;
        private TextBox mTxtBoxMax;
        private Label mLblMax;
        private TextBox mTxtBoxMin;
        private TextBox mTxtBoxName;
        private Label mLblMin;
        private Label mLblName;
        private Button mBtnOK;
        private Button mBtnCancel;
        private Button mBtnHelp;
        private GroupBox mGBoxGeneratorSettings;
        private Button mBtnSelect;
        private TextBox mTxtBoxDabName;
        private Label mLblDabName;
        /// <summary>
        /// Read-only, so the variable name changes only through the constructor or the Select
        /// button, and the check methods read it from here.
        /// </summary>
        private TextBox mTxtBoxVarName;
        private Label mLblVarName;
        private CheckBox mChkBoxAutomatic;
        /// <summary>
        /// Shows the validation messages next to mTxtBoxVarName; its ContainerControl is this form,
        /// and SetError with an empty string hides the icon.
        /// </summary>
        private ErrorProvider mErrorProvider;
        /// <summary>
        /// Read-only; UpdateInitValue fills it from the adapter or the communicator depending on
        /// IsEnvVar.
        /// </summary>
        private TextBox mTxtBoxInitValue;
        private Label mLblInitValue;
    }
}
