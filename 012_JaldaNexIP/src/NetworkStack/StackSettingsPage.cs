/*
 * Backs a settings page that shows and edits one channel's network stack setup: its MAC address,
 * IPv4 and IPv6 enablement, address method, address lists, standard gateways and MTU. ReloadData
 * must run first, because it binds the page to a stack and channel configuration and fills every
 * control; StoreData later writes the validated values back. Field-level Validating events go to
 * ControlValidating and grid cells go to the two cell validators, while UpdateControls is the one
 * place that sets what is enabled, shown or hidden from the enabled boxes, the chosen address
 * method and the database flag. mErrorProvider carries input errors and mInfoProvider carries
 * notes such as database-owned values, and the two are never left set on the same control after a
 * failed parse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using JaldaNex.IP.Properties;
using JaldaNex.IP.source.NetworkStack;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using Vector.Common.Forms;
using DevExpress.XtraEditors.Controls;


namespace JaldaNex.IP.NetworkStack
{
  public partial class StackSettingsPage : UserControl
  {
    #region Private Fields
    /// <summary>
    /// Stack-wide settings from the last ReloadData; the gateway addresses and channel count come
    /// from here, and StoreData writes gateways back into the configuration it is handed.
    /// </summary>
    private NetworkStackConfiguration mStackConfig;
    /// <summary>
    /// Channel being edited, set by ReloadData; every handler and StoreData read and write this
    /// object, so none of them may run before ReloadData.
    /// </summary>
    private NetworkStackChannelConfiguration mChannelConfiguration;
    /// <summary>
    /// Working copy of the stack's IPv4 gateway, replaced on each successful field validation and
    /// shown again by UpdateIpv4StandardGateway; null means no gateway is set.
    /// </summary>
    private IPv4Address mIPv4StandardGatewayAddress = null;
    private IPv6Address mIPv6StandardGatewayAddress = null;
    /// <summary>
    /// Channel count of the application; when above 1 the gateway labels get an info note.
    /// </summary>
    private int mChannelCount = 0;

    /// <summary>
    /// Read by the grid's CustomRowFilter; hideText filters out every row, so the grid shows as
    /// empty without its list being changed.
    /// </summary>
    private TextVisibility mIPv4GridControlVisibility = TextVisibility.showText;
    private TextVisibility mIPv6GridControlVisibility = TextVisibility.showText;

    /// <summary>
    /// Passed to the Update* helpers to say whether their input controls accept edits.
    /// </summary>
    private enum ControlState
    {
      enabled,
      disabled
    };

    /// <summary>
    /// Passed to the Update* helpers to say whether values are shown or blanked.
    /// </summary>
    private enum TextVisibility
    {
      showText,
      hideText
    };

    /// <summary>
    /// Maps each IPv4 method to its display text and is the combo box's data source; the order of
    /// the Add calls sets the list position of each entry.
    /// </summary>
    private Dictionary<VAdapterConfigMethod, String> mAdapterConfigMethods = new Dictionary<VAdapterConfigMethod,string>();
    /// <summary>
    /// Same mapping for the IPv6 methods, with only manual and DHCP entries.
    /// </summary>
    private Dictionary<VAdapterConfigMethodV6, String> mAdapterConfigMethodsV6 = new Dictionary<VAdapterConfigMethodV6,string>();
    #endregion
    #region Constructor
    /// <summary>
    /// Builds the designer controls, hooks the DX error icon lookup and binds both method combo
    /// boxes to their dictionaries.
    /// </summary>
    public StackSettingsPage()
    {
      InitializeComponent();
      // Lets DX error providers draw icons from this page's own image list.
      DXErrorProvider.GetErrorIcon += new DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventHandler(DXErrorProvider_GetErrorIcon);

      // V4

      mAdapterConfigMethods.Add(VAdapterConfigMethod.kManual, Properties.Resources.AdapterConfigMethodManual);
      // Entry order matters: UpdateControls casts the combo's SelectedIndex to the enum, so each
      // entry's position must match its enum value.
      mAdapterConfigMethods.Add(VAdapterConfigMethod.kDHCP, Properties.Resources.AdapterConfigMethodDHCP);
      mAdapterConfigMethods.Add(VAdapterConfigMethod.kDHCPPreassigned, Properties.Resources.AdapterConfigMethodDHCPPreassigned);
      mAdapterConfigMethods.Add(VAdapterConfigMethod.kRFC3927, Properties.Resources.AdapterConfigMethodRFC3927);

      // Wrapping the dictionary in a BindingSource lets the combo box list its KeyValuePair
      // entries.
      BindingSource source = new BindingSource(mAdapterConfigMethods, null);
      mIPv4AddrConfigSelectBox.DataSource = source;
      // Value is the shown text and Key the enum, so SelectedValue yields and accepts a
      // VAdapterConfigMethod.
      mIPv4AddrConfigSelectBox.DisplayMember = "Value";
      mIPv4AddrConfigSelectBox.ValueMember = "Key";

      // V6

      mAdapterConfigMethodsV6.Add(VAdapterConfigMethodV6.kManual, Properties.Resources.AdapterConfigMethodManual);
      // The IPv6 list position is cast the same way in UpdateControls, so these two entries must
      // stay in enum order.
      mAdapterConfigMethodsV6.Add(VAdapterConfigMethodV6.kDHCP, Properties.Resources.AdapterConfigMethodDHCP);

      BindingSource sourceV6 = new BindingSource(mAdapterConfigMethodsV6, null);
      mIPv6AddrConfigSelectBox.DataSource = sourceV6;
      mIPv6AddrConfigSelectBox.DisplayMember = "Value";
      mIPv6AddrConfigSelectBox.ValueMember = "Key";
    }
    #endregion
    #region General Methos

    /// <summary>
    /// Binds the page to a configuration and channel, copies their values into controls, sets info
    /// icons for database-owned values and finally decides group visibility from the stack type and
    /// selection.
    /// </summary>
    public void ReloadData(NetworkStackConfiguration configuration, NetworkStackChannelConfiguration channelConfiguration)
    {
      mStackConfig = configuration;
      mChannelConfiguration = channelConfiguration;

      // Gateways are cached locally so validation can edit them without touching the configuration
      // until StoreData.
      mIPv4StandardGatewayAddress = configuration.IPv4StandardGatewayAddress;
      mIPv6StandardGatewayAddress = configuration.IPv6StandardGatewayAddress;
      mChannelCount = configuration.ApplicationChannelCount;


      // The radio label is a format string that receives the adapter's hardware MAC address.
      mUseAdapterMacAddressButton.Text = String.Format(JaldaNex.IP.Properties.Resources.UseHardwareMacAddressLabel, mChannelConfiguration.HardwareMacAddress);
      mUseAdapterMacAddressButton.Checked = mChannelConfiguration.UseHardwareMacAddress;
      mUseManualMacAddressButton.Checked = !mChannelConfiguration.UseHardwareMacAddress;
      mMacAddressTextBox.Text = mChannelConfiguration.MacAddress.ToString();

      // With the hardware MAC chosen, the editable MAC box stays locked until the manual radio's
      // CheckedChanged handler enables it.
      if (mUseManualMacAddressButton.Checked == false)
      {
        mMacAddressTextBox.Enabled = false;
      }
      else
      {
        mManualMacAddressTextBox.Enabled = !mChannelConfiguration.MacAddress.ConfiguredByDatabase;
      }
      
      mManualMacAddressTextBox.Text = mChannelConfiguration.MacAddress.ToString();
      // Info priority for the MAC boxes: address in use wins, then database-owned (only when
      // manual is chosen), then multicast, otherwise the note is cleared.
      if (NetworkStackDialog.AddressAlreadyInUse(mChannelConfiguration.MacAddress))
      {
        // The adapter-group box only shows the in-use note when its manual radio is active, but
        // the node-stack box always shows it.
        if (mUseManualMacAddressButton.Checked)
        {
          mInfoProvider.SetIconAlignment(mMacAddressTextBox, ErrorIconAlignment.MiddleLeft);
          mInfoProvider.SetError(mMacAddressTextBox,JaldaNex.IP.Properties.Resources.AddressAlreadyInUse);
        }
        mInfoProvider.SetIconAlignment(mManualMacAddressTextBox, ErrorIconAlignment.MiddleLeft);
        mInfoProvider.SetError(mManualMacAddressTextBox, JaldaNex.IP.Properties.Resources.AddressAlreadyInUse);
      }
      else
      {
        if (mUseManualMacAddressButton.Checked && mChannelConfiguration.MacAddress.ConfiguredByDatabase)
        {
          mInfoProvider.SetIconAlignment(mManualMacAddressTextBox, ErrorIconAlignment.MiddleLeft);
          mInfoProvider.SetError(mManualMacAddressTextBox, JaldaNex.IP.Properties.Resources.AddressConfiguredByDatabase);
        }
        else
          if (mChannelConfiguration.MacAddress.IsMulticast())
          {
            mInfoProvider.SetIconAlignment(mManualMacAddressTextBox, ErrorIconAlignment.MiddleLeft);
            mInfoProvider.SetError(mManualMacAddressTextBox, JaldaNex.IP.Properties.Resources.MulticastAddressNoAllowed);
          }
          else
          {
            mInfoProvider.SetError(mManualMacAddressTextBox, String.Empty);
          }

        mInfoProvider.SetError(mMacAddressTextBox, String.Empty);
      }

      // IPv4
      mIPv4EnabledBtn.Checked = mChannelConfiguration.IPv4Enabled;
      mIPv4EnabledBtn.Enabled = !mChannelConfiguration.ConfiguredByDatabase;
      // SelectedValue works because the combo's ValueMember is the enum key from the constructor's
      // dictionary.
      mIPv4AddrConfigSelectBox.SelectedValue = mChannelConfiguration.AdapterConfigMethod;

      if (mIPv4StandardGatewayAddress != null)
      {
        mIPv4StandardGatewayTextBox.Text = mIPv4StandardGatewayAddress.ToString();
      }
      else
      {
        mIPv4StandardGatewayTextBox.Text = String.Empty;
      }

      // Each address row is given the stack and channel it belongs to before the grid binds to the
      // list.
      foreach (NetworkStackAddress address in mChannelConfiguration.IPv4Addresses)
      {
        address.StackConfiguration = mStackConfig;
        address.ChannelConfiguration = mChannelConfiguration;
      }
      mIPv4GridControl.DataSource = mChannelConfiguration.IPv4Addresses;

      // Selects the first row on a fresh load so the remove button can become enabled; an empty
      // list leaves no selection.
      if (mIPv4GridView.SelectedRowsCount == 0 && mIPv4GridView.RowCount > 0)
      {
        mIPv4GridView.SelectRow(0);
      }

      // IPv6
      mIpv6EnabledBtn.Checked = mChannelConfiguration.IPv6Enabled;
      mIpv6EnabledBtn.Enabled = !mChannelConfiguration.ConfiguredByDatabase;
      mIPv6AddrConfigSelectBox.SelectedValue = mChannelConfiguration.AdapterConfigMethodV6;

      if (mIPv6StandardGatewayAddress != null)
      {
        mIPv6StandardGatewayTextBox.Text = mIPv6StandardGatewayAddress.ToString();
      }
      else
      {
        mIPv6StandardGatewayTextBox.Text = String.Empty;
      }

      foreach (NetworkStackAddress address in mChannelConfiguration.IPv6Addresses)
      {
        address.StackConfiguration = mStackConfig;
        address.ChannelConfiguration = mChannelConfiguration;
      }
      mIPv6GridControl.DataSource = mChannelConfiguration.IPv6Addresses;

      if (mIPv6GridView.SelectedRowsCount == 0 && mIPv6GridView.RowCount > 0)
      {
        mIPv6GridView.SelectRow(0);
      }

      // A database-owned MTU cannot be edited and gets an info note on its label rather than the
      // text box.
      mMtuText.Enabled = !mChannelConfiguration.Mtu.ConfiguredByDatabase;
      mMtuText.Text = mChannelConfiguration.Mtu.Value.ToString();
      if (mChannelConfiguration.Mtu.ConfiguredByDatabase)
      {
        mInfoProvider.SetIconAlignment(mMtuLabel, ErrorIconAlignment.MiddleLeft);
        mInfoProvider.SetError(mMtuLabel, JaldaNex.IP.Properties.Resources.AddressConfiguredByDatabase);
      }
      else
      {
        mInfoProvider.SetError(mMtuLabel, String.Empty);
      }

      // Runs after all values are loaded, because it reads the enabled boxes, method selection and
      // gateway copies set above.
      UpdateControls();

      // ------
      // IPv4, IPv6
      // ------
      bool networkStackConfigVisible = (configuration.StackType == StackType.NodeNetworkStack && configuration.StackSelection == StackSelection.NodeNetworkStack)
                                       || (configuration.StackType == StackType.CANwinNetworkStack && configuration.StackSelection == StackSelection.CANwinNetworkStack);

      // The IP groups only show when the stack type matches the selected stack, for either the
      // node stack or the CANwin stack.
      mIPv6Group.Visible = networkStackConfigVisible;
      mIPv4Group.Visible = networkStackConfigVisible;

      if (mChannelConfiguration.ConfiguredByDatabase)
      {
        // The database note goes on the groups' Group child so it appears next to the group
        // header.
        mInfoProvider.SetIconAlignment(mIPv4Group.Group, ErrorIconAlignment.MiddleLeft);
        mInfoProvider.SetIconAlignment(mIPv6Group.Group, ErrorIconAlignment.MiddleLeft);
        mInfoProvider.SetError(mIPv4Group.Group, JaldaNex.IP.Properties.Resources.IPSettingsConfiguredByDatabase);
        mInfoProvider.SetError(mIPv6Group.Group, JaldaNex.IP.Properties.Resources.IPSettingsConfiguredByDatabase);
      }
      else
      {
        mInfoProvider.SetError(mIPv4Group.Group, String.Empty);
        mInfoProvider.SetError(mIPv6Group.Group, String.Empty);
      }

      // Show CANwin network stack
      mWindowsStackGroup.Visible = (configuration.StackSelection == StackSelection.WindowsNetworkStack);
      // The CANwin info group appears only for a node-type stack that has the CANwin stack
      // selected.
      mCANwinStackGroup.Visible = (configuration.StackType == StackType.NodeNetworkStack && configuration.StackSelection == StackSelection.CANwinNetworkStack);

      // VLAN channels hide the MAC and MTU groups entirely.
      if (channelConfiguration is VlanConfiguration)
      {
        mEthernetGroup1.Visible = false;
        mEthernetGroup2.Visible = false;
        mAdvancedGroup.Visible = false;
      }
      else
      {
        // Ethernet group 1 holds the hardware/manual radio pair for non-node stacks, group 2 holds
        // a single manual MAC box for node stacks; StoreData reads from the matching box.
        mEthernetGroup1.Visible = (networkStackConfigVisible && !(configuration.StackType == StackType.NodeNetworkStack));
        mEthernetGroup2.Visible = (networkStackConfigVisible && configuration.StackType == StackType.NodeNetworkStack);
        mAdvancedGroup.Visible = networkStackConfigVisible;
      }
      


    }


    /// <summary>
    /// Writes the page back only when every child control validates; returns false and changes
    /// nothing if any Validating handler cancels.
    /// </summary>
    public bool StoreData(NetworkStackConfiguration configuration, NetworkStackChannelConfiguration channelConfiguration)
    {
      // ValidateChildren raises each child's Validating event, which reaches ControlValidating, so
      // the parses below are expected to succeed.
      if (this.ValidateChildren() == true && this.Validate() == true)
      {        
        try
        {          
          if (configuration.StackType != StackType.NodeNetworkStack)
          {
            // ParseMac yields a new address object, so the database flag is saved first and copied
            // onto the new object.
            Boolean isConfiguredByDatabase = mChannelConfiguration.MacAddress.ConfiguredByDatabase;
            mChannelConfiguration.MacAddress = MacAddress.ParseMac(mMacAddressTextBox.Text, false);
            mChannelConfiguration.MacAddress.ConfiguredByDatabase = isConfiguredByDatabase;
            // Only non-node stacks offer the hardware choice; node stacks keep the existing
            // UseHardwareMacAddress value.
            mChannelConfiguration.UseHardwareMacAddress = mUseAdapterMacAddressButton.Checked;
          }
          else
          {
            Boolean isConfiguredByDatabase = mChannelConfiguration.MacAddress.ConfiguredByDatabase;
            mChannelConfiguration.MacAddress = MacAddress.ParseMac(mManualMacAddressTextBox.Text, false);
            mChannelConfiguration.MacAddress.ConfiguredByDatabase = isConfiguredByDatabase;
          }

          mChannelConfiguration.IPv4Enabled = mIPv4EnabledBtn.Checked;
          mChannelConfiguration.IPv6Enabled = mIpv6EnabledBtn.Checked;
          // SelectedValue holds the enum key bound in the constructor, so this cast recovers the
          // method directly.
          mChannelConfiguration.AdapterConfigMethod = (VAdapterConfigMethod)mIPv4AddrConfigSelectBox.SelectedValue;
          mChannelConfiguration.AdapterConfigMethodV6 = (VAdapterConfigMethodV6)mIPv6AddrConfigSelectBox.SelectedValue;

          // Gateways are stack-wide, so they are written to configuration, not the channel; a
          // gateway owned by the database is never overwritten.
          foreach (NetworkStackChannelConfiguration channel in configuration.Channels)
          {
            if (mIPv4EnabledBtn.Checked)
            {
              // Overwrites only when no gateway exists yet or the existing one is not from the
              // database; a disabled IPv4 box leaves the gateway as it was.
              if ((configuration.IPv4StandardGatewayAddress == null)
                  || (configuration.IPv4StandardGatewayAddress != null && !configuration.IPv4StandardGatewayAddress.ConfiguredByDatabase))
              {
                configuration.IPv4StandardGatewayAddress = IPv4Address.ParseIPv4(mIPv4StandardGatewayTextBox.Text, false, 1);
              }
            }
            if (mIpv6EnabledBtn.Checked)
            {
              if ((configuration.IPv6StandardGatewayAddress == null)
                  || (configuration.IPv6StandardGatewayAddress != null && !configuration.IPv6StandardGatewayAddress.ConfiguredByDatabase))
              {
                configuration.IPv6StandardGatewayAddress = IPv6Address.ParseIPv6(mIPv6StandardGatewayTextBox.Text, false, 1);
              }
            }
          }

          // The MTU was range-checked in ControlValidating, so values up to 1500 reach this line.
          mChannelConfiguration.Mtu.Value = UInt32.Parse(mMtuText.Text);
        }
        catch (FormatException)
        {
          // never thrown, since validation happens by an already attached control validation event handler
        }
        // True is returned whenever validation passed, even if the try block was left by the
        // catch.
        return true;
      }
      return false;
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Shared Validating handler for the MAC boxes, gateway boxes and MTU box; it parses the
    /// sender's text, and a FormatException flags the control and cancels so StoreData's
    /// ValidateChildren fails.
    /// </summary>
    private void ControlValidating(object sender, CancelEventArgs cancelArg)
    {
      // Set just before each parse so that a failing parse reports the hint for the right field.
      string inputExpectation = "";
      try
      {

        if (sender == mMacAddressTextBox)
        {
          inputExpectation = JaldaNex.IP.Properties.Resources.AddressExpectMacId;
          // Swaps the parsed MAC into the channel only long enough for the in-use check, then
          // restores the previous address, so validation alone never changes the stored MAC.
          MacAddress oldAddress = mChannelConfiguration.MacAddress;
          mChannelConfiguration.MacAddress = MacAddress.ParseMac(mMacAddressTextBox.Text, false);
          mChannelConfiguration.MacAddress.ConfiguredByDatabase = oldAddress.ConfiguredByDatabase;
          NetworkStackDialog.CheckAndShowAddressUsage(mChannelConfiguration.MacAddress, mInfoProvider, (Control)sender);
          mChannelConfiguration.MacAddress = oldAddress;
        }

        if (sender == mManualMacAddressTextBox)
        {
          inputExpectation = JaldaNex.IP.Properties.Resources.AddressExpectMacId;
          MacAddress oldAddress = mChannelConfiguration.MacAddress;
          mChannelConfiguration.MacAddress = MacAddress.ParseMac(mManualMacAddressTextBox.Text, false);
          mChannelConfiguration.MacAddress.ConfiguredByDatabase = oldAddress.ConfiguredByDatabase;
          NetworkStackDialog.CheckAndShowAddressUsage(mChannelConfiguration.MacAddress, mInfoProvider, (Control)sender);
          mChannelConfiguration.MacAddress = oldAddress;
        }

        if (sender == mIPv4StandardGatewayTextBox)
        {
          // A database-owned gateway is not parsed, so its box never fails validation.
          if (mIPv4StandardGatewayAddress == null || (mIPv4StandardGatewayAddress != null && !mIPv4StandardGatewayAddress.ConfiguredByDatabase))
          {
            inputExpectation = JaldaNex.IP.Properties.Resources.AddressExpectIPv4;
            // A valid entry replaces the local copy, and UpdateControls then re-shows it in
            // normalized form.
            mIPv4StandardGatewayAddress = IPv4Address.ParseIPv4(mIPv4StandardGatewayTextBox.Text, false, 1);
            UpdateControls();
          }
        }

        if (sender == mIPv6StandardGatewayTextBox)
        {
          if (mIPv6StandardGatewayAddress == null || (mIPv6StandardGatewayAddress != null && !mIPv6StandardGatewayAddress.ConfiguredByDatabase))
          {
            inputExpectation = JaldaNex.IP.Properties.Resources.AddressExpectIPv6;
            mIPv6StandardGatewayAddress = IPv6Address.ParseIPv6(mIPv6StandardGatewayTextBox.Text, false, 1);
            UpdateControls();
          }
        }

        if (sender == mMtuText)
        {
          inputExpectation = JaldaNex.IP.Properties.Resources.MtuExpectNumber;
          // Parse failures and values above 1500 both land in the catch, e.g. 1400 passes while
          // 1600 fails with the MTU hint.
          UInt32 mtuValue = UInt32.Parse(mMtuText.Text);
          if (mtuValue > 1500)
          {
            throw new FormatException();
          }
          // Unlike the other fields, a valid MTU is written straight to the channel during
          // validation.
          mChannelConfiguration.Mtu.Value = mtuValue;
          UpdateControls();
        }

        // Reached only when nothing above threw, so any earlier error icon on this control is
        // cleared.
        mErrorProvider.SetError((Control)sender, "");
        cancelArg.Cancel = false;

      }
      catch (FormatException)
      {
        // Clears the info note before setting the error so that only the error icon shows for this
        // control.
        mInfoProvider.SetError((Control)sender, String.Empty);
        mErrorProvider.SetError((Control)sender, inputExpectation);
        cancelArg.Cancel = true;
      }

    }


    /// <summary>
    /// Opens the IPv4 dialog and, on OK, appends the address and makes it the only selected and
    /// focused row.
    /// </summary>
    private void OnAddIPv4Address(object sender, EventArgs e)
    {
      V4AddressDialog dialog = new V4AddressDialog(this.mStackConfig, mChannelConfiguration);
      if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
      {
        mChannelConfiguration.IPv4Addresses.Add(new NetworkStackAddress(dialog.IPv4Address.Address, mStackConfig, mChannelConfiguration));

        mIPv4GridView.ClearSelection();
        // The new row is last, and because sorting is turned off in the grid, the list index Count
        // - 1 is also its row handle.
        mIPv4GridView.SelectRow(mChannelConfiguration.IPv4Addresses.Count - 1);
        mIPv4GridView.FocusedRowHandle = (mChannelConfiguration.IPv4Addresses.Count - 1);
      }
    }

    /// <summary>
    /// Removes every selected IPv4 row except database-owned ones, then reselects near the first
    /// removed position and refreshes button state.
    /// </summary>
    private void OnRemoveIPv4Address(object sender, EventArgs e)
    {
      // Rows are collected before removal because removing while reading row indices would shift
      // the later indices.
      List<NetworkStackAddress> selectedAddresses = new List<NetworkStackAddress>();
      int selectedRow = -1;
      foreach (int row in mIPv4GridView.GetSelectedRows())
      {
        if (selectedRow == -1)
        {
          selectedRow = row;
        }
        selectedAddresses.Add(mChannelConfiguration.IPv4Addresses[row]);
      }

      foreach (NetworkStackAddress address in selectedAddresses)
      {
        if (!address.Address.ConfiguredByDatabase)
        {
          mChannelConfiguration.IPv4Addresses.Remove(address);
        }
      }

      // Example: rows 3 and 4 selected out of 5 are removed, leaving 3 rows; 3 is not below 3, so
      // row 2 is selected; on an empty grid nothing is selected.
      if (selectedRow > -1)
      {
        if (selectedRow < mIPv4GridView.RowCount)
        {
          mIPv4GridView.SelectRow(selectedRow);
        }
        else if (selectedRow > 0)
        {
          mIPv4GridView.SelectRow(selectedRow - 1);
        }
      }
      UpdateControls();
    }

    /// <summary>
    /// Selection drives whether the remove button is enabled, so the controls are recomputed.
    /// </summary>
    private void OnIPv4SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Same as the IPv4 add, using the IPv6 dialog and list.
    /// </summary>
    private void OnAddIPv6Address(object sender, EventArgs e)
    {
      V6AddressDialog dialog = new V6AddressDialog(this.mStackConfig, mChannelConfiguration);
      if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
      {
        mChannelConfiguration.IPv6Addresses.Add(new NetworkStackAddress(dialog.Address.Address, mStackConfig, mChannelConfiguration));

        mIPv6GridView.ClearSelection();
        mIPv6GridView.SelectRow(mChannelConfiguration.IPv6Addresses.Count - 1);
        mIPv6GridView.FocusedRowHandle = (mChannelConfiguration.IPv6Addresses.Count - 1);
      }
    }

    /// <summary>
    /// Mirror of the IPv4 removal for the IPv6 list, with the same database rule and reselection.
    /// </summary>
    private void OnRemoveIPv6Address(object sender, EventArgs e)
    {
      List<NetworkStackAddress> selectedAddresses = new List<NetworkStackAddress>();
      int selectedRow = -1;
      foreach (int row in mIPv6GridView.GetSelectedRows())
      {
        if (selectedRow == -1)
        {
          selectedRow = row;
        }
        selectedAddresses.Add(mChannelConfiguration.IPv6Addresses[row]);
      }

      foreach (NetworkStackAddress address in selectedAddresses)
      {
        if (!address.Address.ConfiguredByDatabase)
        {
          mChannelConfiguration.IPv6Addresses.Remove(address);
        }
      }

      if (selectedRow > -1)
      {
        if (selectedRow < mIPv6GridView.RowCount)
        {
          mIPv6GridView.SelectRow(selectedRow);
        }
        else if (selectedRow > 0)
        {
          mIPv6GridView.SelectRow(selectedRow - 1);
        }
      }
      UpdateControls();
    }

    private void OnIPv6AddressSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Checks edited IPv4 grid cells; both the address and the mask column must parse as an IPv4
    /// address, and the error text names which one was expected.
    /// </summary>
    private void OnValidatingIPv4Cell(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
      // Only string values are checked; other value types pass through unchanged.
      if (e.Value.GetType().Equals(typeof(string)))
      {
        if (mIPv4AddressColumn == mIPv4GridView.FocusedColumn || mIPv4AddressMaskColumn == mIPv4GridView.FocusedColumn)
        {
          try
          {
            IPv4Address.ParseIPv4((string)e.Value, false);
            e.Valid = true;
          }
          catch
          {
            if (mIPv4AddressColumn == mIPv4GridView.FocusedColumn)
            {
              e.ErrorText = JaldaNex.IP.Properties.Resources.AddressExpectIPv4;
            }
            else
              if (mIPv4AddressMaskColumn == mIPv4GridView.FocusedColumn)
              {
                e.ErrorText = JaldaNex.IP.Properties.Resources.AddressExpectNetmask;
              }
            e.Valid = false;
          }
        }
      }
    }

    /// <summary>
    /// Checks edited IPv6 cells: the address column must parse as IPv6 and the prefix column must
    /// be a whole number from 0 to 128.
    /// </summary>
    private void OnValidatingIPv6Cell(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
      if (e.Value.GetType().Equals(typeof(string)))
      {
        if (mIPv6AddressColumn == mIPv6GridView.FocusedColumn)
        {
          try
          {
            IPv6Address address = IPv6Address.ParseIPv6((string)e.Value, false);
            e.Valid = true;
            // Writes the parsed address back as text so the cell stores its normalized form.
            e.Value = address.ToString();
          }
          catch
          {
            e.ErrorText = JaldaNex.IP.Properties.Resources.AddressExpectIPv6;
            e.Valid = false;
          }
        }
        else
          if (mIPv6PrefixColumn == mIPv6GridView.FocusedColumn)
          {
            try
            {
              // Examples: "64" passes, "129" is out of range, and "abc" makes Convert throw, which
              // the catch also reports.
              Int32 prefixLength = Convert.ToInt32(e.Value);
              if (prefixLength < 0 || prefixLength > 128)
              {
                throw new Exception();
              }
              e.Valid = true;
            }
            catch
            {
              e.ErrorText = JaldaNex.IP.Properties.Resources.AddressExpectPrefix;
              e.Valid = false;
            }
          }
      }
    }

    /// <summary>
    /// Information-type errors get the first image list icon; every other type gets the third.
    /// </summary>
    void DXErrorProvider_GetErrorIcon(DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventArgs e)
    {
      // Map the correct error image to the local image list.
      if (e.ErrorType == ErrorType.Information)
      {
        e.ErrorIcon = imageList1.Images[0];
      }
      else
      {
        e.ErrorIcon = imageList1.Images[2];
      }
    }

    /// <summary>
    /// Clears column errors set through InvalidValueException once the cell editor closes.
    /// </summary>
    private void mIPv4GridView_HiddenEditor(object sender, EventArgs e)
    {
      mIPv4GridView.ClearColumnErrors();
    }

    /// <summary>
    /// Blocks editing of rows whose address came from the database; negative handles, such as
    /// special grid rows, are never blocked.
    /// </summary>
    private void mIPv4GridView_ShowEditor(object sender, CancelEventArgs e)
    {
      if ((mIPv4GridView.FocusedRowHandle >= 0) && mChannelConfiguration.IPv4Addresses[mIPv4GridView.FocusedRowHandle].Address.ConfiguredByDatabase)
      {
        e.Cancel = true;
      }
    }

    private void mIPv6GridView_ShowEditor(object sender, CancelEventArgs e)
    {
      if ((mIPv6GridView.FocusedRowHandle >= 0) && mChannelConfiguration.IPv6Addresses[mIPv6GridView.FocusedRowHandle].Address.ConfiguredByDatabase)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Greys out database-owned rows so they look read-only; any exception from the list lookup is
    /// swallowed so painting continues.
    /// </summary>
    private void mIPv4GridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      try
      {
        if ((e.RowHandle >= 0) && mChannelConfiguration.IPv4Addresses[e.RowHandle].Address.ConfiguredByDatabase)
        {
          e.Appearance.ForeColor = Color.Gray;
        }
        else
        {
          e.Appearance.ForeColor = Color.Black;
        }
      }
      catch (Exception)
      {

      }
    }

    private void mIPv6GridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      try
      {
        if ((e.RowHandle >= 0) && mChannelConfiguration.IPv6Addresses[e.RowHandle].Address.ConfiguredByDatabase)
        {
          e.Appearance.ForeColor = Color.Gray;
        }
        else
        {
          e.Appearance.ForeColor = Color.Black;
        }
      }
      catch (Exception)
      {

      }
    }

    /// <summary>
    /// Shows the validator's error text on the focused column instead of the grid's default
    /// message.
    /// </summary>
    private void mIPv4GridView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
    {
      // Set the error text to be shown
      
      DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      view.SetColumnError(view.FocusedColumn, e.ErrorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
    }

    /// <summary>
    /// With hideText every row is hidden; with DHCP-preassigned only the first list row stays
    /// visible; otherwise the grid's normal filtering applies.
    /// </summary>
    private void mIPv4GridView_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
      if (this.mIPv4GridControlVisibility == TextVisibility.hideText)
      {
        e.Visible = false;
        e.Handled = true;
      }
      else
        if ((VAdapterConfigMethod)mIPv4AddrConfigSelectBox.SelectedValue == VAdapterConfigMethod.kDHCPPreassigned)
          if (e.ListSourceRow != 0)
          {
            e.Visible = false;
            e.Handled = true;
          }
    }

    /// <summary>
    /// The IPv6 filter only knows hide-all or default; there is no single-row mode here.
    /// </summary>
    private void mIPv6GridView_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
      if (this.mIPv6GridControlVisibility == TextVisibility.hideText)
      {
        e.Visible = false;
        e.Handled = true;
      }
    }


    #endregion
    #region User Events
    /// <summary>
    /// Enables the adapter-group MAC box only for manual MAC and then shows or clears the in-use
    /// note for the current channel MAC.
    /// </summary>
    private void mUseManualMacAddressButton_CheckedChanged(object sender, EventArgs e)
    {
      if (mUseManualMacAddressButton.Checked == true)
      {
        mMacAddressTextBox.Enabled = true;
        if (NetworkStackDialog.AddressAlreadyInUse(mChannelConfiguration.MacAddress))
        {
          mInfoProvider.SetIconAlignment(mMacAddressTextBox, ErrorIconAlignment.MiddleLeft);
          mInfoProvider.SetError(mMacAddressTextBox, JaldaNex.IP.Properties.Resources.AddressAlreadyInUse);
        }
        else
        {
          mInfoProvider.SetError(mMacAddressTextBox, String.Empty);
        }
      }
      else
      {
        mMacAddressTextBox.Enabled = false;
        mInfoProvider.SetError(mMacAddressTextBox, String.Empty);
      }     
    }

    /// <summary>
    /// Toggling IPv6 changes which gateway and grid controls are usable.
    /// </summary>
    private void mIpv6EnabledBtn_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    private void mIPv4EnabledBtn_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }
    #endregion

    /// <summary>
    /// Shows or blanks the IPv4 gateway text and sets whether it can be edited; a null gateway in
    /// show mode leaves the box text untouched.
    /// </summary>
    private void UpdateIpv4StandardGateway(ControlState state, TextVisibility visibility)
    {
      if (visibility == TextVisibility.showText)
      {
        if (mIPv4StandardGatewayAddress != null)
        {
          mIPv4StandardGatewayTextBox.Text = mIPv4StandardGatewayAddress.ToString();
          // E.g. two or more channels get the info note, since the gateway is stack-wide; one
          // channel gets none.
          if (mChannelCount > 1)
          {
            mInfoProvider.SetError(mIPv4StandardGatewayLabel, JaldaNex.IP.Properties.Resources.InfoDefaultGateway);
          }
          else
          {
            mInfoProvider.SetError(mIPv4StandardGatewayLabel, String.Empty);
          }
        }
      }
      else
      {
        mIPv4StandardGatewayTextBox.Text = String.Empty;
        mInfoProvider.SetError(mIPv4StandardGatewayLabel, String.Empty);
      }

      switch (state)
      {
        case ControlState.enabled:
          mIPv4StandardGatewayTextBox.Enabled = true;
          break;
        case ControlState.disabled:
          mIPv4StandardGatewayTextBox.Enabled = false;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Stores the visibility for the grid's row filter, sets the add, remove and grid enablement,
    /// then refreshes so the filter runs again.
    /// </summary>
    private void UpdateIpv4AddressGrid(ControlState state, TextVisibility visibility)
    {
      mIPv4GridControlVisibility = visibility;
      switch (state)
      {
        case ControlState.enabled:
          this.mAddIpv4Button.Enabled = true;
          // Remove needs at least one selected row, even in enabled mode.
          this.mRemoveIPv4Button.Enabled = mIPv4GridView.SelectedRowsCount > 0;
          mIPv4GridControl.Enabled = true;
          break;
        case ControlState.disabled:
          this.mAddIpv4Button.Enabled = false;
          this.mRemoveIPv4Button.Enabled = false;
          mIPv4GridControl.Enabled = false;
          break;
        default:
          break;
      }

      // Without this refresh the new visibility would not reach CustomRowFilter until the next
      // data change.
      mIPv4GridControl.RefreshDataSource();
    }

    /// <summary>
    /// IPv6 twin of UpdateIpv4StandardGateway with the same null and multi-channel rules.
    /// </summary>
    private void UpdateIpv6StandardGateway(ControlState state, TextVisibility visibility)
    {
      if (visibility == TextVisibility.showText)
      {
        if (mIPv6StandardGatewayAddress != null)
        {
          mIPv6StandardGatewayTextBox.Text = mIPv6StandardGatewayAddress.ToString();
          if (mChannelCount > 1)
          {
            mInfoProvider.SetError(mIPv6StandardGatewayLabel, JaldaNex.IP.Properties.Resources.InfoDefaultGateway);
          }
          else
          {
            mInfoProvider.SetError(mIPv6StandardGatewayLabel, String.Empty);
          }
        }
      }
      else
      {
        mIPv6StandardGatewayTextBox.Text = String.Empty;
        mInfoProvider.SetError(mIPv6StandardGatewayLabel, String.Empty);
      }

      switch (state)
      {
        case ControlState.enabled:
          mIPv6StandardGatewayTextBox.Enabled = true;
          break;
        case ControlState.disabled:
          mIPv6StandardGatewayTextBox.Enabled = false;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// IPv6 twin of UpdateIpv4AddressGrid; the stored visibility feeds the IPv6 row filter.
    /// </summary>
    private void UpdateIPv6AddressGrid(ControlState state, TextVisibility visibility)
    {
      mIPv6GridControlVisibility = visibility;
      switch (state)
      {
        case ControlState.enabled:
          this.mAddIPv6Button.Enabled = true;
          this.mRemoveIPv6Button.Enabled = mIPv6GridView.SelectedRowsCount > 0;
          mIPv6GridControl.Enabled = true;
          break;
        case ControlState.disabled:
          this.mAddIPv6Button.Enabled = false;
          this.mRemoveIPv6Button.Enabled = false;
          mIPv6GridControl.Enabled = false;
          break;
        default:
          break;
      }
      mIPv6GridControl.RefreshDataSource();
    }

    /// <summary>
    /// Decides each family's controls in three tiers: disabled means hidden and locked,
    /// database-owned means shown but locked, otherwise the chosen method decides.
    /// </summary>
    private void UpdateControls()
    {
      if (mIpv6EnabledBtn.Checked)
      {
        if (mChannelConfiguration.ConfiguredByDatabase)
        {
          UpdateIpv6StandardGateway(ControlState.disabled, TextVisibility.showText);
          UpdateIPv6AddressGrid(ControlState.disabled, TextVisibility.showText);
          mIPv6AddrConfigSelectBox.Enabled = false;
        }
        else
        {
          mIPv6AddrConfigSelectBox.Enabled = true;
          // Casts the list position rather than SelectedValue, so it relies on the constructor's
          // entry order; any unknown position falls to the DHCP case.
          switch ((VAdapterConfigMethodV6)mIPv6AddrConfigSelectBox.SelectedIndex)
          {
            case VAdapterConfigMethodV6.kManual:
              UpdateIpv6StandardGateway(ControlState.enabled, TextVisibility.showText);
              UpdateIPv6AddressGrid(ControlState.enabled, TextVisibility.showText);
              break;
            case VAdapterConfigMethodV6.kDHCP:
            default:
              UpdateIpv6StandardGateway(ControlState.disabled, TextVisibility.hideText);
              UpdateIPv6AddressGrid(ControlState.disabled, TextVisibility.hideText);
              break;
          }
        }
      }
      else
      {
        UpdateIpv6StandardGateway(ControlState.disabled, TextVisibility.hideText);
        UpdateIPv6AddressGrid(ControlState.disabled, TextVisibility.hideText);
        mIPv6AddrConfigSelectBox.Enabled = false;
      }

      if (mIPv4EnabledBtn.Checked)
      {
        if (mChannelConfiguration.ConfiguredByDatabase)
        {
          UpdateIpv4StandardGateway(ControlState.disabled, TextVisibility.showText);
          UpdateIpv4AddressGrid(ControlState.disabled, TextVisibility.showText);
          mIPv4AddrConfigSelectBox.Enabled = false;
        }
        else
        {
          mIPv4AddrConfigSelectBox.Enabled = true;
          switch ((VAdapterConfigMethod)mIPv4AddrConfigSelectBox.SelectedIndex)
          {
            case VAdapterConfigMethod.kManual:
              UpdateIpv4StandardGateway(ControlState.enabled, TextVisibility.showText);
              UpdateIpv4AddressGrid(ControlState.enabled, TextVisibility.showText);
              break;
            // Preassigned DHCP shows the grid but hides the gateway, and allows adding only while
            // no row is visible, giving at most one address.
            case VAdapterConfigMethod.kDHCPPreassigned:
              UpdateIpv4StandardGateway(ControlState.disabled, TextVisibility.hideText);
              UpdateIpv4AddressGrid(ControlState.enabled, TextVisibility.showText);
              // Overrides the add-button state set by UpdateIpv4AddressGrid just above, so it must
              // stay after that call.
              this.mAddIpv4Button.Enabled = (mIPv4GridView.RowCount < 1);
              break;
            // Link-local and any unknown method hide and lock both the gateway and the grid.
            case VAdapterConfigMethod.kRFC3927:
            default:
              UpdateIpv4StandardGateway(ControlState.disabled, TextVisibility.hideText);
              UpdateIpv4AddressGrid(ControlState.disabled, TextVisibility.hideText);
              break;
          }
        }
      }
      else
      {
        UpdateIpv4StandardGateway(ControlState.disabled, TextVisibility.hideText);
        UpdateIpv4AddressGrid(ControlState.disabled, TextVisibility.hideText);
        mIPv4AddrConfigSelectBox.Enabled = false;
      }
    }

    /// <summary>
    /// The method change also changes the row filter's result, which UpdateControls applies through
    /// the grid refresh.
    /// </summary>
    private void mIPv4AddrConfigSelectBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Switching between manual and DHCP shows or hides the IPv6 grid and gateway through
    /// UpdateControls.
    /// </summary>
    private void mIPv6AddrConfigSelectBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }
    
  }
}
