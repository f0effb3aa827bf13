/*
 * Lets the user set a linear mapping, destination = factor × source + offset, by entering two
 * sampling points. The constructor copies Factor and Offset from the relation model. When the form
 * is shown, both destination values are derived from them at the default source values 0 and 1.
 * After that, each edit to a point box recalculates factor and offset from the two points and
 * refreshes the other boxes. A shared flag stops the refresh from re-triggering the edit handler.
 * Closing with OK is blocked while the factor is invalid, and StoreValues writes factor and offset
 * back to the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;

namespace JaldaNex.MappingDialog.Views
{
  public class FormulaDialog : Form
  {
    /// <summary>
    /// Read in the constructor and written to only by StoreValues.
    /// </summary>
    private IMappingRelationModel mRelationModel = null;

    /// <summary>
    /// Stays 1.0 when the two source values are equal, since CalculateBySamplingPoints falls back
    /// to 1.0 instead of dividing by zero.
    /// </summary>
    private double mFactor = 1.0;
    /// <summary>
    /// Set when both source values are equal; SetValue then shows a resource text instead of the
    /// factor.
    /// </summary>
    private bool mFactorIsNAN = false;
    private double mOffset = 0.0;

    /// <summary>
    /// Both names stay empty unless both symbols are present in the constructor.
    /// </summary>
    private readonly string mSymbol1DisplayName = string.Empty;
    private readonly string mSymbol2DisplayName = string.Empty;

    #region Properties

    /// <summary>
    /// These aliases let the handlers recognize which box raised an event by comparing against the
    /// sender.
    /// </summary>
    private TextBox TextBox_X1
    {
      get { return mTextBoxPoint1Source; }
    }

    private TextBox TextBox_Y1
    {
      get { return mTextBoxPoint1Destination; }
    }

    private TextBox TextBox_X2
    {
      get { return mTextBoxPoint2Source; }
    }

    private TextBox TextBox_Y2
    {
      get { return mTextBoxPoint2Destination; }
    }

    private TextBox TextBox_BySamplingPoints_Factor
    {
      get { return mTextBoxFactor; }
    }

    private TextBox TextBox_BySamplingPoints_Offset
    {
      get { return mTextBoxOffset; }
    }

    /// <summary>
    /// The X defaults of 0 and 1 mean the first display shows Y1 = offset and Y2 = factor + offset.
    /// </summary>
    private double X1 = 0.0;
    private double Y1 = 0.0;
    private double X2 = 1.0;
    private double Y2 = 1.0;

    #endregion Properties

    #region Constructor

    public FormulaDialog(IMappingRelationModel relationModel)
    {
      mRelationModel = relationModel;

      mFactor = relationModel.Factor;
      mOffset = relationModel.Offset;

      if (mRelationModel.SourceSsi != null && mRelationModel.DestSsi != null)
      {
        mSymbol1DisplayName = mRelationModel.SourceSsi.Name;
        // Channel items with a defined bus type get the integer value of that enum appended in
        // square brackets.
        if ((mRelationModel.SourceSsi.ItemType == SymbolItemType.vspITChannelItem) && (mRelationModel.SourceSsi.BusType != BusType.vspBTUndefined))
        {
          mSymbol1DisplayName += "[";
          mSymbol1DisplayName += ((int)mRelationModel.SourceSsi.BusType).ToString();
          mSymbol1DisplayName += "]";
        }

        mSymbol2DisplayName = mRelationModel.DestSsi.Name;
        if ((mRelationModel.DestSsi.ItemType == SymbolItemType.vspITChannelItem) && (mRelationModel.DestSsi.BusType != BusType.vspBTUndefined))
        {
          mSymbol2DisplayName += "[";
          mSymbol2DisplayName += ((int)mRelationModel.DestSsi.BusType).ToString();
          mSymbol2DisplayName += "]";
        }
      }

      // InitErrorProvider configures the text boxes, so it must run after InitializeComponent has
      // created them.
      InitializeComponent();
      InitErrorProvider();
    }

    #endregion

    #region Initialization

    private void InitErrorProvider()
    {
      mErrorProvider = new ErrorProvider(this) { BlinkStyle = ErrorBlinkStyle.NeverBlink };

      mErrorProvider.SetIconAlignment(mTextBoxPoint1Source, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxPoint1Destination, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxPoint2Source, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mTextBoxPoint2Destination, ErrorIconAlignment.MiddleLeft);
    }

    #endregion

    #region Implementation
    /// <summary>
    /// Fails when the source values are equal or the factor is zero; for example, Y1 = Y2 with
    /// distinct X gives factor 0.
    /// </summary>
    private bool IsValid
    {
      get { return !mFactorIsNAN && (mFactor != 0); }
    }

    /// <summary>
    /// Does not check IsValid; the caller decides when to commit.
    /// </summary>
    public void StoreValues()
    {
      mRelationModel.Factor = mFactor;
      mRelationModel.Offset = mOffset;
    }

    /// <summary>
    /// Updates all the values of the sampling point text boxes, recalculates all fields and validates everything.
    /// </summary>
    private void FormulaDialog_Shown(object sender, EventArgs e)
    {
      // The sender here is the form, not a point box, so CalculateBySamplingPoints takes its
      // second branch and derives Y1 and Y2 from the stored factor and offset before the boxes are
      // filled.
      UpdateDisplay();
      CalculateBySamplingPoints(sender);
      UpdateValues();
      Input_Validating(sender, new CancelEventArgs());
    }
    /// <summary>
    /// Check if the input data is valid and show a popup message, in case the data is not valid, before closing the dialog.
    /// </summary>
    private void FormulaDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only OK is checked, so Cancel or closing the window always succeeds.
      if ((DialogResult == DialogResult.OK) && (!IsValid))
      {
        e.Cancel = true;
        MessageBox.Show(JaldaNex.MappingDialog.Properties.Resources.Validation_ErrorHint_FormulaAssistant, JaldaNex.MappingDialog.Properties.Resources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Method for showing the help from the F1 key.
    /// </summary>
    private void FormulaDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      Helpers.MappingHelper.GetInstance().ShowHelp(Helpers.MappingHelper.HelpContext.FormulaDialog);
    }

    /// <summary>
    /// Method for showing the help by the Help button.
    /// </summary>
    private void mButtonHelp_Click(object sender, EventArgs e)
    {
      Helpers.MappingHelper.GetInstance().ShowHelp(Helpers.MappingHelper.HelpContext.FormulaDialog);
    }

    /// <summary>
    /// Recalculates the calculation fields and factor and offset, when a user changes the data within the sampling points text inputs.
    /// </summary>
    private void SamplingPoints_TextChanged(object sender, EventArgs e)
    {
      // UpdateValues writes into these boxes, which raises TextChanged again; without this guard
      // every refresh would recalculate from half-written values.
      if (mPerformingUpdate)
        return;

      // Only the edited box is parsed; text that no culture accepts becomes 0.
      if (sender == TextBox_X1)
        X1 = GetValue(TextBox_X1);
      else if (sender == TextBox_Y1)
        Y1 = GetValue(TextBox_Y1);
      else if (sender == TextBox_X2)
        X2 = GetValue(TextBox_X2);
      else if (sender == TextBox_Y2)
        Y2 = GetValue(TextBox_Y2);

      CalculateBySamplingPoints(sender);
      // Passing the sender skips rewriting the box being typed in, so the user's text and caret
      // stay untouched.
      UpdateValues(sender);

      Input_Validating(sender, new CancelEventArgs());
    }

    /// <summary>
    /// On leaving a Sampling Point text input load the clean internal value in the screen.
    /// </summary>
    private void SamplingPoints_Leave(object sender, EventArgs e)
    {
      // With no sender every box is rewritten, so the edited text is replaced by its parsed value
      // in the current culture, or by 0 if it did not parse.
      UpdateValues();
    }

    /// <summary>
    /// Pure functional action, that does not affect model data or recalculation, on input validation by user input.
    /// </summary>
    private void Input_Validating(object sender, CancelEventArgs e)
    {
      // Equal source values flag both source boxes; the destination boxes are always cleared.
      // e.Cancel is never set, so focus can still leave the box.
      mErrorProvider.SetError(TextBox_X1, (X1 == X2) ? JaldaNex.MappingDialog.Properties.Resources.Validation_SamplingPoints : string.Empty);
      mErrorProvider.SetError(TextBox_Y1, string.Empty);
      mErrorProvider.SetError(TextBox_X2, (X1 == X2) ? JaldaNex.MappingDialog.Properties.Resources.Validation_SamplingPoints : string.Empty);
      mErrorProvider.SetError(TextBox_Y2, string.Empty);
    }

    #endregion

    #region Methods

    private bool mPerformingUpdate = false;

    /// <summary>
    /// A null sender rewrites all six boxes.
    /// </summary>
    private void UpdateValues(object sender = null)
    {
      mPerformingUpdate = true;

      if (sender != TextBox_X1)
        SetValue(TextBox_X1, X1);
      if (sender != TextBox_Y1)
        SetValue(TextBox_Y1, Y1);
      if (sender != TextBox_X2)
        SetValue(TextBox_X2, X2);
      if (sender != TextBox_Y2)
        SetValue(TextBox_Y2, Y2);

      if (sender != TextBox_BySamplingPoints_Factor)
        SetValue(TextBox_BySamplingPoints_Factor, mFactor, mFactorIsNAN);
      if (sender != TextBox_BySamplingPoints_Offset)
        SetValue(TextBox_BySamplingPoints_Offset, mOffset);

      mPerformingUpdate = false;
    }

    private void UpdateDisplay()
    {
      mLabelSamplingPointsSource.Text = mSymbol1DisplayName;
      mLabelSamplingPointsDest.Text = mSymbol2DisplayName;
      mLabelDirection.Text = "=>";
    }

    /// <summary>
    /// Tries the current culture, then the invariant culture, then German, and returns the first
    /// success. With NumberStyles.Float, "1,5" under an English culture fails the first two and
    /// parses as 1.5 in German.
    /// </summary>
    private double GetValue(TextBox textBox, double defaultValue = 0.0)
    {
      double value;
      if (Double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
        return value;
      if (Double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        return value;
      if (Double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.GetCultureInfo("de"), out value))
        return value;
      return defaultValue;
    }

    private void SetValue(TextBox textBox, double value, bool valueIsNAN = false)
    {
      if (valueIsNAN)
        textBox.Text = JaldaNex.MappingDialog.Properties.Resources.FormulaAssistant_FactorIsNAN;
      else
        textBox.Text = value.ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Called from a point box, it fits a line through both points. For (0, 3) and (2, 7): deltaY =
    /// 4, deltaX = 2, factor = 2, offset = 3 − 0 × 2 = 3. With any other sender it keeps factor and
    /// offset and recomputes Y1 and Y2 from X1 and X2.
    /// </summary>
    private void CalculateBySamplingPoints(object sender)
    {
      if (sender == TextBox_X1 || sender == TextBox_Y1 || sender == TextBox_X2 || sender == TextBox_Y2)
      {
        var deltaY = Y2 - Y1;
        var deltaX = X2 - X1;
        // When deltaX is zero, the factor is 1.0 and the offset becomes Y1 − X1, but IsValid still
        // rejects the result through the NaN flag.
        mFactor = (deltaX != 0.0) ? deltaY / deltaX : 1.0;
        mFactorIsNAN = deltaX == 0;
        mOffset = Y1 - (X1 * mFactor);
      }
      else
      {
        Y1 = (X1 * mFactor) + mOffset;
        Y2 = (X2 * mFactor) + mOffset;
      }
    }

    #endregion Methods

    #region Designer generated code

    /// <summary>
    /// Created in InitErrorProvider rather than in InitializeComponent.
    /// </summary>
    private ErrorProvider mErrorProvider;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Releases all resources used by the component.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormulaDialog));
      this.mButtonHelp = new Button();
      this.mGroupBoxBySamplingPoints = new GroupBox();
      this.mLabelDirection = new Label();
      this.mLabelDescription = new Label();
      this.mLabelFactor = new Label();
      this.mLabelOffset = new Label();
      this.mLabelSamplingPointsSource = new Label();
      this.mLabelPoint2 = new Label();
      this.mTextBoxPoint1Source = new TextBox();
      this.mLabelPoint1 = new Label();
      this.mTextBoxPoint1Destination = new TextBox();
      this.mLabelSamplingPointsDest = new Label();
      this.mTextBoxPoint2Source = new TextBox();
      this.mTextBoxPoint2Destination = new TextBox();
      this.mTextBoxFactor = new TextBox();
      this.mTextBoxOffset = new TextBox();
      this.mButtonCancel = new Button();
      this.mButtonOK = new Button();
      this.mGroupBoxBySamplingPoints.SuspendLayout();
      this.SuspendLayout();
      // 
      // mButtonHelp
      // 
      resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
      this.mButtonHelp.Name = "mButtonHelp";
      this.mButtonHelp.UseVisualStyleBackColor = true;
      this.mButtonHelp.Click += new EventHandler(this.mButtonHelp_Click);
      // 
      // mGroupBoxBySamplingPoints
      // 
      resources.ApplyResources(this.mGroupBoxBySamplingPoints, "mGroupBoxBySamplingPoints");
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelDirection);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelDescription);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelFactor);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelOffset);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelSamplingPointsSource);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelPoint2);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxPoint1Source);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelPoint1);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxPoint1Destination);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mLabelSamplingPointsDest);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxPoint2Source);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxPoint2Destination);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxFactor);
      this.mGroupBoxBySamplingPoints.Controls.Add(this.mTextBoxOffset);
      this.mGroupBoxBySamplingPoints.Name = "mGroupBoxBySamplingPoints";
      this.mGroupBoxBySamplingPoints.TabStop = false;
      // 
      // mLabelDirection
      // 
      resources.ApplyResources(this.mLabelDirection, "mLabelDirection");
      this.mLabelDirection.Name = "mLabelDirection";
      // 
      // mLabelDescription
      // 
      resources.ApplyResources(this.mLabelDescription, "mLabelDescription");
      this.mLabelDescription.Name = "mLabelDescription";
      // 
      // mLabelFactor
      // 
      resources.ApplyResources(this.mLabelFactor, "mLabelFactor");
      this.mLabelFactor.Name = "mLabelFactor";
      // 
      // mLabelOffset
      // 
      resources.ApplyResources(this.mLabelOffset, "mLabelOffset");
      this.mLabelOffset.Name = "mLabelOffset";
      // 
      // mLabelSamplingPointsSource
      // 
      resources.ApplyResources(this.mLabelSamplingPointsSource, "mLabelSamplingPointsSource");
      this.mLabelSamplingPointsSource.Name = "mLabelSamplingPointsSource";
      // 
      // mLabelPoint2
      // 
      resources.ApplyResources(this.mLabelPoint2, "mLabelPoint2");
      this.mLabelPoint2.Name = "mLabelPoint2";
      // 
      // mTextBoxPoint1Source
      // 
      resources.ApplyResources(this.mTextBoxPoint1Source, "mTextBoxPoint1Source");
      this.mTextBoxPoint1Source.Name = "mTextBoxPoint1Source";
      this.mTextBoxPoint1Source.TextChanged += new EventHandler(this.SamplingPoints_TextChanged);
      this.mTextBoxPoint1Source.Leave += new EventHandler(this.SamplingPoints_Leave);
      this.mTextBoxPoint1Source.Validating += new CancelEventHandler(this.Input_Validating);
      // 
      // mLabelPoint1
      // 
      resources.ApplyResources(this.mLabelPoint1, "mLabelPoint1");
      this.mLabelPoint1.Name = "mLabelPoint1";
      // 
      // mTextBoxPoint1Destination
      // 
      resources.ApplyResources(this.mTextBoxPoint1Destination, "mTextBoxPoint1Destination");
      this.mTextBoxPoint1Destination.Name = "mTextBoxPoint1Destination";
      this.mTextBoxPoint1Destination.TextChanged += new EventHandler(this.SamplingPoints_TextChanged);
      this.mTextBoxPoint1Destination.Leave += new EventHandler(this.SamplingPoints_Leave);
      this.mTextBoxPoint1Destination.Validating += new CancelEventHandler(this.Input_Validating);
      // 
      // mLabelSamplingPointsDest
      // 
      resources.ApplyResources(this.mLabelSamplingPointsDest, "mLabelSamplingPointsDest");
      this.mLabelSamplingPointsDest.Name = "mLabelSamplingPointsDest";
      // 
      // mTextBoxPoint2Source
      // 
      resources.ApplyResources(this.mTextBoxPoint2Source, "mTextBoxPoint2Source");
      this.mTextBoxPoint2Source.Name = "mTextBoxPoint2Source";
      this.mTextBoxPoint2Source.TextChanged += new EventHandler(this.SamplingPoints_TextChanged);
      this.mTextBoxPoint2Source.Leave += new EventHandler(this.SamplingPoints_Leave);
      this.mTextBoxPoint2Source.Validating += new CancelEventHandler(this.Input_Validating);
      // 
      // mTextBoxPoint2Destination
      // 
      resources.ApplyResources(this.mTextBoxPoint2Destination, "mTextBoxPoint2Destination");
      this.mTextBoxPoint2Destination.Name = "mTextBoxPoint2Destination";
      this.mTextBoxPoint2Destination.TextChanged += new EventHandler(this.SamplingPoints_TextChanged);
      this.mTextBoxPoint2Destination.Leave += new EventHandler(this.SamplingPoints_Leave);
      this.mTextBoxPoint2Destination.Validating += new CancelEventHandler(this.Input_Validating);
      // 
      // mTextBoxFactor
      // 
      resources.ApplyResources(this.mTextBoxFactor, "mTextBoxFactor");
      this.mTextBoxFactor.Name = "mTextBoxFactor";
      this.mTextBoxFactor.ReadOnly = true;
      this.mTextBoxFactor.TabStop = false;
      // 
      // mTextBoxOffset
      // 
      resources.ApplyResources(this.mTextBoxOffset, "mTextBoxOffset");
      this.mTextBoxOffset.Name = "mTextBoxOffset";
      this.mTextBoxOffset.ReadOnly = true;
      this.mTextBoxOffset.TabStop = false;
      // 
      // mButtonCancel
      // 
      resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
      this.mButtonCancel.DialogResult = DialogResult.Cancel;
      this.mButtonCancel.Name = "mButtonCancel";
      this.mButtonCancel.UseVisualStyleBackColor = true;
      // 
      // mButtonOK
      // 
      resources.ApplyResources(this.mButtonOK, "mButtonOK");
      this.mButtonOK.DialogResult = DialogResult.OK;
      this.mButtonOK.Name = "mButtonOK";
      this.mButtonOK.UseVisualStyleBackColor = true;
      // 
      // FormulaDialog
      // 
      this.AcceptButton = this.mButtonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.mButtonCancel;
      this.Controls.Add(this.mButtonHelp);
      this.Controls.Add(this.mGroupBoxBySamplingPoints);
      this.Controls.Add(this.mButtonCancel);
      this.Controls.Add(this.mButtonOK);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormulaDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new FormClosingEventHandler(this.FormulaDialog_FormClosing);
      this.Shown += new EventHandler(this.FormulaDialog_Shown);
      this.HelpRequested += new HelpEventHandler(this.FormulaDialog_HelpRequested);
      this.mGroupBoxBySamplingPoints.ResumeLayout(false);
      this.mGroupBoxBySamplingPoints.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private Button mButtonHelp;
    private GroupBox mGroupBoxBySamplingPoints;
    private Label mLabelDirection;
    private Label mLabelDescription;
    private Label mLabelFactor;
    private Label mLabelOffset;
    private Label mLabelSamplingPointsSource;
    private Label mLabelPoint2;
    private TextBox mTextBoxPoint1Source;
    private Label mLabelPoint1;
    private TextBox mTextBoxPoint1Destination;
    private Label mLabelSamplingPointsDest;
    private TextBox mTextBoxPoint2Source;
    private TextBox mTextBoxPoint2Destination;
    /// <summary>
    /// Read-only and not tab stops; their text is written only by UpdateValues.
    /// </summary>
    private TextBox mTextBoxFactor;
    private TextBox mTextBoxOffset;
    private Button mButtonCancel;
    private Button mButtonOK;
    #endregion
  }
}
