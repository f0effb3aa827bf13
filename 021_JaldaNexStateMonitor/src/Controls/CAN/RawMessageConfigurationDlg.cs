using System.Collections.Generic;

namespace JaldaNex.StateMonitor.Controls.CAN
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using JaldaNex.StateMonitor.Resources;
  using JaldaNex.StateMonitor.Interfaces;
  using JaldaNex.StateMonitor.Utils;

  public partial class RawMessageConfigurationDlg : Form
  {
    #region Properties
    [Browsable(false)]
    public uint     ID_1        { get; private set; }
    [Browsable(false)]
    public uint     ID_2        { get; private set; }
    [Browsable(false)]
    public uint     Channel     { get; private set; }
    #endregion

    #region Constructors
    public  RawMessageConfigurationDlg()
    {
      InitializeComponent();

      // Initialise values for parsing CAN Ids in case they are the same.
      ID_1                          = 0;
      ID_2                          = 0;
      Channel                       = 0;
      mErrorProvider.BlinkStyle     = ErrorBlinkStyle.NeverBlink;
      mErrorProvider.SetIconAlignment(mTextBoxIDs, ErrorIconAlignment.MiddleLeft);
      mErrorProvider.SetIconAlignment(mComboBoxNetworks, ErrorIconAlignment.MiddleLeft);
      
      // Preselect the first channel. With no CAN channels configured the ID box is read-only,
      // because no valid selection could follow.
      Load                          += (o, s) => { mComboBoxNetworks.SelectedIndex = mComboBoxNetworks.Items.Count > 0 ? 0 : -1; mTextBoxIDs.ReadOnly = mComboBoxNetworks.Items.Count==0; };
      // The designer gives the OK button DialogResult.OK, so the form would close on any click.
      // Setting None here keeps the dialog open when the input fails validation.
      mButtonOK.Click               += (o, s) => { if(!ValidateInput()) { this.DialogResult = DialogResult.None; } };
    }
    #endregion

    #region Internal Methods
    internal void Init(IStateMonitor sm)
    {
      List<ChannelNetworkPresenter>   list = new List<ChannelNetworkPresenter>();

      // Channels are numbered from 1 up to and including the count.
      for (int i = 1; i <= sm.Application.Configuration.GetChannels(JaldaNex.BusType.CAN); i++)
      {
        string  networkName = sm.Application.Configuration.GetNetworkName(new JaldaNex.ApplicationChannel((uint)i, JaldaNex.BusType.CAN));
        list.Add(new ChannelNetworkPresenter((uint)i, networkName));
      }
      mComboBoxNetworks.Items.AddRange(list.ToArray());
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// This metod validates if the input given is correct.
    /// </summary>
    /// <returns>True if the CAN id and network name are good, otherwise false.</returns>
    private bool ValidateInput()
    {
        mErrorProvider.SetError(mTextBoxIDs, string.Empty);
        mErrorProvider.SetError(mComboBoxNetworks, string.Empty);
        bool valid = true;

        List<uint> parsedCANIds = Parser.ParseCANIds(mTextBoxIDs.Text);

        // Validate CAN Id.
        if (parsedCANIds.Count == 0 || mComboBoxNetworks.Items.Count == 0)
        {
            // This message is also shown on the ID box when no channel is configured.
            mErrorProvider.SetError(mTextBoxIDs, "Use the \"0x\" prefix for hexadecimal value(s), the \"x\" postfix for extended format. Write \"-\" or \"..\" to separate range of ids.");
            valid = false;
            return valid;
        }
        else if (!ValidateParsedCANIds(parsedCANIds))
        {
            return false;
        }

        ID_1 = parsedCANIds[0];
        if (parsedCANIds.Count == 2)
        {
            ID_2 = parsedCANIds[1];
        }

        // Validate CAN channel.
        ChannelNetworkPresenter p = mComboBoxNetworks.SelectedItem as ChannelNetworkPresenter;
        if (p == null)
        {
            mErrorProvider.SetError(mComboBoxNetworks, "Please select a configured CAN channel!");
            return false;
        }
        else
        {
          this.Channel = p.Channel;
          this.DialogResult = DialogResult.OK;
        }
      
      return valid;
    }

    /// <summary>
    /// This method handles the special error cases for extended IDs. A standard id above 0x7FF without the extended postfix is an error.
    /// </summary>
    /// <param name="parsedCANIds">A list of parsed CAN id from text box input.</param>
    /// <returns>True if no error found, otherwise false and error in textbox.</returns>
    private bool ValidateParsedCANIds(List<uint> parsedCANIds)
    {
        // The raw text is read because the parsed values no longer carry the extended suffix.
        string caninputString = mTextBoxIDs.Text;

        /// Remove white spaces.
        caninputString = caninputString.Replace(" ", string.Empty);

        /// Split on special symbols.
        string[] specialSymbols = { "-", ".." };
        // "0x100-0x1FFx" gives two pieces. RemoveEmptyEntries drops empty pieces left by the
        // separators.
        string[] canInputSplit = caninputString.Split(specialSymbols, StringSplitOptions.RemoveEmptyEntries);

        /// If we have cases like 0xDADA-DADA, we get two elements in the array after the split.
        if (canInputSplit.Length == parsedCANIds.Count)
        {
            // Piece i of the split text is taken as the source of parsed id i. The suffix check is
            // done only when the two counts match.
            for (int i = 0; i < parsedCANIds.Count; i++)
            {
                bool isExtended = false;
                /// Extended ids has the X or x suffix.
                if (canInputSplit[i].EndsWith("x") || canInputSplit[i].EndsWith("X"))
                {
                    isExtended = true;
                }
                /// Not extended.
                if (!isExtended)
                {
                    /// Check for id range.
                    if (parsedCANIds[i] < 0 || parsedCANIds[i] > 0x7FF)
                    {
                        // For example, "0x800" without the suffix is rejected, while "0x800x"
                        // passes as extended.
                        mErrorProvider.SetError(mTextBoxIDs, Strings.STR_EXTENDED_ID_ERROR);
                        return false;
                    }
                }
            }
        }
        return true;
    }
    #endregion

    #region Static Methods
    static internal bool ConfigureRawMessages(IStateMonitor sm, out uint id1, out uint id2, out uint channel)
    {
        // The out values are 1 when the dialog is cancelled. Use them only when the method returns
        // true.
        id1 = id2 = channel = 1;

        RawMessageConfigurationDlg  dlg_rw = new RawMessageConfigurationDlg();
        dlg_rw.Init(sm);

        // OK is returned only after ValidateInput passed, because the click handler resets invalid
        // attempts to None.
        if (dlg_rw.ShowDialog() == DialogResult.OK)
        {
            id1 = dlg_rw.ID_1;
            id2 = dlg_rw.ID_2;
            channel = dlg_rw.Channel;
            return true;
        }
        return false;
    }
    #endregion
  }
}
