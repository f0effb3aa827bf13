/*
 * Scans a binlog file in the background for sensor system variables of one protocol and lets the
 * user pick one by clicking it in the list. On load a BinlogParser is created, its progress,
 * found, complete and failed events are subscribed, and the async scan starts. Each handler hands
 * its work to UIThreadInvoke before touching controls. Clicking an item stores its text as the
 * chosen sensor name and closes with OK. An empty result or a failure shows a message box and
 * closes, and closing always unsubscribes and cancels any parser.
 */
using System;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
  internal partial class BinlogBrowser : SizePersistingForm
  {
    #region Member Variables

    private readonly string mFileName;
    private readonly IHelpPresenter mHelpPresenter;
    private readonly SensorTypes mProtocolType;
    private BinlogParser mParser;

    #endregion

    /// <summary>
    /// Holds the current source passed to the constructor and changes only when an item is picked,
    /// so after Cancel callers read the original value.
    /// </summary>
    public string StimulationDataSourceSensorName { get; private set;}

    #region Constructor, Destructor

    public BinlogBrowser(string fileName, SensorTypes protocol, string curSource, IHelpPresenter helpPresenter)
    {
      InitializeComponent();
      StimulationDataSourceSensorName = curSource;
      mHelpPresenter = helpPresenter;

      mFileName = fileName;
      mProtocolType = protocol;
    }

    #endregion

    #region Private Methods

    private void AutoSizeColumns()
    {
      mLstItems.Columns[0].Width = mLstItems.ClientSize.Width - 1;
    }

    private void BeginScan()
    {
      // Handlers are attached before GetSensorSysvarsAsync is called so that results and progress
      // from the start of the scan reach the form.
      mParser = new BinlogParser(mFileName);
      mParser.ProgressChanged += OnProgressChanged;
      mParser.OnVariableFound += OnVariableFound;
      mParser.OperationComplete += OnOperationComplete;
      mParser.OperationFailed += OnOperationFailed;
      mParser.GetSensorSysvarsAsync(mProtocolType);
    }

    private void HandleScanComplete()
    {
      mProgress.Value = 0;
      // No items after completion means the file held no matching variables, so the user is told
      // and the dialog closes.
      if (mLstItems.Items.Count == 0)
      {
        MessageBox.Show(LocalizedStrings.MsgNoVariablesFoundInBlf, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        Close();
      }
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      if (mParser != null)
      {
        // Handlers are detached before Cancel so late events from the scan do not update a form
        // that is closing.
        mParser.ProgressChanged -= OnProgressChanged;
        mParser.OnVariableFound -= OnVariableFound;
        mParser.OperationComplete -= OnOperationComplete;
        mParser.OperationFailed -= OnOperationFailed;
        mParser.Cancel();
      }
    }

    private void OnHoverListItemSelected(ListViewItem item)
    {
      StimulationDataSourceSensorName = item.Text;
      DialogResult = DialogResult.OK;
      Close();
    }
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
      {
        mHelpPresenter.ShowHelpPage(HelpPages.BinlogBrowserDialog);
      }
    }

    private void OnLoad(object sender, EventArgs e)
    {
      BeginScan();
      AutoSizeColumns();
    }

    private void OnMBtnhelpClick(object sender, EventArgs e)
    {
      // The help button reuses the F1 key path, so both open the same help page.
      OnKeyDown(this, new KeyEventArgs(Keys.F1));
    }

    private void OnOperationComplete()
    {
      this.UIThreadInvoke(HandleScanComplete);
    }

    private void OnOperationFailed(Exception exception)
    {
      this.UIThreadInvoke(() =>
                                 {
                                   MessageBox.Show(exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                   Close();
                                 });
    }

    private void OnProgressChanged(int progress)
    {
      this.UIThreadInvoke(() =>
                                 {
                                   mProgress.Value = progress;
                                 });
    }

    private void OnVariableFound(string sysvarName)
    {
      this.UIThreadInvoke(() =>
                                 {
                                   mLstItems.Items.Add(new ListViewItem(sysvarName));
                                 });
    }

    #endregion
  }
}
