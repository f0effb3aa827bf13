using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.DataExchange;
using JaldaNex.VisualSequencerServices;
using JaldaNex.VisualSequencer.Properties;
using System.IO;

namespace JaldaNex.VisualSequencer.GUI
{
  /// <summary>
  /// Dialog forms to configure sequence.
  /// </summary>
  public partial class ConfigDialog : System.Windows.Forms.Form
  {
    //-------------------------------------------------------------------------------------
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    public ConfigDialog(VisualSequencerComponent component)
    {
      // Model and sequence are read once, so the dialog edits the sequence that was current when
      // it was created.
      mComponent = component;
      mModel = mComponent.Model;
      mSequence = mModel.Sequence;

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      //
      // manual setup user interface controls
      //
      mComboBoxNameDisplay.Items.Add(new NameDisplayItem(IConfiguredValueObject.NameDisplay.NoName));
      mComboBoxNameDisplay.Items.Add(new NameDisplayItem(IConfiguredValueObject.NameDisplay.Name));
      mComboBoxNameDisplay.Items.Add(new NameDisplayItem(IConfiguredValueObject.NameDisplay.NameAndNumber));
      mComboBoxExecMode.Items.Add(new ExecModeItem(ISequenceStub.ExecMode.Normal));
      mComboBoxExecMode.Items.Add(new ExecModeItem(ISequenceStub.ExecMode.OnBoard));

      //
      // setup error provider
      //
      mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      mErrorProvider.SetIconAlignment(mTextBoxLogFile, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxWaitForKey, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxColumnSeparator, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxDecimalSymbol, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxDecimalPlaces, ErrorIconAlignment.MiddleLeft);

      //
      // load and configure user interface controls
      //
      LoadValues();
      // Enable states depend on the loaded check box and mode values, so they are set after
      // loading.
      UpdateEnableStates();
      UpdateVisibleStates();
    }

    #endregion Constructors


    //-------------------------------------------------------------------------------------
    #region Private properties function actual data

    /// <summary>
    /// Gets/sets if signal layer should be used.
    /// </summary>
    private bool UseSignalLayer
    {
      get { return mRadioButtonUseIL.Checked; }
      set
      {
        // Both buttons are set, because clearing one radio button does not check its partner.
        mRadioButtonUseIL.Checked = value;
        mRadioButtonNoIL.Checked = !value;
      }
    }

    /// <summary>
    /// Gets/sets if logging to write window is enabled.
    /// </summary>
    private bool LogToWrite
    {
      get { return mCheckBoxLogToWrite.Checked; }
      set { mCheckBoxLogToWrite.Checked = value; }
    }

    /// <summary>
    /// Gets/sets if logging to file is enabled.
    /// </summary>
    private bool LogToFile
    {
      get { return mCheckBoxLogToFile.Checked; }
      set { mCheckBoxLogToFile.Checked = value; }
    }

    /// <summary>
    /// Gets/sets location of log file.
    /// </summary>
    private string LogFile
    {
      get { return mTextBoxLogFile.Text; }
      // The model path is shown relative to the directory of the configuration file.
      set { mTextBoxLogFile.Text = mTextBoxLogFile.Text = Utils.RelativePath(Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), value); }
    }

    /// <summary>
    /// Gets/sets if time stamps in log window and log events file are enabled.
    /// </summary>
    private bool LogTimeStamp
    {
      get { return mCheckBoxLogTimeStamp.Checked; }
      set { mCheckBoxLogTimeStamp.Checked = value; }
    }
    
    /// <summary>
    /// Gets/set wait for applying input key.
    /// </summary>
    private string WaitForKeyKey
    {
      get { return mTextBoxWaitForKey.Text; }
      set { mTextBoxWaitForKey.Text = value; }
    }

    /// <summary>
    /// CSV log file column separator.
    /// </summary>
    private string CSVColumnSeparator
    {
      get { return mTextBoxColumnSeparator.Text; }
      set { mTextBoxColumnSeparator.Text = value; }
    }

    /// <summary>
    /// CSV log file decimal symbol.
    /// </summary>
    private string CSVDecimalSymbol
    {
      get { return mTextBoxDecimalSymbol.Text; }
      set { mTextBoxDecimalSymbol.Text = value; }
    }

    /// <summary>
    /// CSV log file decimal places of floating point values.
    /// </summary>
    private uint CSVDecimalPlaces
    {
      // Throws FormatException for text that is not a non-negative integer. It must only be read
      // after TextBoxDecimalPlaces_Validating has passed.
      get { return Convert.ToUInt32(mTextBoxDecimalPlaces.Text); }
      set { mTextBoxDecimalPlaces.Text = value.ToString(); }
    }

    /// <summary>
    /// Maximum value for CSV log file decimal places of floating point values.
    /// </summary>
    private uint CSVDecimalPlacesMax
    {
      get { return mSequence.CSVDecimalPlacesMax; }
    }

    /// <summary>
    /// Gets/sets if and how to output symbol names.
    /// </summary>
    private IConfiguredValueObject.NameDisplay SymbolNameDisplay
    {
      get
      {
        // With no selection, no symbol names are shown.
        if (null == mComboBoxNameDisplay.SelectedItem)
        {
          return IConfiguredValueObject.NameDisplay.NoName;
        }
        else
        {
          return (mComboBoxNameDisplay.SelectedItem as NameDisplayItem).NameDisplayLevel;
        }
      }
      set
      {
        // The ComboBox finds the item by Equals on a new instance. If nothing matches, the
        // selection stays as it was; it is null only when nothing was selected before, and only
        // then does the NoName fallback apply.
        mComboBoxNameDisplay.SelectedItem = new NameDisplayItem(value);
        if (null == mComboBoxNameDisplay.SelectedItem)
        {
          mComboBoxNameDisplay.SelectedItem = new NameDisplayItem(IConfiguredValueObject.NameDisplay.NoName);
        }
      }
    }

    /// <summary>
    /// Gets/sets execution mode.
    /// </summary>
    private ISequenceStub.ExecMode ExecMode
    {
      get
      {
        // convert to execution mode
        if (null == mComboBoxExecMode.SelectedItem)
        {
          // With no selection, the mode counts as Normal.
          return ISequenceStub.ExecMode.Normal;
        }
        else
        {
          return (mComboBoxExecMode.SelectedItem as ExecModeItem).ExecMode;
        }

      }
      set
      {
        // Same lookup by Equals as for the name display; Normal is used only when nothing ends up
        // selected.
        mComboBoxExecMode.SelectedItem = new ExecModeItem(value);
        if (null == mComboBoxExecMode.SelectedItem)
        {
          mComboBoxExecMode.SelectedItem = new ExecModeItem(ISequenceStub.ExecMode.Normal);
        }
      }
    }

    /// <summary>
    /// Gets/sets if only failed checks are output.
    /// </summary>
    private bool CheckOutputFailedOnly
    {
      get { return mCheckBoxCheckOutputFailedOnly.Checked; }
      set { mCheckBoxCheckOutputFailedOnly.Checked = value; }
    }

    /// <summary>
    /// Backstore for DebugMode property.
    /// </summary>
    private bool mDebugMode;

    /// <summary>
    /// Gets/sets debug mode flag.
    /// </summary>
    private bool DebugMode
    {
      // There is no control for this. It is held in a field and changes only through loading and
      // the on board checks.
      get { return mDebugMode; }
      set { mDebugMode = value; }
    }

    /// <summary>
    /// Determines if execution mode is on board. 
    /// </summary>
    private bool IsOnBoardMode
    {
      get
      {
        // This reads the current ComboBox selection, not the value stored in the sequence.
        return (ExecMode == ISequenceStub.ExecMode.OnBoard);
      }
    }

    #endregion Private properties function actual data


    //-------------------------------------------------------------------------------------
    #region User interface events

    /// <summary>
    /// Event handler to enable/disable depending controls.
    /// </summary>
    private void CheckBoxLogToFile_CheckedChanged(object sender, System.EventArgs e)
    {
      UpdateEnableStates();
    }

    /// <summary>
    /// Event handler to select log file.
    /// </summary>
    private void ButtonSelectLogFile_Click(object sender, System.EventArgs e)
    {
      // prepare dialog
      System.Windows.Forms.OpenFileDialog lOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
      // set to same directory and file as selected log file
      string lLogPathFile = Utils.AbsolutePath(Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), mTextBoxLogFile.Text);
      lOpenFileDialog.InitialDirectory = Path.GetDirectoryName(lLogPathFile);
      lOpenFileDialog.FileName = Path.GetFileName(lLogPathFile);
      lOpenFileDialog.AddExtension = true;
      lOpenFileDialog.DefaultExt = "csv";
      string lFilter = TextResources.FileOpenFilter_CSVFiles;
      lFilter += "|";
      lFilter += TextResources.FileOpenFilter_TXTFiles;
      lFilter += "|";
      lFilter += TextResources.FileOpenFilter_AllFiles;
      lOpenFileDialog.Filter = lFilter;
      lOpenFileDialog.Multiselect = false;
      lOpenFileDialog.CheckFileExists = false;
      lOpenFileDialog.CheckPathExists = true;
      // open
      if (DialogResult.OK == lOpenFileDialog.ShowDialog(this))
      {
        // save new file name
        mTextBoxLogFile.Text = Utils.RelativePath(Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), lOpenFileDialog.FileName);
      }
    }

    /// <summary>
    /// Event handler to enable/disable depending controls.
    /// </summary>
    private void ComboBoxExecMode_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // remember IL usage and debug mode
      bool lUseSignalLayer = UseSignalLayer;
      // Keep the values from before any prompt so that Cancel can restore them after the mode is
      // reset.
      bool lDebugMode = DebugMode;
      // check if we should prohibit on board mode
      if (IsOnBoardMode && UseSignalLayer)
      {
        // prohibit on board mode
        if (DialogResult.OK == MessageBox.Show(
          this, 
          string.Format(TextResources.ConfigDialog_OnBoard_NoIL_1, mRadioButtonUseIL.Text) + System.Environment.NewLine + System.Environment.NewLine + string.Format(TextResources.ConfigDialog_OnBoard_NoIL_2, mRadioButtonNoIL.Text),
          TextResources.ConfigDialog_OnBoard_WarningCaption,
          MessageBoxButtons.OKCancel,
          MessageBoxIcon.Warning,
          MessageBoxDefaultButton.Button1))
        {
          // go to no signal layer
          UseSignalLayer = false;
        }
        else
        {
          // and back to Normal
          ExecMode = ISequenceStub.ExecMode.Normal;
          // reset IL usage and debug mode
          UseSignalLayer = lUseSignalLayer;
          // Setting ExecMode back to Normal re-enters this handler. The check finds no on board
          // mode there and only refreshes enable states. It also makes the debug check below skip,
          // so the user is asked at most once.
          DebugMode = lDebugMode;
        }
      }
      // check if we should prohibit on board mode
      if (IsOnBoardMode && mSequence.DebugMode)
      {
        // prohibit on board mode
        if (DialogResult.OK == MessageBox.Show(
          this, 
          TextResources.ConfigDialog_OnBoard_Debug_1 + System.Environment.NewLine + System.Environment.NewLine + TextResources.ConfigDialog_OnBoard_Debug_2,
          TextResources.ConfigDialog_OnBoard_WarningCaption,
          MessageBoxButtons.OKCancel,
          MessageBoxIcon.Warning,
          MessageBoxDefaultButton.Button1))
        {
          // go to no debug mode
          DebugMode = false;
        }
        else
        {
          // and back to Normal
          ExecMode = ISequenceStub.ExecMode.Normal;
          // reset IL usage and debug mode
          UseSignalLayer = lUseSignalLayer;
          DebugMode = lDebugMode;
        }
      }

      UpdateEnableStates();
    }
    /// Event handler.
    private void ButtonHelp_Click(object sender, System.EventArgs e)
    {
      mComponent.ShowHelpPage(HelpTopic.ConfigDialog);
    }

    /// Event handler.
    private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      // Pressing F1 opens the same help page as the help button.
      mComponent.ShowHelpPage(HelpTopic.ConfigDialog);
    }

    /// <summary>
    /// Event handler to select wait for key.
    /// </summary>
    private void TextBoxWaitForKey_TextChanged(object sender, System.EventArgs e)
    {
      // allow one character length for normal keys and F1 - F12 (three characters length) for function keys
      // (we cannot do this by observing sender.KeyCode since a somewhat strange character is generated when keycombination is pressed) 
      mTextBoxWaitForKey.MaxLength = mTextBoxWaitForKey.Text.StartsWith("F") ? 3 : 1;

      // check if we got more characters than allowed
      if (mTextBoxWaitForKey.Text.Length > mTextBoxWaitForKey.MaxLength)
      {
        // keep the leading characters and drop the rest
        mTextBoxWaitForKey.Text = mTextBoxWaitForKey.Text.Substring(0, mTextBoxWaitForKey.MaxLength);
        // Keeps the box to one character, or three when it starts with "F", since a key
        // combination produces a stray character that cannot be filtered by key code. MaxLength
        // only limits further typing, so text that is already too long is cut here. Example:
        // deleting the "F" from "F12" leaves "12", MaxLength drops to 1, and the text becomes "1".
        mTextBoxWaitForKey.SelectionStart = 1;
      }
    }

    #endregion User interface events


    //-------------------------------------------------------------------------------------
    #region Implementation

    /// <summary>
    /// Uploads values from the sequence data model to the dialog box user interface.
    /// </summary>
    private void LoadValues()
    {
      LogToWrite = mSequence.LogToWrite;
      LogToFile = mSequence.LogToFile;
      LogFile = mSequence.LogFile;
      CSVColumnSeparator = mSequence.CSVColumnSeparator;
      CSVDecimalSymbol = mSequence.CSVDecimalSymbol;
      CSVDecimalPlaces = mSequence.CSVDecimalPlaces;
      LogTimeStamp = mSequence.LogTimeStamp;
      SymbolNameDisplay = mSequence.SymbolNameDisplay;
      WaitForKeyKey = mSequence.WaitForKeyKey;
      CheckOutputFailedOnly = mSequence.CheckOutputFailedOnly;
      UseSignalLayer = mSequence.UseSignalLayer;
      DebugMode = mSequence.DebugMode;

      // reset selection
      mComboBoxExecMode.SelectedIndex = -1;
      // Setting the selection raises SelectedIndexChanged, so the on board checks and
      // UpdateEnableStates run during loading. The signal layer and debug values are loaded first
      // so the handler sees the stored values. The reset just above matters: if no item equals the
      // new ExecModeItem, the ComboBox keeps its old selection, and only a cleared selection lets
      // the Normal fallback apply.
      ExecMode = mSequence.ExecMode;

    }

    /// <summary>
    /// Stores design parameter of this dialog in the sequence data model.
    /// </summary>
    public void StoreValues()
    {
      // design changes in data model
      mModel.BeginTransaction(false);

      // transfer changes
      mSequence.LogToWrite = LogToWrite;
      mSequence.LogToFile = LogToFile;
      mSequence.LogFile = LogFile;
      mSequence.CSVColumnSeparator = CSVColumnSeparator;
      mSequence.CSVDecimalSymbol = CSVDecimalSymbol;
      mSequence.CSVDecimalPlaces = CSVDecimalPlaces;
      mSequence.LogTimeStamp = LogTimeStamp;
      mSequence.SymbolNameDisplay = SymbolNameDisplay;
      mSequence.WaitForKeyKey = WaitForKeyKey;
      mSequence.CheckOutputFailedOnly = CheckOutputFailedOnly;
      mSequence.UseSignalLayer = UseSignalLayer;
      mSequence.ExecMode = ExecMode;
      mSequence.DebugMode = DebugMode;
      
      // inform about changes in data model
      mModel.EndTransaction();

    }

    /// <summary>
    /// Update enable states of controls
    /// </summary>
    private void UpdateEnableStates()
    {
      bool lIsOnBoard = ExecMode == ISequenceStub.ExecMode.OnBoard;

      // Execution mode and signal layer can only be edited when IsCANoe is true.
      mGroupBoxOtherOptions.Enabled = mComponent.IsCANoe;

      // options not available for on board mode
      mRadioButtonUseIL.Enabled = !lIsOnBoard;
      mLabelCheckOutputFailedOnly.Enabled = !lIsOnBoard;
      mCheckBoxCheckOutputFailedOnly.Enabled = !lIsOnBoard;
      // The whole logging group is disabled here, so the file controls below are left alone in on
      // board mode.
      mGroupBoxCommandLogging.Enabled = !lIsOnBoard;

      // only if not on board mode
      if (!lIsOnBoard)
      {
        // The file name, its browse button and the CSV fields follow the log to file check box.
        bool lEnable = mCheckBoxLogToFile.Checked;
        mTextBoxLogFile.Enabled = lEnable;
        mButtonSelectLogFile.Enabled = lEnable;
        mLabelColumnSeparator.Enabled = lEnable;
        mTextBoxColumnSeparator.Enabled = lEnable;
        mLabelDecimalSymbol.Enabled = lEnable;
        mTextBoxDecimalSymbol.Enabled = lEnable;
        mLabelDecimalPlaces.Enabled = lEnable;
        mTextBoxDecimalPlaces.Enabled = lEnable;
      }
      // execmode can be changed only when sequence not running
      mComboBoxExecMode.Enabled = !mComponent.MeasurementRunning;
    }

    /// <summary>
    /// Update visual states of controls.
    /// </summary>
    private void UpdateVisibleStates()
    {
      if (!mComponent.IsCANoe)
      {
        // The dialog shrinks by the gap between the two group box tops. Example: other options at
        // 200 and command configuration at 290 remove 90 pixels. This assumes the designer places
        // command configuration below other options.
        mGroupBoxOtherOptions.Visible = false;
        // remove space for other options group box
        this.Height = this.Height - this.mGroupBoxCommandConfiguration.Top + this.mGroupBoxOtherOptions.Top;
      }
    }

    /// <summary>
    /// Event handler to OK when everything is OK.
    /// </summary>
    private void ButtonOK_Click(object sender, System.EventArgs e)
    {
      if (ValidateChildren() == false)
      {
        MessageBox.Show(
          this,
          TextResources.IllegalInput,
          TextResources.IllegalInputTitle,
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
        // The OK button has DialogResult OK and would close the form. Resetting to None keeps the
        // dialog open so the marked fields can be corrected.
        this.DialogResult = DialogResult.None;
      }
    }

    /// <summary>
    /// Event handler to validate the log file text box.
    /// The correction of the path is initiated during Validated.
    /// </summary>
    private void TextBoxLogFile_Validating(object sender, CancelEventArgs e)
    {
      // Clear any earlier message first so that a corrected entry does not keep a stale error
      // icon.
      mErrorProvider.SetError(mTextBoxLogFile, String.Empty);
      // check parts of file name ...
      try
      {
        // check directory
        string lDirectoryName = System.IO.Path.GetDirectoryName(mTextBoxLogFile.Text);
        // GetDirectoryName returns null for a root path and throws for empty text or text with
        // invalid path characters. The catch below turns all of these into the same input error.
        if (lDirectoryName.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
        {
          mErrorProvider.SetError(mTextBoxLogFile, TextResources.IllegalInput_FileName);
          e.Cancel = true;
          return;
        }
      }
      catch (Exception)
      {
        // for what ever reason :-)
        mErrorProvider.SetError(mTextBoxLogFile, TextResources.IllegalInput_FileName);
        e.Cancel = true;
        return;
      }
      try
      {
        // check file
        string lFileName = System.IO.Path.GetFileName(mTextBoxLogFile.Text);
        // A bare name such as "log.csv" passes the directory check with an empty directory, so the
        // file part is checked on its own.
        if (lFileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
        {
          mErrorProvider.SetError(mTextBoxLogFile, TextResources.IllegalInput_FileName);
          e.Cancel = true;
          return;
       }
      }
      catch (Exception)
      {
        // for what ever reason :-)
        mErrorProvider.SetError(mTextBoxLogFile, TextResources.IllegalInput_FileName);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Event handler to correct the log file text box after validation
    /// by converting the path relative to the configuration.
    /// </summary>
    private void TextBoxLogFile_Validated(object sender, EventArgs e)
    {
      mErrorProvider.SetError(mTextBoxLogFile, String.Empty);
      // Runs only after Validating passed, so the path parts are known to be legal before they are
      // made relative to the configuration directory.
      mTextBoxLogFile.Text = Utils.RelativePath(Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), mTextBoxLogFile.Text);
    }

    /// <summary>
    /// Event handler to validate the log file symbols text boxes.
    /// </summary>
    private void LogFileSymbols_Validating(object sender, CancelEventArgs e)
    {
      mErrorProvider.SetError(this.mTextBoxColumnSeparator, String.Empty);
      mErrorProvider.SetError(this.mTextBoxDecimalSymbol, String.Empty);
	
      // check if column and decimal separator are equal
      if (mTextBoxColumnSeparator.Text.Contains(mTextBoxDecimalSymbol.Text))
		{
        // Both boxes get the error because the conflict belongs to the pair.
        mErrorProvider.SetError(this.mTextBoxColumnSeparator, TextResources.Validation_ColumnSeparator_DecimalSeparator);
        mErrorProvider.SetError(this.mTextBoxDecimalSymbol, TextResources.Validation_ColumnSeparator_DecimalSeparator);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Event handler after validation of the log file symbols text boxes.
    /// </summary>
    private void LogFileSymbols_Validated(object sender, EventArgs e)
    {
      // Both are cleared, since the error may have been set while the other box was validated.
      mErrorProvider.SetError(this.mTextBoxColumnSeparator, String.Empty);
      mErrorProvider.SetError(this.mTextBoxDecimalSymbol, String.Empty);
    }

    /// <summary>
    /// Event handler to validate the decimal places text box.
    /// </summary>
    private void TextBoxDecimalPlaces_Validating(object sender, CancelEventArgs e)
    {
      mErrorProvider.SetError(this.mTextBoxDecimalPlaces, String.Empty);
      // check decimal places limits
      uint lResult;
      // Rejects empty text, a sign, non-digits, and any value above the sequence maximum. Example:
      // with a maximum of 6, "7" and "-1" both fail, while "0" passes.
      if (!uint.TryParse(mTextBoxDecimalPlaces.Text, out lResult) || lResult > CSVDecimalPlacesMax)
      {
        mErrorProvider.SetError(this.mTextBoxDecimalPlaces, string.Format(TextResources.Validation_DecimalPlaces, CSVDecimalPlacesMax));
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Event handler after validation of the decimal places text box.
    /// </summary>
    private void TextBoxDecimalPlaces_Validated(object sender, EventArgs e)
    {
      mErrorProvider.SetError(this.mTextBoxDecimalPlaces, String.Empty);
    }

    /// <summary>
    /// Event handler to validate the wait for key text box.
    /// </summary>
    private void TextBoxWaitForKey_Validating(object sender, CancelEventArgs e)
    {
      mErrorProvider.SetError(this.mTextBoxWaitForKey, String.Empty);
      // check for empty or valid key name
      if ((string.IsNullOrEmpty(mTextBoxWaitForKey.Text) == false) && (mSequence.IsLegalTriggerKey(mTextBoxWaitForKey.Text) == false))
      {
        mErrorProvider.SetError(mTextBoxWaitForKey, TextResources.IllegalInput_TriggerKey);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Event handler to validate the wait for key text box.
    /// </summary>
    private void TextBoxWaitForKey_Validated(object sender, EventArgs e)
    {
      mErrorProvider.SetError(mTextBoxWaitForKey, String.Empty);
    }

    #endregion Implementation


    //-------------------------------------------------------------------------------------
    #region Private data

    /// <summary>
    /// Backstore for sequence component.
    /// </summary>
    private VisualSequencerComponent mComponent;

    /// <summary>
    /// Backstore for sequence data model.
    /// </summary>
    private JaldaNex.VisualSequencer.Model.VisualSequencerModel mModel;

    /// <summary>
    /// Backstore for sequence.
    /// </summary>
    private JaldaNex.VisualSequencer.Model.Sequence mSequence;

    /// <summary>
    /// Error provider to validate text boxes.
    /// </summary>
    private ErrorProvider mErrorProvider = new ErrorProvider();
    #endregion Private data
  }
}
