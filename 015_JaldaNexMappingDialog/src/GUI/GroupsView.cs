namespace JaldaNex.MappingDialog.GUI
{
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraTreeList;
  using DevExpress.XtraTreeList.Nodes;
  using DevExpress.Utils;
  using DevExpress.XtraTreeList.Columns;
  using Helpers;
  using Interfaces;
  using Vector.INotifyPropertyChangedExtensions;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Vector.Utilities;
  using Vector.ValidationFramework;
  using ViewModel;
  using Vector.Windows.Input.Commands;
  using Vector.ViewModelUtilities;
  using Vector.WinFormsMvvm;
  using Vector.WinFormsMvvmUtils;
  using Converter;

  public partial class GroupsView : UserControl
  {
    private Vector.Common.DevExpress.XtraTreeListGeneralService mTreeListService;
    private Vector.Common.DevExpress.XtraTreeListKeyboardNavigationService mKeyboardNavigationService;
    private Font mBoldFont;
    private GroupsViewModel mGroupsViewModel;

    public event EventHandler GroupsViewModelChanged;

    public GroupsView()
    {
      InitializeComponent();
      mBoldFont = new Font(Font, FontStyle.Bold);
    }

    private void GroupsView_Load(object sender, EventArgs e)
    {
      mKeyboardNavigationService = new Vector.Common.DevExpress.XtraTreeListKeyboardNavigationService( mTreeList );
      mTreeListService = new Vector.Common.DevExpress.XtraTreeListGeneralService( mTreeList );
      mTreeListService.InitAppearance();

      // The tree services are created before this check so the designer still gets the same
      // appearance; bindings need runtime objects and are skipped in design mode.
      if ( DesignMode )
      {
        return;
      }

      InitTypeImageList();
      SetBindings();
    }

    private void InitTypeImageList()
    {
      mImageListTreeList.ColorDepth = ColorDepth.Depth32Bit;

      mRepositoryItemImageComboBox.SmallImages = mImageListTreeList;
      // One combo item per image, with the value equal to the image index, so a record's
      // ImageIndex of 0 or 1 maps straight to the matching image in the list.
      for ( int i = 0; i < mImageListTreeList.Images.Count; i++ )
      {
        mRepositoryItemImageComboBox.Items.Add( new ImageComboBoxItem( string.Empty, i, i ) );
      }
    }

    private void SetBindings()
    {
      // Without the helper instance no bindings or drop commands are attached, and the tree stays
      // unbound.
      if ( MappingHelper.GetInstance() == null )
      {
        return;
      }

      // Editing is turned off while a measurement runs or in the CANoePEX variant. This is
      // evaluated once, when the bindings are set up on load.
      mTreeList.OptionsBehavior.Editable = !MappingHelper.GetInstance().IsMeasurementRunning && !MappingHelper.GetInstance().IsCANoePEX;

      this.BindToPropertyPathOneWay( () => mBtnNewRtGroup.Visible, () => GroupsViewModel.WithRtGroups );
      this.BindToPropertyPathOneWay( () => mTreeList.DataSource, () => GroupsViewModel.TreeListViewModelList);
      this.BindToPropertyPathOneWay( () => mTreeList.IsFileDrag, () => GroupsViewModel.IsFileDrag );
      
      VisibleChanged += new EventHandler( GroupsView_VisibleChanged );

      // Two-way binding: focusing a node updates CurrentFocusedGroup, and a change in the view
      // model refocuses the matching node through the converter.
      this.BindToPropertyPathTwoWay( () => mTreeList.FocusedNode, () => GroupsViewModel.CurrentFocusedGroup, new ViewModel2NodeConverter(), () => mTreeList );

      this.BindClickToCommand( mBtnRemoveGroup, () => GroupsViewModel.RemoveGroupCommand, () => GroupsViewModel.CurrentFocusedGroup );
      this.BindClickToCommand( mBtnNewLG, () => GroupsViewModel.AddNewLogicalGroupToRtGroupCommand, () => GroupsViewModel.CurrentFocusedGroup );
      this.BindClickToCommand( mBtnNewRtGroup, () => GroupsViewModel.AddNewRtGroupCommand );
      
      // Configure drop behavior
      this.BindObjectsDropToCommands( mTreeList,
        new List<DropBindingDefinition>
        {
          // Mapping relations: move
          new DropBindingDefinition(DragDropEffects.Move, DragAndDropKeyStates.None, () => GroupsViewModel.MoveMappingRelationsToGroupCommand),

          // Mapping relations: copy
          new DropBindingDefinition(DragDropEffects.Copy, DragAndDropKeyStates.ControlKey, () => GroupsViewModel.CopyMappingRelationsToGroupCommand),

          // Mapping relations:force move (not copy needed because of drop marker; will always be valid; use force move also to override key modifier copy)
          new DropBindingDefinition(DragDropEffects.Move, DragAndDropKeyStates.ShiftKey, () => GroupsViewModel.MoveMappingRelationsToGroupCommand),
          
          // New LogicalGroups: move internally 
          new DropBindingDefinition( DragDropEffects.Move, DragAndDropKeyStates.None, () => GroupsViewModel.MoveLogicalGroupsInternallyCommand ),
          
          // New Logical Groups: copy internally 
          new DropBindingDefinition( DragDropEffects.Copy, DragAndDropKeyStates.ControlKey,() => GroupsViewModel.CopyLogicalGroupsInternallyCommand ),
          
          // New Logical Groups: force move internally 
          new DropBindingDefinition( DragDropEffects.Move, DragAndDropKeyStates.ShiftKey, () => GroupsViewModel.MoveLogicalGroupsInternallyCommand ),

          // Files
          new DropBindingDefinition( DragDropEffects.Copy, DragAndDropKeyStates.None, () => GroupsViewModel.DragFileCommand )
        },
        new TreeListDragDropConverter(),
        () => mTreeList
      );

      this.BindKeyDownToCommand( mTreeList, Keys.Delete, () => GroupsViewModel.RemoveGroupCommand, () => GroupsViewModel.CurrentFocusedGroup );

      // New import/export button
      this.BindClickToCommand( mBtnExportGroup, () => GroupsViewModel.ExportMappingGroupsCommand );

      this.BindClickToCommand( mBtnImportGroup, () => GroupsViewModel.ImportMappingGroupsCommand );

      this.BindClickToCommand( mBtnAppendGroup, () => GroupsViewModel.AppendMappingGroupsCommand );
    }

    private void mGroupsViewModel_Validated( object sender, ValidatedEventArgs e )
    {
      // A full data-source refresh happens only when validation reports structural changes;
      // otherwise a repaint is enough to update the error marks.
      if (e.DataRefreshRequired)
      {
        mTreeList.RefreshDataSource();
      }

      mTreeList.Invalidate();
    }

    private void GroupsView_VisibleChanged( object sender, EventArgs e )
    {
      if ( !Visible || mGroupsViewModel == null )
      {
        return;
      }

      // Read before ExpandAll, because expanding can move focus and change the view model's
      // focused group through the two-way binding.
      BaseGroupViewModel focusedGroup = mGroupsViewModel.CurrentFocusedGroup;

      mTreeList.ExpandAll();
      // When the control becomes visible again, focus is restored onto the group the view model
      // still considers focused.
      mTreeList.FocusedNode = mTreeList.FindNodeByKeyID( focusedGroup );
    }

    public GroupsViewModel GroupsViewModel
    {
      get
      {
        return this.mGroupsViewModel;
      }
      set
      {
        // Unsubscribe from the old model first so a replaced view model cannot keep this control
        // alive or trigger redraws on it.
        if ( this.mGroupsViewModel != null )
        {
          this.mGroupsViewModel.Validated -= new ValidatedEventHandler( this.mGroupsViewModel_Validated );
        }

        this.mGroupsViewModel = value;
        // Raised before subscribing to Validated, so handlers see the new model already stored in
        // the property.
        this.FireGroupsViewModelChanged();

        if ( this.mGroupsViewModel != null )
        {
          this.mGroupsViewModel.Validated += new ValidatedEventHandler( this.mGroupsViewModel_Validated );
        }
      }
    }

    private void FireGroupsViewModelChanged()
    {
      if (this.GroupsViewModelChanged != null)
      {
        this.GroupsViewModelChanged( this, EventArgs.Empty );
      }
    }

    private TreeListHitInfo mDownHitInfo;

    /// <summary>
    /// mTreeList_MouseDown
    /// </summary>
    /// <remarks>
    /// Holds it HitInfo object. 
    /// nullifies DownhitInfo in case of more than one treenode is selected
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_MouseDown( object sender, MouseEventArgs e )
    {
      mTreeListService.MouseDown( e );

      // Cleared on every press so a drag only starts from a press that hit a node; a stale hit
      // from an earlier click would otherwise start a drag on the next move.
      this.mDownHitInfo = null;
      TreeListHitInfo hitInfo = mTreeList.CalcHitInfo( new Point( e.X, e.Y ) );
      //for multi selection
      if ( ModifierKeys != Keys.None )
      {
        return;
      }

      //check left mouse button and that a treenode is hit
      if ( e.Button == MouseButtons.Left && hitInfo.Node != null )
      {
        this.mDownHitInfo = hitInfo;
      }
    }

    /// <summary>
    /// mTreeList_MouseMove
    /// </summary>
    /// <remarks>
    /// StartDrag after dragBox fath has been left
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_MouseMove( object sender, MouseEventArgs e )
    {
      // Exit if not LMB
      if (e.Button != MouseButtons.Left)
      { return; }

      // Start drag drop if mouse moved out of drag area
      if (this.mDownHitInfo != null)
      {
        Size dragSize = SystemInformation.DragSize;
        // The box is centred on the press point using the system drag size. For example, with a
        // 4x4 drag size and a press at (100, 50), the box spans (98, 48) to (102, 52), and a drag
        // starts once the cursor leaves it.
        Rectangle dragBox =
          new Rectangle( new Point( this.mDownHitInfo.MousePoint.X - (dragSize.Width / 2), this.mDownHitInfo.MousePoint.Y - (dragSize.Height / 2) ), dragSize );
        if (!dragBox.Contains( new Point( e.X, e.Y ) ))
        {
          this.StartDragDrop();
          // Cleared after the drag returns so that further moves with the button still held do not
          // start a second drag.
          this.mDownHitInfo = null;
        }
      }
    }

    /// <summary>
    /// mTreeList_MouseUp
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_MouseUp( object sender, MouseEventArgs e )
    {
      mTreeListService.MouseUp( e );
      mTreeList.DragTargetNode = null;
    }

    #region drag & drop stuff

    /// <summary>
    /// mTreeList_DragLeave
    /// </summary>
    /// <remarks>
    /// All Hide the drag arrows 
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragLeave( object sender, EventArgs e )
    {
      this.mTreeList.DragTargetNode = null;
    }

    /// <summary>
    /// mTreeList_DragEnter
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragEnter( object sender, DragEventArgs e )
    {
    }

    /// <summary>
    /// mTreeList_DragOver
    /// </summary>
    /// <remarks>
    /// Show the drag arrows of a valid drop target
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragOver( object sender, DragEventArgs e )
    {
      Point targetPoint = this.mTreeList.PointToClient( new Point( e.X, e.Y ) );
      TreeListHitInfo hitTestTree = this.mTreeList.CalcHitInfo( targetPoint );
      
      // Over empty space the target is cleared; over a node it is replaced. Other hit areas leave
      // the previous target, so the marker stays where it was.
      if (hitTestTree.HitInfoType == HitInfoType.Empty)
      {
        mTreeList.DragTargetNode = null;
      }

      if ( hitTestTree.Node != null )
      {
        mTreeList.DragTargetNode = hitTestTree.Node;
      }

      // Invalidate so the drop marker is redrawn at the new target on every drag-over.
      mTreeList.Invalidate();
    }
    
    /// <summary>
    /// mTreeList_DragDrop
    /// </summary>
    /// <remarks>
    /// Hides the drag arrows
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragDrop( object sender, DragEventArgs e )
    {
      mTreeList.DragTargetNode = null;
    }

    #endregion drag & drop stuff

    #region mTreeList events stuff

    private void mTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      // needed because GroupsViewModel is set not before the gui is (completly) initialized
      if (DesignMode)
      { return; }

      // The services are created in Load, but focus events can fire earlier during initialisation,
      // so a null check is needed.
      if( mTreeListService != null)
      {
        mTreeListService.FocusedNodeChanged( e );
      }
    }

    private void mTreeList_FocusedColumnChanged( object sender, FocusedColumnChangedEventArgs e )
    {
      // needed because GroupsViewModel is set not before the gui is (completly) initialized
      if (DesignMode)
      { return; }

      if( mTreeListService != null)
      {
        mTreeListService.FocusedColumnChanged( e );
      }
    }

    private void mTreeList_CalcNodeDragImageIndex( object sender, CalcNodeDragImageIndexEventArgs e )
    {
      // An image index of -1 means no node image is shown while dragging.
      e.ImageIndex = -1;
      return;
    }

    private void mTreeList_CellValueChanged( object sender, CellValueChangedEventArgs e )
    {
    }

    private void mTreeList_CompareNodeValues( object sender, CompareNodeValuesEventArgs e )
    {
    }

    private void mTreeList_CustomDrawNodeCell( object sender, CustomDrawNodeCellEventArgs e )
    {
      // Cells are drawn before a view model is assigned, so nothing is painted until a model and
      // its validator exist.
      if ( mGroupsViewModel == null || mGroupsViewModel.GUIValidator == null )
      {
        return;
      }
      TreeList treeList = e.Column.TreeList;

      BaseGroupViewModel modelElement = treeList.GetDataRecordByNode( e.Node ) as BaseGroupViewModel;

      string modelPropertyName = "";

      if ( e.Column == this.mColGroupName )
      {
        modelPropertyName = NameOfHelper.GetNameOf( () => modelElement.Model.Name );
        if(e.Node.Focused)
        { e.Appearance.Font = this.mBoldFont; }
      }
      
      // !! Always fulfill all other criteria (like for example focused row) && call of Display error since it needs to reset values after group gets removed 
      if ( modelPropertyName != "" )
      {
        ModelElementCollection collection = new ModelElementCollection();
        if ( modelElement != null )
        {
          collection.AddModelElement( modelElement.Model, modelPropertyName );

          // The row index passed to the validator is the record's position in
          // TreeListViewModelList, not the node's visible position in the tree.
          mGroupsViewModel.GUIValidator.TreeList.DisplayErrorWithoutMapping( e.Column, mGroupsViewModel.TreeListViewModelList.IndexOf( modelElement ), e, collection );
        }
      }
    }

    private string GetModelPropertyName( BaseGroupViewModel modelElement, TreeListColumn column )
    {
      string name = "";

      if ( column == this.mColActive )
      {
        name = NameOfHelper.GetNameOf( () => modelElement.Model.Active );
      }
      else if ( column == this.mColGroupName)
      {
        name = NameOfHelper.GetNameOf( () => modelElement.Model.Name );
      }
      return name;
    }

    private void mTreeList_CustomNodeCellEdit( object sender, GetCustomNodeCellEditEventArgs e )
    {
    }
    
    private void mTreeList_EditorKeyDown(object sender, KeyEventArgs e)
    {
      mKeyboardNavigationService.EditorKeyDown(e);
    }

    private void mTreeList_GetStateImage( object sender, GetStateImageEventArgs e )
    {
    }

    private void mTreeList_KeyDown( object sender, KeyEventArgs e )
    {
      mKeyboardNavigationService.KeyDown( e );
    }

    private void mTreeList_ShowingEditor( object sender, System.ComponentModel.CancelEventArgs e )
    {
    }

    private void mTreeList_ShownEditor( object sender, EventArgs e )
    {
      mKeyboardNavigationService.ShownEditor();
    }

    #endregion mTreeList events stuff

    /// <summary>
    /// RepositoryItemCheckEdit checked changed event
    /// used to close editor, otherwise edit mode will get sticky
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mRepositoryItemCheckEdit_CheckedChanged( object sender, EventArgs e )
    {
      // Closing the editor on every toggle commits the checkbox value right away, so the cell does
      // not stay in edit mode.
      mTreeList.CloseEditor();
    }

    #region drag and drop mouse handling

    List<LogicalGroupViewModel> mDragSource = new List<LogicalGroupViewModel>();

    /// <summary>
    /// StartDragDrop of node(s)
    /// </summary>
    /// <remarks>
    /// Creates a dataobject which holds the nodes content
    /// Note: Events DragEnter, DragLeave, DragOver, DragOver,
    ///       are processed in this thread !!
    /// </remarks>
    private void StartDragDrop()
    { // all the following stuff will be handled in DoDragDrop thread
      // now we have got a valid selected treelistnode(s).

      mDragSource.Clear();
      // Only logical groups are dragged from the tree; selected nodes of any other record type are
      // skipped, and if nothing remains no drag starts and IsInternalDragDrop stays false.
      foreach ( TreeListNode node in mTreeList.Selection )
      {
        LogicalGroupViewModel data = mTreeList.GetDataRecordByNode( node ) as LogicalGroupViewModel;
        if ( data != null )
        {
          mDragSource.Add( data );
        }
      }

      if (mDragSource.Count==0)
      { return; }
 
      mTreeList.IsInternalDragDrop = true; // indicate internal drag (need e.g for drop marker indication)

      DataObject dragData = new DataObject();
      dragData.SetData( typeof( List<LogicalGroupViewModel> ), mDragSource );

      // DoDragDrop blocks until the drop completes or is cancelled, so everything after this call
      // runs once the drag is over. Copy is offered alongside Move so a Ctrl-drop can pick the
      // copy binding.
      DragDropEffects effect = this.DoDragDrop(dragData, DragDropEffects.Copy | DragDropEffects.Move); // use DragDropEffects.Copy to allow copy drag, because of DragDrop only Move is allowed; does not work with EffectKeyModifier!       


      // now we are back from DoDragDrop thread
      if (effect == DragDropEffects.None)
      {
        // A cancelled or rejected drag returns None; the collected groups are dropped so a later
        // drop does not see a stale source list.
        mDragSource.Clear(); // something went wrong, reset dragSource
      }

      // Reset after every drag, successful or not, so later external or file drags are not treated
      // as internal.
      mTreeList.IsInternalDragDrop = false;
    }

    #endregion drag and drop mouse handling
  }
}
