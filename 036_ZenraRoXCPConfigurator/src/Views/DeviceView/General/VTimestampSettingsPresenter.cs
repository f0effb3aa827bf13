namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
  using System;
  using System.Windows.Forms;
  using global::DevExpress.XtraEditors;
  using global::DevExpress.XtraEditors.Controls;
  using global::DevExpress.XtraEditors.Repository;
  using global::DevExpress.XtraVerticalGrid;
  using ZenraRo.XCPConfigurator.Model;
  using ZenraRo.XCPConfigurator.Public;
  using ZenraRo.XCPConfigurator.Utilities;
  using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
  using VTimestampSettings = ZenraRo.XCPConfigurator.Model.VTimestampSettings;

  /// <summary>
  /// Presenter for VTimestamps.
  /// </summary>
  internal class VTimestampSettingsPresenter : ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid.IEditorHolder, IDisposable
  {

    #region Fields

    private Model.VTimestampSettings mSettings;
    private bool mUnused;

    private RepositoryItemButtonEdit mButtonEditor;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="VTimestampSettingsPresenter"/> class.
    /// </summary>
    /// <param name="settings">VTimestamp settings.</param>
    public VTimestampSettingsPresenter(VTimestampSettings settings)
    {
      mSettings = settings;

      // The mode is read once here, so the button's enabled state and click handler stay as the
      // constructor set them even if the mode later changes, while ToString reads the current mode
      // on every call.
      mUnused = mSettings.TimeStampMode == TimestampMode.Unused;

      mButtonEditor = new RepositoryItemButtonEdit();
      mButtonEditor.TextEditStyle = TextEditStyles.HideTextEditor;

      if (mUnused)
      {
        mButtonEditor.Buttons[0].Enabled = false;
      }
      else
      {
        mButtonEditor.Buttons[0].Enabled = true;
        // The click handler is attached only when the mode is not Unused, so the disabled button
        // never opens the dialog.
        mButtonEditor.ButtonClick += mButtonEditor_ButtonClick;
      }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Disposes the VTimestampSettingsPresenter instance.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Disposes the VTimestampSettingsPresenter if disposing is <see langword="true"/>.
    /// </summary>
    /// <param name="disposing">If <see langword="true"/> the VTimestampSettingsPresenter will be disposed.</param>
    protected virtual void Dispose(bool disposing)
    {
      // After disposal mSettings is null, so IsDefault, Reset and ToString throw
      // NullReferenceException if called.
      mSettings = null;

      if (mButtonEditor != null)
      {
        // Removing a handler that was never added does nothing, so this is fine for presenters
        // built in Unused mode.
        mButtonEditor.ButtonClick -= this.mButtonEditor_ButtonClick;
        mButtonEditor.Dispose();
        mButtonEditor = null;
      }
    }

    #endregion

    #region Public

    /// <summary>
    /// Checks if current settings are the default settings.
    /// </summary>
    /// <returns>
    /// <see langword="true"/> if current settings are the default settings.
    /// </returns>
    public bool IsDefault()
    {
      // TimeStampTicks is not compared, so only these four values decide whether the settings
      // count as default.
      return
      (mSettings.TimeStampMode == mSettings.DefaultTimeStampMode) &&
      (mSettings.TimeStampOperatorDiv == mSettings.DefaultTimeStampOperatorDiv) &&
      (mSettings.EnableDriftCompensation == mSettings.DefaultEnableDriftCompensation) &&
      (mSettings.TimeSyncResponseDelay == mSettings.DefaultTimeSyncResponseDelay);
    }

    /// <summary>
    /// Resets the current settings to the default settings.
    /// </summary>
    public void Reset()
    {
      mSettings.TimeStampMode = mSettings.DefaultTimeStampMode;
      mSettings.TimeStampOperatorDiv = mSettings.DefaultTimeStampOperatorDiv;
      mSettings.EnableDriftCompensation = mSettings.DefaultEnableDriftCompensation;
      mSettings.TimeSyncResponseDelay = mSettings.DefaultTimeSyncResponseDelay;
      // Marks the configuration as changed even when the values were already the defaults.
      XCPConfigurator.Application.VCallbackProvider.Instance.SetDirty();

    }


    #endregion

    #region Private

    /// <summary>
    /// Handles the ButtonClick event of mButtonEditor.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Ein <see cref="ButtonPressedEventArgs"/>-Objekt, das die Click-Ereignisdaten enthält.</param>
    private void mButtonEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      VTimestampSettingsDialog dialog = new VTimestampSettingsDialog(mSettings);

      DialogResult result = dialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        // The sender is the button editor control inside the grid; when it cannot be cast to
        // Control or no grid is found, the row is not refreshed.
        VGridControlBase gridControl = Utilities.VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);
        if (gridControl != null)
        {
          // Closing the active editor before refreshing lets the row redraw its summary from the
          // changed settings.
          gridControl.CloseEditor();
          gridControl.Refresh();
        }
      }
    }


    #endregion

    #region Properties

    /// <summary>
    /// Gets an editor instance.
    /// </summary>
    public RepositoryItem Editor
    {
      get
      {
        return mButtonEditor;
      }
    }

    #endregion
    

    #region object Member


    /// <summary>
    /// Creates a <see cref="T:System.String">System.String</see> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String">System.String</see> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      if (mSettings.TimeStampMode == TimestampMode.Unused)
      {
        return "Not available";
      }
      else if (mSettings.TimeStampMode == TimestampMode.Off)
      {
        return "False";
      }
      else
      {
        int unit = mSettings.GetUnitNumber();

        bool mulDiv = mSettings.TimeStampOperatorDiv;
        int ticks = mSettings.TimeStampTicks;

        // When TimeStampOperatorDiv is true the resolution is unit / ticks with integer division,
        // so unit 1000 and ticks 3 show 333; otherwise it is unit * ticks, so 1000 and 3 show
        // 3000. A ticks value of zero throws DivideByZeroException in the divide case.
        return
          "Resolution: " + ((mulDiv) ? (unit / ticks) : (unit * ticks)).ToString() + mSettings.GetUnitString() + "|" +
          "Drift Comp.: " + mSettings.EnableDriftCompensation.ToString() + "|" +
          "Resp. Delay: " + mSettings.TimeSyncResponseDelay.ToString();
      }
    }

    #endregion
  }
}
