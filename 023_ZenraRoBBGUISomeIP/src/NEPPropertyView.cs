using System;
using DevExpress.XtraVerticalGrid.Rows;
using ZenraRo.BBGUI.SomeIP.Properties;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors;
using Vector.Common.DevExpress;

namespace ZenraRo.BBGUI.SomeIP
{
  /// <summary>
  /// Property gird for shown an NEP presenter.
  /// </summary>
  internal partial class NEPPropertyView: UserControl
  {
    /// <summary>
    /// Reference to network setting controller interface
    /// </summary>
    private NetworkSettingsController mController;

    /// <summary>
    /// The NEP presenter currently shown
    /// </summary>
    private NEPPresenter mNEPPresenter;

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="controller">Reference to network setting controller interface</param>
    public NEPPropertyView(NetworkSettingsController controller)
    {
      InitializeComponent();
      DoubleBuffered = true;
      mController = controller;
      mNEPPresenter = null;
      // Must follow InitializeComponent, since the service wraps the grid created there.
      mPropertyGridGeneralService = new XtraVerticalGridGeneralService(mPropertyGridControl);
      mPropertyGridGeneralService.InitAppearance();
      mCmbBoxMAC.Items.AddRange(mController.GetAllMACPresenters());
      // The "-" entry is drawn as a separator line by mCmbBoxMAC_DrawItem, which recognises it by
      // this same text.
      mCmbBoxMAC.Items.Add("-");
      // This entry is recognised by its text in mCmb_SelectedIndexChanged, where choosing it
      // creates a new MAC through the controller.
      mCmbBoxMAC.Items.Add(Resources.StrCreateNewMACAddress);
    }

    /// <summary>
    /// Initializes the grid control with the specified presenter
    /// </summary>
    /// <param name="nepPresenter">NEP presenter</param>
    /// <param name="displayName">NEP display name</param>
    internal void InitializePropertyGrid(NEPPresenter nepPresenter, string displayName)
    {
      mPropertyGridControl.SelectedObject = null;
      mPropertyGridControl.SelectedObject = nepPresenter;
      mNEPPresenter = nepPresenter;
      mCategoryNEP.Properties.Caption = mCategoryNEP.Properties.Caption + " " + displayName;
      // An NEP of neither type leaves the IP config list empty and the captions without a prefix.
      if (mNEPPresenter.NEP is DatamodelWrapper.VIPv4NEP)
      {
        mCmbBoxIPConfig.Items.AddRange(mController.GetAllIPv4ConfigPresenters());
        mRowIPAddress.Properties.Caption = "IPv4 " + mRowIPAddress.Properties.Caption;
        mRowIPConfig.Properties.Caption = "IPv4 " + mRowIPConfig.Properties.Caption;
      }
      else if (mNEPPresenter.NEP is DatamodelWrapper.VIPv6NEP)
      {
        mCmbBoxIPConfig.Items.AddRange(mController.GetAllIPv6ConfigPresenters());
        mRowIPAddress.Properties.Caption = "IPv6 " + mRowIPAddress.Properties.Caption;
        mRowIPConfig.Properties.Caption = "IPv6 " + mRowIPConfig.Properties.Caption;
      }

      if (nepPresenter.EthernetSegment != null)
      {
        mRowIPConfig.Visible = false;
      }
      else
      {
        mRowIPConfig.Visible = true;
      }
    }

    /// <summary>
    /// Overrides dispose and performs tasks to release resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Forward mouse down events to the handler for general issues
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The arguments</param>
    private void mPropertyGridControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      mPropertyGridGeneralService.MouseDown(e);
    }
    
    /// <summary>
    /// Is called on selection changes in editor drop down.
    /// </summary>
    /// <param name="sender">Drop down combobox</param>
    /// <param name="e">Event arguments</param>
    private void mCmbBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBoxEdit cmbBoxEdit = sender as ComboBoxEdit;
      if (cmbBoxEdit != null)
      {
        // Presenter items are not strings, so only the "-" entry and the create entry get past
        // this cast.
        string selectedItem = cmbBoxEdit.SelectedItem as string;
        if ((selectedItem != null) && (selectedItem.Equals(Resources.StrCreateNewMACAddress)))
        {
          // A null result leaves the current MAC in place.
          MACPresenter presenter = mController.CreateMAC();
          if ((presenter != null) && (mNEPPresenter != null))
          {
            mNEPPresenter.MAC = presenter;
            mPropertyGridControl.Refresh();
          }
        }
      }
      // Runs for every selection in either combobox, so the editor closes as soon as an item is
      // picked.
      mPropertyGridControl.CloseEditor();
    }

    /// <summary>
    /// Is called when drawing the items in the editor drop down.
    /// </summary>
    /// <param name="sender">Drop down combobox</param>
    /// <param name="e">Draw item event arguments</param>
    private void mCmbBoxMAC_DrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
      // draw seperator line
      if (e.Item.ToString() == "-")
      {
        Rectangle r = e.Bounds;
        // Shrinks the bounds by 2 pixels at left and right and by half the height at top and
        // bottom, so only the vertical middle of the item is filled.
        r.Inflate(-2, -r.Height / 2);
        e.Graphics.FillRectangle(Brushes.Gray, r);
        // Stops the default drawing of the "-" text.
        e.Handled = true;
      }
    }
  }
}
