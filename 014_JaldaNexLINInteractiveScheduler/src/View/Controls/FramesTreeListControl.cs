/*
 * Shows the frames of one selected container in a tree list and reports which frame the user has
 * focused. Setting SelectedFrameContainer throws away the old data adapter, binds a new one to the
 * tree and listens for the container's Disposing event, so the view empties itself when the
 * container goes away. The tree raises ResolveCloneableObject to map each row to a model object,
 * either a node record or a frame record. When focus moves, only frames reach FocusedFrame, which
 * then raises FocusedFrameChanged.
 */
using System;
using DevExpress.XtraTreeList.Columns;
using JaldaNex.LIN.InteractiveScheduler.Model;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.FrameTypes;
using System.Diagnostics.CodeAnalysis;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.DataAdapters;
using JaldaNex.LIN.InteractiveScheduler.Utilities;
using DevExpress.XtraTreeList;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
  public partial class FramesTreeListControl : UserControl
  {
    #region fields

    /// <summary>
    /// The container whose frames are shown, or null when nothing is bound. While it is held, this
    /// control is subscribed to its Disposing event.
    /// </summary>
    private ICloneableObject mSelectedFrameContainer;
    /// <summary>
    /// The frame on the focused row, or null when that row is not a frame.
    /// </summary>
    private IFrame mFocusedFrame;
    /// <summary>
    /// A new adapter is built for each container. This control owns it and disposes it when the
    /// container is replaced or cleared.
    /// </summary>
    private FramesTreeListDataAdapter mDataAdapter;

    #endregion

    #region events

    public event EventHandler FocusedFrameChanged;
        
    #endregion

    #region properties

    public ICloneableObject SelectedFrameContainer
    {
      get { return mSelectedFrameContainer; }
      // The setter goes through SelectFrameContainer so that unsubscribing, disposing the old
      // adapter and rebinding happen together.
      set { SelectFrameContainer(value); }
    }

    public IFrame FocusedFrame
    {
      get
      {
        return mFocusedFrame;
      }
      set
      {
        // Moving between two rows that both resolve to null, such as two node rows, raises no
        // event.
        if (mFocusedFrame == value)
        {
          return;
        }

        mFocusedFrame = value;

        OnFocusedFrameChanged();
      }
    }

    public ExtendedTreeList TreeList
    {
      get { return mTreeList; }
    }
    #endregion

    #region construction

    public FramesTreeListControl()
    {
      InitializeComponent();

      // The editors below are looked up by key in this shared repository, so each key must match
      // an item registered there.
      mTreeList.ExternalRepository = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository;

      mActiveColumn.ColumnEdit = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository.Items["repositoryItemAutoPostCheckEdit"];
      mDlcColumn.ColumnEdit = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository.Items["repositoryItemDataLengthCodeTypeConverter"];
      mSendTypeColumn.ColumnEdit = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository.Items["repositoryItemFrameSendTypeTypeConverter"];
      mTriggerColumn.ColumnEdit = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository.Items["repositoryItemTriggerMode"];
      mFrameIdColumn.ColumnEdit = JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems.RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
    }

    #endregion

    #region destruction

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        // Assigning null detaches the Disposing handler and disposes the adapter, so the container
        // no longer holds a reference to this control.
        SelectedFrameContainer = null;
      }
      base.Dispose(disposing);
    }

    #endregion

    #region protected methods

    protected virtual void OnFocusedFrameChanged()
    {
      if (FocusedFrameChanged != null)
      {
        FocusedFrameChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    #region private methods

    private void SelectFrameContainer(ICloneableObject container)
    {
      // Selecting the same container again, or null while already null, rebuilds nothing.
      if (mSelectedFrameContainer == container)
      {
        return;
      }

      if (mSelectedFrameContainer != null)
      {
        // The old container is detached first, so disposing it later no longer clears this
        // control.
        mSelectedFrameContainer.Disposing -= mSelectedFrameContainer_Disposing;
      }

      mSelectedFrameContainer = container;

      if (mSelectedFrameContainer != null)
      {
        mSelectedFrameContainer.Disposing += mSelectedFrameContainer_Disposing;
      }

      if (mDataAdapter != null)
      {
        // The tree is unbound before the adapter is disposed, so it never reads from a disposed
        // source.
        mTreeList.DataSource = null;
        mDataAdapter.Dispose();
      }

      mDataAdapter = mSelectedFrameContainer != null ?
        new FramesTreeListDataAdapter(mTreeList, mSelectedFrameContainer) : null;

      // A container that is an INode hides the root lines; any other container shows them.
      mTreeList.OptionsView.ShowRoot = !(mSelectedFrameContainer is INode);

      // With no container the data source is null, which leaves the tree empty.
      mTreeList.DataSource = mDataAdapter;
    }
    #endregion

    #region event handler

    private void mTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      // Rows not backed by FramesTreeListData keep the default drawing.
      var data = mTreeList.GetDataRecordByNode(e.Node) as FramesTreeListData;
      if (data == null)
      {
        return;
      }

      // Rows that carry node data draw only their Name cell; every other column is left blank.
      if (data.NodeData != null && e.Column.FieldName != "Name")
      {
        e.DrawEmptyCell();
        e.Handled = true;
      }
    }

    private void mTreeList_FocusedCloneableObjectChanged(object sender, EventArgs e)
    {
      // The as-cast gives null for node rows, so focusing a node clears FocusedFrame.
      FocusedFrame = mTreeList.FocusedCloneableObject as IFrame;
    }

    private void mTreeList_ResolveCloneableObject(object sender, ResolveCloneableObjectEventArgs e)
    {
      // Other item types are left unhandled and get the tree's default resolution.
      if (!(e.TreeListItem is FramesTreeListData))
      {
        return;
      }
      var data = (FramesTreeListData)e.TreeListItem;
      // When a record has both, node data takes precedence over frame data.
      if (data.NodeData != null)
      {
        e.Result = data.NodeData;
      }
      else
      {
        e.Result = data.FrameData;
      }
      e.Handled = true;
    }

    #endregion

    private void mSelectedFrameContainer_Disposing(object sender, EventArgs e)
    {
      // Clears the selection, which disposes the adapter and empties the tree.
      SelectFrameContainer(null);
    }

    private void repositoryItemButtonSend_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
    }
  }
}
