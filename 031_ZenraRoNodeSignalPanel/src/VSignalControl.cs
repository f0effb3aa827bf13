namespace ZenraRo.NodeSignalPanel
{
  using System;

  using DevExpress.Data;
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;

  using JaldaNex.Networks.NetworkDataExchange;
  using Vector.Common.DevExpress;

  /// <summary>
  /// VSignal Control
  /// </summary>
  internal class VSignalControl : System.Windows.Forms.UserControl
  {
    //------------------------------------------------------------------------
    #region Private fields
    /// <summary>
    /// Flag indicating whether the object was already disposed or not
    /// </summary>
    private bool mDisposed;

    /// <summary>
    /// Designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// GridControl
    /// </summary>
    private GridControl mGridControl;

    /// <summary>
    /// GridView
    /// </summary>
    private GridView mGridView;

    /// <summary>
    /// BindingSource for the databinding
    /// </summary>
    private System.Windows.Forms.BindingSource vSignalListBindingSource;

    /// <summary>
    /// Column displaying the signal name
    /// </summary>
    private GridColumn colName;

    /// <summary>
    /// Column displaying the physical value
    /// </summary>
    private GridColumn colPhysValue;

    /// <summary>
    /// Column displaying the raw value
    /// </summary>
    private GridColumn colRawValue;

    /// <summary>
    /// Column displaying the transmit message name
    /// </summary>
    private GridColumn colTxMessageName;

    /// <summary>
    /// Column displaying the receive node
    /// </summary>
    private GridColumn colRxNodeString;

    /// <summary>
    /// Column displaying the signal unit
    /// </summary>
    private GridColumn colUnit;

    /// <summary>
    /// Column displaying the subframe string
    /// </summary>
    private GridColumn colSubframe;

    /// <summary>
    /// Column dislaying the multiplexor indicator
    /// </summary>
    private GridColumn colMultiplexor;

    /// <summary>
    /// RepositoryItemTextEdit to edit the physical value column
    /// </summary>
    private RepositoryItemTextEdit textEditPhys;

    /// <summary>
    /// RepositoryItemTextEdit to edit the raw value column
    /// </summary>
    private RepositoryItemTextEdit textEditRaw;

    /// <summary>
    /// Column displaying the transmit node
    /// </summary>
    private GridColumn colTxNodeString;

    /// <summary>
    /// Column displaying the symbolic value
    /// </summary>
    private GridColumn colSymbolicValue;

    /// <summary>
    /// Repository combobox for editing the symbolic value
    /// </summary>
    private RepositoryItemComboBox comboSymbolicValue;

    /// <summary>
    /// Picture for a CAN TX identifier
    /// </summary>
    private RepositoryItemPictureEdit pictureTxAck;

    /// <summary>
    /// Column diaplying the acknowledgment status of a signal
    /// </summary>
    private GridColumn colTxAck;

    /// <summary>
    /// Column showing the signal length
    /// </summary>
    private GridColumn colSigLen;

    /// <summary>
    /// Image collection for signal name column
    /// </summary>
    private ImageCollection mSignalImageList;

    /// <summary>
    /// Repository for editing the signal name column with CAN signal image
    /// </summary>
    private RepositoryItemImageTextEdit textEditNameCAN;

    /// <summary>
    /// Repository for editing the signal name column with LIN signal image
    /// </summary>
    private RepositoryItemImageTextEdit textEditNameLIN;

    /// <summary>
    /// Repository for editing the signal name column with FlexRay signal image
    /// </summary>
    private RepositoryItemImageTextEdit textEditNameFR;

    /// <summary>
    /// Repository for editing the signal name column with ETH signal image
    /// </summary>
    private RepositoryItemImageTextEdit textEditNameETH;

    /// <summary>
    /// Repository for editing the signal name column with default signal image
    /// </summary>
    private RepositoryItemImageTextEdit textEditNameDefault;

    /// <summary>
    /// Image for pending values
    /// </summary>
    private DevExpress.Utils.ImageCollection mPendingImageList;

    /// <summary>
    /// Image collection for multiplexer column
    /// </summary>
    private ImageCollection mMuxImageList;
    /// <summary>
    /// Repository for editing the multiplexer column of default kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMuxDefault;

    /// <summary>
    /// Repository for editing the multiplexer column of CAN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMuxCAN;

    /// <summary>
    /// Repository for editing the multiplexer column of LIN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMuxLIN;

    /// <summary>
    /// Repository for editing the multiplexer column of FlexRay kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMuxFR;

    /// <summary>Repository for editing the multiplexer column of ETH kind</summary>
    private RepositoryItemImageTextEdit textEditMuxETH;

    /// <summary>
    /// Image collection for message column
    /// </summary>
    private ImageCollection mMessageImageList;

    /// <summary>
    /// Repository for editing the message column of default kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessageDefault;

    /// <summary>
    /// Repository for editing the message column of CAN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessageCAN;

    /// <summary>
    /// Repository for editing the message column of LIN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessageLIN;

    /// <summary>
    /// Repository for editing the message column of FlexRay kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessageFR;

    /// <summary>
    /// Repository for editing the message column of ETH kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessageETH;

    /// <summary>
    /// Repository item for the message column when the database is a PDU database. Like the other
    /// message edits it starts with no image list, so the caller has to attach mMessageImageList
    /// and choose an index. In that list PDU is at index 4 and ETH at index 5, unlike the signal,
    /// mux, node and pending lists, where index 4 is ETH.
    /// </summary>
    private RepositoryItemImageTextEdit textEditMessagePDU;

    /// <summary>
    /// Image collection for node columns
    /// </summary>
    private ImageCollection mNodeImageList;

    /// <summary>
    /// Repository for editing the node columns of default kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditNodeDefault;

    /// <summary>
    /// Repository for editing the node columns of CAN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditNodeCAN;

    /// <summary>
    /// Repository for editing the node columns of LIN kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditNodeLIN;

    /// <summary>
    /// Repository for editing the node columns of FlexRay kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditNodeFR;

    /// <summary>
    /// Repository for editing the node columns of ETH kind
    /// </summary>
    private RepositoryItemImageTextEdit textEditNodeETH;

    #endregion

    //------------------------------------------------------------------------
    #region Construction / Destruction
    /// <summary>
    /// Constructor
    /// </summary>
    public VSignalControl()
    {
      // This call is required by the designer.
      this.InitializeComponent();
    }
    #endregion

    //------------------------------------------------------------------------
    #region Public properties
    /// <summary>
    /// Expose the GridControl
    /// </summary>
    public GridControl GridControl
    {
      get
      {
        return this.mGridControl;
      }
    }

    /// <summary>
    /// Expose the GridView
    /// </summary>
    public GridView GridView
    {
      get
      {
        return this.mGridView;
      }
    }

    /// <summary>
    /// Gets the pending image list.
    /// </summary>
    /// <value>The pending image list.</value>
    public ImageCollection PendingImageList
    {
      get
      {
        // Indices follow the signal image list: 0 CAN, 1 LIN, 2 FR, 3 default, 4 ETH. A caller
        // that picks a pending icon by bus type can reuse the same index it uses for the signal
        // name icons.
        return mPendingImageList;
      }
    }

    /// <summary>
    /// Gets the signal name column.
    /// </summary>
    /// <value>The signal name column.</value>
    public GridColumn SignalNameColumn
    {
      get
      {
        // The column is read-only and cannot take focus. Its edit starts as textEditNameDefault
        // (image index 3), so callers swap in the bus-specific name edit per row to get a
        // different icon.
        return colName;
      }
    }

    /// <summary>
    /// Gets the mux (multiplexer) column.
    /// </summary>
    /// <value>The mux column.</value>
    public GridColumn MuxColumn
    {
      get
      {
        // Starts with textEditMuxDefault, whose ImageList is null. No mux icon shows until a
        // caller attaches mMuxImageList or swaps in another edit.
        return colMultiplexor;
      }
    }

    /// <summary>
    /// Gets the subframe column.
    /// </summary>
    /// <value>The subframe column.</value>
    public GridColumn SubframeColumn
    {
      get
      {
        return colSubframe;
      }
    }

    /// <summary>
    /// Gets the physical value column.
    /// </summary>
    /// <value>The physical value column.</value>
    public GridColumn PhysColumn
    {
      get
      {
        // This column and the raw column are the only bound columns left editable; sorting is
        // turned off on both.
        return colPhysValue;
      }
    }

    /// <summary>
    /// Gets the raw value column.
    /// </summary>
    /// <value>The raw value column.</value>
    public GridColumn RawColumn
    {
      get
      {
        return colRawValue;
      }
    }

    /// <summary>
    /// Gets the message column.
    /// </summary>
    /// <value>The message column.</value>
    public GridColumn MessageColumn
    {
      get
      {
        // The caption may be overwritten by Update depending on whether the database is a PDU
        // database. The default edit has no image list attached.
        return colTxMessageName;
      }
    }

    /// <summary>
    /// Gets the unit column.
    /// </summary>
    /// <value>The unit column.</value>
    public GridColumn UnitColumn
    {
      get
      {
        return colUnit;
      }
    }

    /// <summary>
    /// Gets the receive node column.
    /// </summary>
    /// <value>The receive node column.</value>
    public GridColumn RxNodeColumn
    {
      get
      {
        // The receive and transmit node columns share the same textEditNodeDefault instance.
        // Changing a property on that item affects both columns, not just this one.
        return colRxNodeString;
      }
    }

    /// <summary>
    /// Gets the transmit node column.
    /// </summary>
    /// <value>The transmit node column.</value>
    public GridColumn TxNodeColumn
    {
      get
      {
        // Shares textEditNodeDefault with the receive node column; assign a separate repository
        // item here if the two columns need different icons.
        return colTxNodeString;
      }
    }

    /// <summary>
    /// Gets the text edit physical value.
    /// </summary>
    /// <value>The text edit physical value.</value>
    public RepositoryItemTextEdit TextEditPhysValue
    {
      get
      {
        // Shared by reference with colPhysValue. Settings made through this property, such as
        // masks or validation, apply to every cell of that column.
        return textEditPhys;
      }
    }

    /// <summary>
    /// Gets the text edit raw value.
    /// </summary>
    /// <value>The text edit raw value.</value>
    public RepositoryItemTextEdit TextEditRawValue
    {
      get
      {
        // Shared by reference with colRawValue. Settings made through this property apply to every
        // cell of that column.
        return textEditRaw;
      }
    }

    /// <summary>
    /// Gets the text edit signal name CAN.
    /// </summary>
    /// <value>The text edit signal name CAN.</value>
    public RepositoryItemImageTextEdit TextEditNameCAN
    {
      get
      {
        // Uses mSignalImageList index 0.
        return textEditNameCAN;
      }
    }

    /// <summary>
    /// Gets the text edit signal name LIN.
    /// </summary>
    /// <value>The text edit signal name LIN.</value>
    public RepositoryItemImageTextEdit TextEditNameLIN
    {
      get
      {
        // Uses mSignalImageList index 1.
        return textEditNameLIN;
      }
    }

    /// <summary>
    /// Gets the text edit signal name FR.
    /// </summary>
    /// <value>The text edit signal name FR.</value>
    public RepositoryItemImageTextEdit TextEditNameFR
    {
      get
      {
        // Uses mSignalImageList index 2.
        return textEditNameFR;
      }
    }

    /// <summary>
    /// Gets the text edit signal name ETH.
    /// </summary>
    /// <value>The text edit signal name ETH.</value>
    public RepositoryItemImageTextEdit TextEditNameETH
    {
      get
      {
        // Uses mSignalImageList index 4. This item gets no ApplyResources call, unlike the CAN,
        // LIN and FR variants.
        return textEditNameETH;
      }
    }

    /// <summary>
    /// Gets the text edit signal name default.
    /// </summary>
    /// <value>The text edit signal name default.</value>
    public RepositoryItemImageTextEdit TextEditNameDefault
    {
      get
      {
        // Uses mSignalImageList index 3. colName is configured with this item initially.
        return textEditNameDefault;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit signal mux CAN.
    /// </summary>
    /// <value>The repository item image text edit signal mux CAN.</value>
    public RepositoryItemImageTextEdit TextEditMuxCAN
    {
      get
      {
        // ImageList is null here; the caller must assign mMuxImageList or another list before an
        // icon appears.
        return textEditMuxCAN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit signal mux LIN.
    /// </summary>
    /// <value>The repository item image text edit signal mux LIN.</value>
    public RepositoryItemImageTextEdit TextEditMuxLIN
    {
      get
      {
        return textEditMuxLIN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit signal mux FR.
    /// </summary>
    /// <value>The repository item image text edit signal mux FR.</value>
    public RepositoryItemImageTextEdit TextEditMuxFR
    {
      get
      {
        return textEditMuxFR;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit signal mux ETH.
    /// </summary>
    /// <value>The repository item image text edit signal mux ETH.</value>
    public RepositoryItemImageTextEdit TextEditMuxETH
    {
      get
      {
        return textEditMuxETH;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit signal mux default.
    /// </summary>
    /// <value>The repository item image text edit signal mux default.</value>
    public RepositoryItemImageTextEdit TextEditMuxDefault
    {
      get
      {
        return textEditMuxDefault;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message CAN.
    /// </summary>
    /// <value>The repository item image text edit message CAN.</value>
    public RepositoryItemImageTextEdit TextEditMessageCAN
    {
      get
      {
        // ImageList is null here; message icons exist only once the caller assigns one.
        return textEditMessageCAN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message LIN.
    /// </summary>
    /// <value>The repository item image text edit message LIN.</value>
    public RepositoryItemImageTextEdit TextEditMessageLIN
    {
      get
      {
        return textEditMessageLIN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message FR.
    /// </summary>
    /// <value>The repository item image text edit message FR.</value>
    public RepositoryItemImageTextEdit TextEditMessageFR
    {
      get
      {
        return textEditMessageFR;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message ETH.
    /// </summary>
    /// <value>The repository item image text edit message ETH.</value>
    public RepositoryItemImageTextEdit TextEditMessageETH
    {
      get
      {
        return textEditMessageETH;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message default.
    /// </summary>
    /// <value>The repository item image text edit message default.</value>
    public RepositoryItemImageTextEdit TextEditMessageDefault
    {
      get
      {
        return textEditMessageDefault;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit message PDU.
    /// </summary>
    /// <value>The repository item image text edit message PDU.</value>
    public RepositoryItemImageTextEdit TextEditMessagePDU
    {
      get
      {
        return textEditMessagePDU;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit node CAN.
    /// </summary>
    /// <value>The repository item image text edit node CAN.</value>
    public RepositoryItemImageTextEdit TextEditNodeCAN
    {
      get
      {
        // ImageList is null here; the caller supplies the node image list.
        return textEditNodeCAN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit node LIN.
    /// </summary>
    /// <value>The repository item image text edit node LIN.</value>
    public RepositoryItemImageTextEdit TextEditNodeLIN
    {
      get
      {
        return textEditNodeLIN;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit node FR.
    /// </summary>
    /// <value>The repository item image text edit node FR.</value>
    public RepositoryItemImageTextEdit TextEditNodeFR
    {
      get
      {
        return textEditNodeFR;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit node ETH.
    /// </summary>
    /// <value>The repository item image text edit node ETH.</value>
    public RepositoryItemImageTextEdit TextEditNodeETH
    {
      get
      {
        return textEditNodeETH;
      }
    }

    /// <summary>
    /// Gets the repository item image text edit node default.
    /// </summary>
    /// <value>The repository item image text edit node default.</value>
    public RepositoryItemImageTextEdit TextEditNodeDefault
    {
      get
      {
        return textEditNodeDefault;
      }
    }
    #endregion
    //------------------------------------------------------------------------
    #region Public methods
    /// <summary>
    /// Update grid control.
    /// </summary>
    /// <param name="isPduDatabase">true if the database is a PDU database.</param>
    public void Update(bool isPduDatabase)
    {
      // Only the caption changes; the column keeps its current edit and field binding. This
      // replaces the localized caption loaded from resources in InitializeComponent, so the
      // message and PDU captions come from GlobalResources rather than from the form's resource
      // file.
      MessageColumn.Caption = isPduDatabase ? GlobalResources.STR_PDU : GlobalResources.STR_MESSAGE;
    }

    /// <summary>
    /// Gets the symbolic value column.
    /// </summary>
    /// <value>The symbolic value column.</value>
    public GridColumn SymbolicValueColumn
    { 
      get 
      {
        // Unbound column: FieldName is the column name itself and UnboundType is Object. The grid
        // does not read its values from VSignalList, so they must come from the view's
        // unbound-data handling. Sorting is disabled.
        return colSymbolicValue;
      }
    }

    /// <summary>
    /// Gets the tx ack column.
    /// </summary>
    /// <value>The tx ack column.</value>
    public GridColumn TxAckColumn
    { 
      get
      {
        // Unbound, read-only column shown through pictureTxAck. Its cell value must be an image
        // supplied through the view's unbound-data handling.
        return colTxAck;
      }
    }

    /// <summary>
    /// Gets the combo symbolic value.
    /// </summary>
    /// <value>The combo symbolic value.</value>
    public RepositoryItemComboBox ComboSymbolicValue
    { 
      get
      {
        // TextEditStyle is HideTextEditor, so the user can only pick from the Items list and
        // cannot type. Without filled Items, the dropdown is empty.
        return comboSymbolicValue;
      }
    }

    /// <summary>
    /// Gets the signal length column.
    /// </summary>
    /// <value>The signal length column.</value>
    public GridColumn SigLenColumn
    { 
      get
      {
        // Bound to the Length property of the list items. It is read-only and cannot take focus.
        return colSigLen;
      }
    }
    #endregion
    //------------------------------------------------------------------------
    #region Protected methods
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <remarks>
    /// Normally the object will be disposed by calling the <code>Dispose()</code> method explictly.
    /// But the implementation here also handles the case that <code>Dispose()</code> was called implicitly
    /// via the <code>using()</code> statement or becauses the <code>Dispose()</code> method of the derived
    /// class didn't call the <code>Dispose()</code> method of the base class.
    /// </remarks>
    protected override void Dispose(bool disposing)
    {
      // The flag makes a second Dispose call skip disposing components, so the container and the
      // image collections and binding source it owns are not disposed twice.
      if ( !this.mDisposed )
      {
        // If Disposing equals true the managed resources should be disposed.
        if ( disposing )
        {
          // components owns the binding source and the four image collections, because they were
          // created with it as their container. The grid and its repository items are not in it;
          // they go away as child controls in base.Dispose.
          if (this.components != null)
            this.components.Dispose();
        }

        // Set flag that this object was disposed already
        this.mDisposed = true;
      }

      // Call base objects implementation
      base.Dispose(disposing);
    }
    #endregion

    //------------------------------------------------------------------------
    #region Private methods
    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VSignalControl));
      this.mGridControl = new DevExpress.XtraGrid.GridControl();
      this.vSignalListBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditNameDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.mSignalImageList = new DevExpress.Utils.ImageCollection(this.components);
      this.colMultiplexor = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditMuxDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.colSubframe = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPhysValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditPhys = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.colRawValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditRaw = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.colTxMessageName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditMessageDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colRxNodeString = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditNodeDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.colTxNodeString = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSymbolicValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.comboSymbolicValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colTxAck = new DevExpress.XtraGrid.Columns.GridColumn();
      this.pictureTxAck = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      this.colSigLen = new DevExpress.XtraGrid.Columns.GridColumn();
      this.textEditNameCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNameLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNameFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNameETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMuxCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMuxLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMuxFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMuxETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMessageCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMessageLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMessageFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMessageETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditMessagePDU = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNodeCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNodeLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNodeFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.textEditNodeETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
      this.mMuxImageList = new DevExpress.Utils.ImageCollection(this.components);
      this.mMessageImageList = new DevExpress.Utils.ImageCollection(this.components);
      this.mNodeImageList = new DevExpress.Utils.ImageCollection(this.components);
      this.mPendingImageList = new DevExpress.Utils.ImageCollection(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.vSignalListBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameDefault)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxDefault)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPhys)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditRaw)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageDefault)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeDefault)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSymbolicValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureTxAck)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameCAN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameLIN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameFR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameETH)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxCAN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxLIN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxFR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxETH)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageCAN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageLIN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageFR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageETH)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessagePDU)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeCAN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeLIN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeFR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeETH)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mMuxImageList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mMessageImageList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPendingImageList)).BeginInit();
      this.SuspendLayout();
      // 
      // mGridControl
      // 
      this.mGridControl.DataSource = this.vSignalListBindingSource;
      resources.ApplyResources(this.mGridControl, "mGridControl");
      this.mGridControl.MainView = this.mGridView;
      this.mGridControl.Name = "mGridControl";
      this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.textEditPhys,
            this.textEditRaw,
            this.comboSymbolicValue,
            this.pictureTxAck,
            this.textEditNameCAN,
            this.textEditNameLIN,
            this.textEditNameFR,
            this.textEditNameETH,
            this.textEditNameDefault,
            this.textEditMuxCAN,
            this.textEditMuxLIN,
            this.textEditMuxFR,
            this.textEditMuxETH,
            this.textEditMuxDefault,
            this.textEditMessageCAN,
            this.textEditMessageLIN,
            this.textEditMessageFR,
            this.textEditMessageETH,
            this.textEditMessageDefault,
            this.textEditMessagePDU,
            this.textEditNodeCAN,
            this.textEditNodeLIN,
            this.textEditNodeFR,
            this.textEditNodeETH,
            this.textEditNodeDefault});
      this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
      // 
      // vSignalListBindingSource
      // 
      this.vSignalListBindingSource.DataSource = typeof(ZenraRo.NodeSignalPanel.VSignalList);
      // 
      // mGridView
      // 
      this.mGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
      this.mGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
      this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colMultiplexor,
            this.colSubframe,
            this.colPhysValue,
            this.colRawValue,
            this.colTxMessageName,
            this.colUnit,
            this.colRxNodeString,
            this.colTxNodeString,
            this.colSymbolicValue,
            this.colTxAck,
            this.colSigLen});
      this.mGridView.GridControl = this.mGridControl;
      this.mGridView.Name = "mGridView";
      this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
      this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
      this.mGridView.OptionsCustomization.AllowFilter = false;
      this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.mGridView.OptionsMenu.EnableFooterMenu = false;
      this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.mGridView.OptionsSelection.MultiSelect = true;
      this.mGridView.OptionsView.ColumnAutoWidth = false;
      this.mGridView.OptionsView.ShowGroupPanel = false;
      this.mGridView.OptionsView.ShowIndicator = false;
      this.mGridView.PaintStyleName = "WindowsXP";
      this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      // 
      // colName
      // 
      resources.ApplyResources(this.colName, "colName");
      this.colName.ColumnEdit = this.textEditNameDefault;
      this.colName.FieldName = "Name"; 
      this.colName.Name = "colName";
      this.colName.OptionsColumn.AllowEdit = false;
      this.colName.OptionsColumn.AllowFocus = false;
      this.colName.OptionsColumn.ReadOnly = true;
      // 
      // textEditNameDefault
      // 
      resources.ApplyResources(this.textEditNameDefault, "textEditNameDefault");
      this.textEditNameDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNameDefault.ImageIndex = 3;
      this.textEditNameDefault.ImageList = this.mSignalImageList;
      this.textEditNameDefault.Name = "textEditNameDefault";
      this.textEditNameDefault.ReadOnly = true;
      // 
      // mSignalImageList
      // 
      this.mSignalImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mSignalImageList.ImageStream")));
      this.mSignalImageList.Images.SetKeyName(0, "signalCAN.png");
      this.mSignalImageList.Images.SetKeyName(1, "signalLIN.png");
      this.mSignalImageList.Images.SetKeyName(2, "signalFR.png");
      this.mSignalImageList.Images.SetKeyName(3, "signalDefault.png");
      this.mSignalImageList.Images.SetKeyName(4, "signalETH.png");
      // 
      // colMultiplexor
      // 
      resources.ApplyResources(this.colMultiplexor, "colMultiplexor");
      this.colMultiplexor.ColumnEdit = this.textEditMuxDefault;
      this.colMultiplexor.FieldName = "Multiplexor";
      this.colMultiplexor.Name = "colMultiplexor";
      this.colMultiplexor.OptionsColumn.AllowEdit = false;
      this.colMultiplexor.OptionsColumn.AllowFocus = false;
      this.colMultiplexor.OptionsColumn.ReadOnly = true;
      // 
      // textEditMuxDefault
      // 
      resources.ApplyResources(this.textEditMuxDefault, "textEditMuxDefault");
      this.textEditMuxDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMuxDefault.ImageList = null;
      this.textEditMuxDefault.Name = "textEditMuxDefault";
      this.textEditMuxDefault.ReadOnly = true;
      // 
      // colSubframe
      // 
      resources.ApplyResources(this.colSubframe, "colSubframe");
      this.colSubframe.FieldName = "SubframeName";
      this.colSubframe.Name = "colSubframe";
      this.colSubframe.OptionsColumn.AllowEdit = false;
      this.colSubframe.OptionsColumn.AllowFocus = false;
      this.colSubframe.OptionsColumn.ReadOnly = true;
      // 
      // colPhysValue
      // 
      resources.ApplyResources(this.colPhysValue, "colPhysValue");
      this.colPhysValue.ColumnEdit = this.textEditPhys;
      this.colPhysValue.FieldName = "PhysValueString";
      this.colPhysValue.Name = "colPhysValue";
      this.colPhysValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      // 
      // textEditPhys
      // 
      resources.ApplyResources(this.textEditPhys, "textEditPhys");
      this.textEditPhys.Name = "textEditPhys";
      // 
      // colRawValue
      // 
      resources.ApplyResources(this.colRawValue, "colRawValue");
      this.colRawValue.ColumnEdit = this.textEditRaw;
      this.colRawValue.FieldName = "RawValueString";
      this.colRawValue.Name = "colRawValue";
      this.colRawValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      // 
      // textEditRaw
      // 
      resources.ApplyResources(this.textEditRaw, "textEditRaw");
      this.textEditRaw.Name = "textEditRaw";
      // 
      // colTxMessageName
      // 
      resources.ApplyResources(this.colTxMessageName, "colTxMessageName");
      this.colTxMessageName.ColumnEdit = this.textEditMessageDefault;
      this.colTxMessageName.FieldName = "TxMessageName";
      this.colTxMessageName.Name = "colTxMessageName";
      this.colTxMessageName.OptionsColumn.AllowEdit = false;
      this.colTxMessageName.OptionsColumn.AllowFocus = false;
      this.colTxMessageName.OptionsColumn.ReadOnly = true;
      // 
      // textEditMessageDefault
      // 
      resources.ApplyResources(this.textEditMessageDefault, "textEditMessageDefault");
      this.textEditMessageDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessageDefault.ImageList = null;
      this.textEditMessageDefault.Name = "textEditMessageDefault";
      this.textEditMessageDefault.ReadOnly = true;
      // 
      // colUnit
      // 
      resources.ApplyResources(this.colUnit, "colUnit");
      this.colUnit.FieldName = "Unit";
      this.colUnit.Name = "colUnit";
      this.colUnit.OptionsColumn.AllowEdit = false;
      this.colUnit.OptionsColumn.AllowFocus = false;
      this.colUnit.OptionsColumn.ReadOnly = true;
      // 
      // colRxNodeString
      // 
      resources.ApplyResources(this.colRxNodeString, "colRxNodeString");
      this.colRxNodeString.ColumnEdit = this.textEditNodeDefault;
      this.colRxNodeString.FieldName = "RxNodeString";
      this.colRxNodeString.Name = "colRxNodeString";
      this.colRxNodeString.OptionsColumn.AllowEdit = false;
      this.colRxNodeString.OptionsColumn.AllowFocus = false;
      this.colRxNodeString.OptionsColumn.ReadOnly = true;
      // 
      // textEditNodeDefault
      // 
      resources.ApplyResources(this.textEditNodeDefault, "textEditNodeDefault");
      this.textEditNodeDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNodeDefault.ImageList = null;
      this.textEditNodeDefault.Name = "textEditNodeDefault";
      this.textEditNodeDefault.ReadOnly = true;
      // 
      // colTxNodeString
      // 
      resources.ApplyResources(this.colTxNodeString, "colTxNodeString");
      this.colTxNodeString.ColumnEdit = this.textEditNodeDefault;
      this.colTxNodeString.FieldName = "TxNodeString";
      this.colTxNodeString.Name = "colTxNodeString";
      this.colTxNodeString.OptionsColumn.AllowEdit = false;
      this.colTxNodeString.OptionsColumn.AllowFocus = false;
      this.colTxNodeString.OptionsColumn.ReadOnly = true;
      // 
      // colSymbolicValue
      // 
      resources.ApplyResources(this.colSymbolicValue, "colSymbolicValue");
      this.colSymbolicValue.ColumnEdit = this.comboSymbolicValue;
      this.colSymbolicValue.FieldName = "colSymbolicValue";
      this.colSymbolicValue.Name = "colSymbolicValue";
      this.colSymbolicValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colSymbolicValue.UnboundType = DevExpress.Data.UnboundColumnType.Object;
      // 
      // comboSymbolicValue
      // 
      resources.ApplyResources(this.comboSymbolicValue, "comboSymbolicValue");
      this.comboSymbolicValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboSymbolicValue.Buttons"))))});
      this.comboSymbolicValue.Name = "comboSymbolicValue";
      this.comboSymbolicValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      // 
      // colTxAck
      // 
      resources.ApplyResources(this.colTxAck, "colTxAck");
      this.colTxAck.ColumnEdit = this.pictureTxAck;
      this.colTxAck.FieldName = "colTxAck";
      this.colTxAck.Name = "colTxAck";
      this.colTxAck.OptionsColumn.AllowEdit = false;
      this.colTxAck.OptionsColumn.AllowFocus = false;
      this.colTxAck.OptionsColumn.ReadOnly = true;
      this.colTxAck.UnboundType = DevExpress.Data.UnboundColumnType.Object;
      // 
      // pictureTxAck
      // 
      this.pictureTxAck.Name = "pictureTxAck";
      resources.ApplyResources(this.pictureTxAck, "pictureTxAck");
      // 
      // colSigLen
      // 
      resources.ApplyResources(this.colSigLen, "colSigLen");
      this.colSigLen.FieldName = "Length";
      this.colSigLen.Name = "colSigLen";
      this.colSigLen.OptionsColumn.AllowEdit = false;
      this.colSigLen.OptionsColumn.AllowFocus = false;
      this.colSigLen.OptionsColumn.ReadOnly = true;
      // 
      // textEditNameCAN
      // 
      resources.ApplyResources(this.textEditNameCAN, "textEditNameCAN");
      this.textEditNameCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNameCAN.ImageIndex = 0;
      this.textEditNameCAN.ImageList = this.mSignalImageList;
      this.textEditNameCAN.Name = "textEditNameCAN";
      this.textEditNameCAN.ReadOnly = true;
      // 
      // textEditNameLIN
      // 
      resources.ApplyResources(this.textEditNameLIN, "textEditNameLIN");
      this.textEditNameLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNameLIN.ImageIndex = 1;
      this.textEditNameLIN.ImageList = this.mSignalImageList;
      this.textEditNameLIN.Name = "textEditNameLIN";
      this.textEditNameLIN.ReadOnly = true;
      // 
      // textEditNameFR
      // 
      resources.ApplyResources(this.textEditNameFR, "textEditNameFR");
      this.textEditNameFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNameFR.ImageIndex = 2;
      this.textEditNameFR.ImageList = this.mSignalImageList;
      this.textEditNameFR.Name = "textEditNameFR";
      this.textEditNameFR.ReadOnly = true;
      // 
      // textEditNameETH
      // 
      this.textEditNameETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNameETH.ImageIndex = 4;
      this.textEditNameETH.ImageList = this.mSignalImageList;
      this.textEditNameETH.Name = "textEditNameETH";
      this.textEditNameETH.ReadOnly = true;
      // 
      // textEditMuxCAN
      // 
      resources.ApplyResources(this.textEditMuxCAN, "textEditMuxCAN");
      this.textEditMuxCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMuxCAN.ImageList = null;
      this.textEditMuxCAN.Name = "textEditMuxCAN";
      this.textEditMuxCAN.ReadOnly = true;
      // 
      // textEditMuxLIN
      // 
      resources.ApplyResources(this.textEditMuxLIN, "textEditMuxLIN");
      this.textEditMuxLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMuxLIN.ImageList = null;
      this.textEditMuxLIN.Name = "textEditMuxLIN";
      this.textEditMuxLIN.ReadOnly = true;
      // 
      // textEditMuxFR
      // 
      resources.ApplyResources(this.textEditMuxFR, "textEditMuxFR");
      this.textEditMuxFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMuxFR.ImageList = null;
      this.textEditMuxFR.Name = "textEditMuxFR";
      this.textEditMuxFR.ReadOnly = true;
      // 
      // textEditMuxETH
      // 
      this.textEditMuxETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMuxETH.ImageList = null;
      this.textEditMuxETH.Name = "textEditMuxETH";
      this.textEditMuxETH.ReadOnly = true;
      // 
      // textEditMessageCAN
      // 
      resources.ApplyResources(this.textEditMessageCAN, "textEditMessageCAN");
      this.textEditMessageCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessageCAN.ImageList = null;
      this.textEditMessageCAN.Name = "textEditMessageCAN";
      this.textEditMessageCAN.ReadOnly = true;
      // 
      // textEditMessageLIN
      // 
      resources.ApplyResources(this.textEditMessageLIN, "textEditMessageLIN");
      this.textEditMessageLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessageLIN.ImageList = null;
      this.textEditMessageLIN.Name = "textEditMessageLIN";
      this.textEditMessageLIN.ReadOnly = true;
      // 
      // textEditMessageFR
      // 
      resources.ApplyResources(this.textEditMessageFR, "textEditMessageFR");
      this.textEditMessageFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessageFR.ImageList = null;
      this.textEditMessageFR.Name = "textEditMessageFR";
      this.textEditMessageFR.ReadOnly = true;
      // 
      // textEditMessageETH
      // 
      this.textEditMessageETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessageETH.ImageList = null;
      this.textEditMessageETH.Name = "textEditMessageETH";
      this.textEditMessageETH.ReadOnly = true;
      // 
      // textEditMessagePDU
      // 
      resources.ApplyResources(this.textEditMessagePDU, "textEditMessagePDU");
      this.textEditMessagePDU.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditMessagePDU.ImageList = null;
      this.textEditMessagePDU.Name = "textEditMessagePDU";
      this.textEditMessagePDU.ReadOnly = true;
      // 
      // textEditNodeCAN
      // 
      resources.ApplyResources(this.textEditNodeCAN, "textEditNodeCAN");
      this.textEditNodeCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNodeCAN.ImageList = null;
      this.textEditNodeCAN.Name = "textEditNodeCAN";
      this.textEditNodeCAN.ReadOnly = true;
      // 
      // textEditNodeLIN
      // 
      resources.ApplyResources(this.textEditNodeLIN, "textEditNodeLIN");
      this.textEditNodeLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNodeLIN.ImageList = null;
      this.textEditNodeLIN.Name = "textEditNodeLIN";
      this.textEditNodeLIN.ReadOnly = true;
      // 
      // textEditNodeFR
      // 
      resources.ApplyResources(this.textEditNodeFR, "textEditNodeFR");
      this.textEditNodeFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNodeFR.ImageList = null;
      this.textEditNodeFR.Name = "textEditNodeFR";
      this.textEditNodeFR.ReadOnly = true;
      // 
      // textEditNodeETH
      // 
      this.textEditNodeETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
      this.textEditNodeETH.ImageList = null;
      this.textEditNodeETH.Name = "textEditNodeETH";
      this.textEditNodeETH.ReadOnly = true;
      // 
      // mMuxImageList
      // 
      this.mMuxImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mMuxImageList.ImageStream")));
      this.mMuxImageList.Images.SetKeyName(0, "signalMuxCAN.png");
      this.mMuxImageList.Images.SetKeyName(1, "signalMuxLIN.png");
      this.mMuxImageList.Images.SetKeyName(2, "signalMuxFR.png");
      this.mMuxImageList.Images.SetKeyName(3, "signalMuxDefault.png");
      this.mMuxImageList.Images.SetKeyName(4, "signalMuxETH.png");
      // 
      // mMessageImageList
      // 
      this.mMessageImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mMessageImageList.ImageStream")));
      this.mMessageImageList.Images.SetKeyName(0, "messageCAN.png");
      this.mMessageImageList.Images.SetKeyName(1, "messageLIN.png");
      this.mMessageImageList.Images.SetKeyName(2, "messageFR.png");
      this.mMessageImageList.Images.SetKeyName(3, "messageDefault.png");
      this.mMessageImageList.Images.SetKeyName(4, "PDU.png");
      this.mMessageImageList.Images.SetKeyName(5, "messageETH.png");
      // 
      // mNodeImageList
      // 
      this.mNodeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mNodeImageList.ImageStream")));
      this.mNodeImageList.Images.SetKeyName(0, "nodeCAN.png");
      this.mNodeImageList.Images.SetKeyName(1, "nodeLIN.png");
      this.mNodeImageList.Images.SetKeyName(2, "nodeFR.png");
      this.mNodeImageList.Images.SetKeyName(3, "nodeDefault.png");
      this.mNodeImageList.Images.SetKeyName(4, "nodeETH.png");
      // 
      // mPendingImageList
      // 
      this.mPendingImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mPendingImageList.ImageStream")));
      this.mPendingImageList.Images.SetKeyName(0, "signalPendingCAN.ico");
      this.mPendingImageList.Images.SetKeyName(1, "signalPendingLIN.ico");
      this.mPendingImageList.Images.SetKeyName(2, "signalPendingFR.ico");
      this.mPendingImageList.Images.SetKeyName(3, "signalPendingDefault.ico");
      this.mPendingImageList.Images.SetKeyName(4, "signalPendingETH.ico");
      // 
      // this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mGridControl);
      this.Name = "VSignalControl";
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.vSignalListBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameDefault)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxDefault)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPhys)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditRaw)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageDefault)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeDefault)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSymbolicValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureTxAck)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameCAN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameLIN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameFR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNameETH)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxCAN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxLIN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxFR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMuxETH)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageCAN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageLIN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageFR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessageETH)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMessagePDU)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeCAN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeLIN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeFR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNodeETH)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mMuxImageList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mMessageImageList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPendingImageList)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
