/*
 * A user control that lists the frame filters of the component's model in a grid, shows the
 * properties of a single selected filter in a second, grouped grid, and hands menu commands for
 * adding, activating, copying, pasting and deleting filters to the host. The constructor only
 * builds the controls; InitializeView must run before use, since it supplies the component, loads
 * the stored grouping, fills the combo editors, binds the filter list, subscribes to the model's
 * events and creates every command. Model events for added, removed and changed filters refresh
 * the list and then the properties grid, as does any selection change. Symbols dropped on the list
 * become database frame filters through the data exchange client, and dragging selected rows out
 * passes them to the data exchange server. Menu commands and Ctrl+C/Ctrl+V share one copy list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.DataExchange;
using JaldaNex.FlexRay.FilterBlock.Controls;
using Vector.Common.DevExpress;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock
{
   internal partial class FrameFilterControl : UserControl, IFilterControlView
   {
      /// <summary>
      /// Supplies the model, the application interface and the data exchange server; stays null
      /// until InitializeView sets it.
      /// </summary>
      private FilterBlockComponent mComponent;
      /// <summary>
      /// Holds the persisted grouping choice; SetGroupIndex writes it and the property-change
      /// handler reads it to decide whether the list must be regrouped.
      /// </summary>
      private FrameControlConfiguration mConfig;
      /// <summary>
      /// Tab page that hosts this control, returned unchanged by ParentControl.
      /// </summary>
      private TabPage mParentControl;
      // commands
      private CmdGeneralAction mCmdActivate,
         mCmdDeactivate,
         mCmdActivateAll,
         mCmdDeactivateAll,
         mCmdCopy,
         mCmdPaste,
         mCmdSelectAll;
      /// <summary>
      /// Hit information from the last mouse press on the filter list; MouseMove uses its point as
      /// the drag origin and only starts a drag when that press was on a data cell.
      /// </summary>
      private GridHitInfo mDragHitInfo;
      /// <summary>
      /// Set by the first DragOver of a drag so IsValidDropData, which already runs the drop into
      /// the exchange client, runs once per drag; DragLeave, DragDrop and the start of an outgoing
      /// drag clear it.
      /// </summary>
      private bool mIsDragOver;
      private CmdAddDatabaseFrameFilter mCommandAddFromDatabase;
      /// <summary>
      /// The three grouping commands share CommandHandlerSetGroup and carry the indexes 0, 1 and 2
      /// that SetGroupIndex understands.
      /// </summary>
      private CmdSetViewGroup mCommandGroupNone,
         mCommandGroupChannel,
         mCommandGroupChannelAndMask;
      private CmdGeneralAction mCommandAddRawFrameFilter,
         mCommandAddSlotRangeFilter,
         mCommandAddStaticRangeFilter,
         mCommandAddDynamicRangeFilter,
         mDeleteSelectedFilters;
      // A filter item list which represents all selected/copied filter items
      private List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();
      // exchange client
      private FrameDataExchangeClient mDataExchangeClient;
      // proxy to manage the property grid of selected filter item
      private FramePropertyDescriptorList mPropertyDescriptor;
      /// <summary>
      /// Receives the frame grid's mouse and cell-value events; it is created for the Enabled, NF,
      /// Channel and ChannelMask columns.
      /// </summary>
      private XtraGridMultiSelectEditService mMultiSelectEditService;

      /// <summary>
      /// Binds the properties grid to the placeholder list so it has rows before any filter is
      /// chosen; UpdatePropertiesView restores this same list whenever no single filter is
      /// selected.
      /// </summary>
      public FrameFilterControl()
      {
         this.InitializeComponent();

         this.mPropertyDescriptor = new FramePropertyDescriptorList();
         this.mGridControlFrameProperties.DataSource = this.mPropertyDescriptor.Properties;
      }

      /// <summary>
      /// Order matters: mConfig must be loaded before SetGroupIndex, the channel combo needs the
      /// component's channel count, and the commands are built last, after the grid is bound.
      /// </summary>
      public void InitializeView( FilterBlockComponent component, TabPage parentControl )
      {
         this.mComponent = component;
         this.mParentControl = parentControl;
         // This client gathers the symbols of a drop; IsValidDropData fills it and DropData reads
         // it.
         this.mDataExchangeClient = new FrameDataExchangeClient( component.DataExchangeServer );
         // subscribe to configuration changed event
         this.mComponent.OnConfigurationChanged += new System.EventHandler( this.mComponent_OnConfigurationChanged );

         // The as cast gives null for any other configuration type, and the calls that follow read
         // GroupIndex from it.
         this.mConfig = mComponent.ApplicationInterface.Configuration.GetControlConfiguration( ControlType.FrameControl ) as FrameControlConfiguration;

         this.InitInPlaceEditors();
         this.SetGroupIndex( this.mConfig.GroupIndex );

         // Replaces the designer's binding source with the model's live filter collection.
         this.mGridControlFrames.DataSource = this.mComponent.Model.FrameFilters;
         this.mGridViewFrames.ClearSelection();
         // Selecting the focused row makes the initial selection match the focus, which the
         // selection-based commands and the properties view rely on.
         this.mGridViewFrames.SelectRow( this.mGridViewFrames.FocusedRowHandle );
         this.mGridViewFrameProperties.ExpandAllGroups();

         // subscribe to component events
         this.mComponent.Model.FrameFilters.OnFilterPropertyChanged += FrameFilters_OnFilterPropertyChanged;
         this.mComponent.Model.FrameFilters.OnFilterAdded += FrameFilters_OnFilterAdded;
         this.mComponent.Model.FrameFilters.OnFilterRemoved += FrameFilters_OnFilterRemoved;

         // initialize commands
         this.mCommandAddFromDatabase = new CmdAddDatabaseFrameFilter( this.mComponent,
            delegate( object param )
            {
               // The command hands over its values as one ActionParams object, which are passed
               // straight to the model.
               CmdAddDatabaseFrameFilter.ActionParams data = ( CmdAddDatabaseFrameFilter.ActionParams )param;
               this.mComponent.Model.CreateDatabaseFrameFilter( data.slotId, data.baseCycle, data.cycleRep, data.channelMask, data.dbName, data.nwName );
            } );
         // Each grouping command gets the current index so it can tell whether it is the active
         // choice; CommandHandlerSetGroup keeps this value current.
         this.mCommandGroupNone = new CmdSetViewGroup( CommandHandlerSetGroup, this.mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE );
         this.mCommandGroupChannel = new CmdSetViewGroup( CommandHandlerSetGroup, this.mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL );
         this.mCommandGroupChannelAndMask = new CmdSetViewGroup( CommandHandlerSetGroup, this.mConfig.GroupIndex, 2, TextResources.CMD_GROUP_CHANNEL_AND_MASK );
         // Opens the raw frame dialog and creates a filter only when the dialog closes with OK;
         // cancelling leaves the model untouched.
         this.mCommandAddRawFrameFilter = new CmdGeneralAction( TextResources.CMD_ADD_FRAME_FILTER, param =>
            {
               AddRawFrameFilterWindow addRawFrameFilter = new AddRawFrameFilterWindow( this.mComponent.ApplicationInterface );
               if ( addRawFrameFilter.ShowDialog() == DialogResult.OK )
               {
                  this.mComponent.Model.CreateRawFrameFilter(
                     addRawFrameFilter.SlotID,
                     addRawFrameFilter.BaseCycle,
                     addRawFrameFilter.CycleRepetition,
                     addRawFrameFilter.ChannelMask.ToInt(),
                     addRawFrameFilter.Channel
                     );
               }
            } );
         // Same pattern as the raw frame command, but the dialog yields a first and a last slot id
         // for a slot range filter.
         this.mCommandAddSlotRangeFilter = new CmdGeneralAction( TextResources.CMD_ADD_SLOT_RANGE_FILTER, param =>
            {
               AddSlotRangeFilterWindow addSlotRangeFilter = new AddSlotRangeFilterWindow( this.mComponent.ApplicationInterface );
               if ( addSlotRangeFilter.ShowDialog() == DialogResult.OK )
               {
                  this.mComponent.Model.CreateSlotRangeFilter(
                     addSlotRangeFilter.SlotID1,
                     addSlotRangeFilter.SlotID2,
                     addSlotRangeFilter.BaseCycle,
                     addSlotRangeFilter.CycleRepetition,
                     addSlotRangeFilter.ChannelMask.ToInt(),
                     addSlotRangeFilter.Channel
                     );
               }
            } );
         this.mCommandAddStaticRangeFilter = new CmdGeneralAction( TextResources.CMD_ADD_STATIC_RANGE_FILTER, param =>
            {
               // Covers slots 1 up to the value returned for argument 1. For example, 60 gives a
               // range filter 1 to 60; 1 or less gives a single raw filter on slot 1. The trailing
               // 0, 1, 1, 1 fill base cycle, cycle repetition, channel mask and channel, in the
               // order used by the dialog-based calls above.
               int maxSlotID = this.mComponent.Model.GetMaxStaticSlotID( 1 );
               if ( maxSlotID > 1 )
               {
                  this.mComponent.Model.CreateSlotRangeFilter( 1, maxSlotID, 0, 1, 1, 1 );
               }
               else
               {
                  this.mComponent.Model.CreateRawFrameFilter( 1, 0, 1, 1, 1 );
               }
            } );
         this.mCommandAddDynamicRangeFilter = new CmdGeneralAction( TextResources.CMD_ADD_DYNAMIC_RANGE_FILTER, param =>
            {
               // Covers the slots after that maximum up to 2047. For example, 60 gives a range 61
               // to 2047; from 2046 upward no range is left, so a single raw filter on slot 2047
               // is created.
               int maxSlotID = this.mComponent.Model.GetMaxStaticSlotID( 1 );
               if ( maxSlotID < 2046 )
               {
                  this.mComponent.Model.CreateSlotRangeFilter( maxSlotID + 1, 2047, 0, 1, 1, 1 );
               }
               else
               {
                  this.mComponent.Model.CreateRawFrameFilter( 2047, 0, 1, 1, 1 );
               }
            } );
         // Deletion runs only after the user confirms; the Delete key follows the same path.
         this.mDeleteSelectedFilters = new CmdGeneralAction( TextResources.CMD_DELETE, param =>
         {
            if ( Helper.GetUserConfimationForDeletion( this ) )
            {
               this.DeleteSelectedFilters();
            }
         } );
         this.mCmdActivate = new CmdGeneralAction( TextResources.CMD_ACTIVATE, _ => SetFilterEnabled( true, this.GetSelectedItems() ) );
         this.mCmdDeactivate = new CmdGeneralAction( TextResources.CMD_DEACTIVATE, _ => SetFilterEnabled( false, this.GetSelectedItems() ) );
         this.mCmdActivateAll = new CmdGeneralAction( TextResources.CMD_ACTIVATE_ALL, _ => SetFilterEnabled( true, this.GetItems() ) );
         this.mCmdDeactivateAll = new CmdGeneralAction( TextResources.CMD_DEACTIVATE_ALL, _ => SetFilterEnabled( false, this.GetItems() ) );
         // Copy keeps the list of filters selected now; paste clones that list each time, so one
         // copy can be pasted more than once.
         this.mCmdCopy = new CmdGeneralAction( TextResources.CMD_COPY, param => this.mFilter2Copy = this.GetSelectedItems() );
         this.mCmdPaste = new CmdGeneralAction( TextResources.CMD_PASTE, param => this.mComponent.Model.CreateClonedFilters( this.mFilter2Copy ) );
         this.mCmdSelectAll = new CmdGeneralAction( TextResources.CMD_SELECT_ALL, param => this.mGridViewFrames.SelectAll() );

         this.mMultiSelectEditService = new XtraGridMultiSelectEditService( this.mGridViewFrames, 
            this.colEnabled,
            this.colNF,
            this.colChannel,
            this.colChannelMask
            );
      }

      /// <summary>
      /// The parameter is the int index the grouping command was built with. Regrouping only
      /// happens when it differs, but all three commands are updated afterwards so their state
      /// matches the stored index.
      /// </summary>
      private void CommandHandlerSetGroup( object param )
      {
         int groupIndex = ( int )param;
         if ( groupIndex != this.mConfig.GroupIndex )
         {
            this.SetGroupIndex( groupIndex );
         }

         this.mCommandGroupNone.CurrentGroupIndex = this.mConfig.GroupIndex;
         this.mCommandGroupChannel.CurrentGroupIndex = this.mConfig.GroupIndex;
         this.mCommandGroupChannelAndMask.CurrentGroupIndex = this.mConfig.GroupIndex;
      }

      /// <summary>
      /// Builds a database frame filter from the ActionParams fields, as the delegate given to
      /// CmdAddDatabaseFrameFilter does.
      /// </summary>
      private void CommandHandlerAddFromDatabase( object param )
      {
         CmdAddDatabaseFrameFilter.ActionParams data = ( CmdAddDatabaseFrameFilter.ActionParams )param;
         this.mComponent.Model.CreateDatabaseFrameFilter( data.slotId, data.baseCycle, data.cycleRep, data.channelMask, data.dbName, data.nwName );
      }

      /// <summary>
      /// The removed filter leaves the copy list so a later paste cannot clone it; the selection is
      /// cleared because row handles shift after a removal.
      /// </summary>
      private void FrameFilters_OnFilterRemoved( object sender, IConfiguredFrameFilter data )
      {
         this.mFilter2Copy.Remove( data );
         this.mGridViewFrames.ClearSelection();
         this.mGridControlFrames.RefreshDataSource();
         this.UpdatePropertiesViewSelectedItem();
      }

      /// <summary>
      /// The refresh must come first so the new filter has a row handle. The model index is turned
      /// into a view handle because grouping reorders rows; the row is then scrolled into view,
      /// made the only selection and focused.
      /// </summary>
      private void FrameFilters_OnFilterAdded( object sender, IConfiguredFrameFilter data )
      {
         this.mGridControlFrames.RefreshDataSource();

         // select the added filter
         int filterIndex = this.mComponent.Model.FrameFilters.IndexOf( data );
         this.mGridViewFrames.MakeRowVisible( this.mGridViewFrames.GetRowHandle( filterIndex ), false );
         this.mGridViewFrames.ClearSelection();
         this.mGridViewFrames.SelectRow( this.mGridViewFrames.GetRowHandle( filterIndex ) );
         this.mGridViewFrames.FocusedRowHandle = this.mGridViewFrames.GetRowHandle( filterIndex );
         this.UpdatePropertiesViewSelectedItem();
      }

      private void FrameFilters_OnFilterPropertyChanged( object sender, IConfiguredFrameFilter data, string property )
      {
         // IndexOf returns -1 for a filter not in the list; then no row is refreshed, but the
         // regrouping check below still runs.
         int filterIndex = this.mComponent.Model.FrameFilters.IndexOf( data );
         if ( filterIndex != -1 )
         {
            this.mGridViewFrames.RefreshRow( this.mGridViewFrames.GetRowHandle( filterIndex ) );
            this.UpdatePropertiesViewSelectedItem();
         }

         // A changed value in a grouped column must move the row to another group, so grouping is
         // cleared and applied again. Example: with GroupIndex 1, changing Channel from 1 to 2
         // moves the row from group 1 to group 2.
         if ( ( this.mConfig.GroupIndex == 1 && property == "Channel" ) ||
            ( this.mConfig.GroupIndex == 2 &&
               ( property == "Channel" || property == "ChannelMask" ) ) )
         {
            // a workaround to update grouped view 

            ICollection<int> selectedRows = Helper.GetSelectedAndFocusedRowsHandles( this.mGridViewFrames );
            // Only a single selection is carried across regrouping, and it is kept as a data
            // source index because row handles change when groups are rebuilt.
            int dataSourceRowIndex = -1;
            if ( selectedRows.Count == 1 )
            {
               using ( IEnumerator<int> rowEnumerator = selectedRows.GetEnumerator() )
               {
                  rowEnumerator.MoveNext();
                  dataSourceRowIndex = this.mGridViewFrames.GetDataSourceRowIndex( rowEnumerator.Current );
               }
            }

            this.mGridViewFrames.ClearGrouping();
            this.SetGroupIndex( this.mConfig.GroupIndex );

            if ( dataSourceRowIndex != -1 )
            {
               this.mGridViewFrames.ClearSelection();
               this.mGridViewFrames.SelectRow( this.mGridViewFrames.GetRowHandle( dataSourceRowIndex ) );
            }
         }
      }

      /// <summary>
      /// Rebuilds the Channel combo as "1" to N for the current channel count; for N = 2 it holds
      /// "1" and "2", and for 0 it is empty.
      /// </summary>
      private void mComponent_OnConfigurationChanged( object sender, EventArgs e )
      {
         this.mInPlaceEditChannel.Items.Clear();
         for ( int i = 1; i <= this.mComponent.ApplicationInterface.GetConfiguredChannels(); i++ )
         {
            this.mInPlaceEditChannel.Items.Add( i.ToString() );
         }
      }

      /// <summary>
      /// The channel mask combo serves the list column and, through CustomRowCellEditForEditing,
      /// the properties grid, so both grids post; the choice is committed as soon as it is made
      /// rather than when the cell is left.
      /// </summary>
      private void mInPlaceEditChannelMask_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrames.PostEditor();
         this.mGridViewFrameProperties.PostEditor();
      }

      private void mContextMenuStrip_Opening( object sender, CancelEventArgs e )
      {
         Helper.InitializeContextMenuEdit( this, this.mContextMenuStrip, e );
      }

      private void mInPlaceEditDirection_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrames.PostEditor();
      }

      /// <summary>
      /// Also used by both grids, so both are posted for the same reason as the channel mask.
      /// </summary>
      private void mInPlaceEditChannel_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrames.PostEditor();
         this.mGridViewFrameProperties.PostEditor();
      }

      /// <summary>
      /// Posting on each toggle writes the Enabled value to the filter immediately instead of
      /// waiting for the cell to lose focus.
      /// </summary>
      private void mInPlaceEditEnabled_CheckedChanged( object sender, EventArgs e )
      {
         this.mGridViewFrames.PostEditor();
      }

      private void mInPlaceEditNullframeFlag_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrames.PostEditor();
      }

      /// <summary>
      /// The frame flag combo only appears in the properties grid, so only that grid is posted.
      /// </summary>
      private void mInPlaceEditFrameFlag_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrameProperties.PostEditor();
      }

      private void mInPlaceEditCycleRepetition_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.mGridViewFrameProperties.PostEditor();
      }

      /// <summary>
      /// Acts only when exactly one filter is selected or focused. The dialog is chosen by the kind
      /// of configured event, single frame or slot range; on OK each edited value is written back
      /// to the filter. Any other event kind does nothing.
      /// </summary>
      private void mInPlaceEditSlots_ButtonClick( object sender, ButtonPressedEventArgs e )
      {
         List<IConfiguredFilter> selectedItems = Helper.GetSelectedAndFocusedGridRowItems( this.mGridViewFrames );
         if ( selectedItems.Count == 1 )
         {
            IConfiguredEvent configuredEvent = selectedItems[0].ConfigEvent;
            if ( configuredEvent is IConfiguredFlexRayFrame )
            {
               IConfiguredFrameFilter editableFilter = selectedItems[0] as IConfiguredFrameFilter;
               AddRawFrameFilterWindow frameData = new AddRawFrameFilterWindow( this.mComponent.ApplicationInterface, editableFilter );
               if ( frameData.ShowDialog() == DialogResult.OK )
               {
                  editableFilter.SlotID1 = frameData.SlotID;
                  editableFilter.BaseCycle = frameData.BaseCycle;
                  editableFilter.CycleRepetition = frameData.CycleRepetition;
                  editableFilter.ChannelMask = frameData.ChannelMask.Mask;
                  editableFilter.Channel = frameData.Channel;
               }
            }
            else if ( configuredEvent is IConfiguredFlexRaySlotRange )
            {
               IConfiguredFrameFilter editableFilter = selectedItems[0] as IConfiguredFrameFilter;
               AddSlotRangeFilterWindow slotRange = new AddSlotRangeFilterWindow( this.mComponent.ApplicationInterface, editableFilter );
               if ( slotRange.ShowDialog() == DialogResult.OK )
               {
                  editableFilter.SlotID1 = slotRange.SlotID1;
                  editableFilter.SlotID2 = slotRange.SlotID2;
                  editableFilter.BaseCycle = slotRange.BaseCycle;
                  editableFilter.CycleRepetition = slotRange.CycleRepetition;
                  editableFilter.ChannelMask = slotRange.ChannelMask.Mask;
                  editableFilter.Channel = slotRange.Channel;
               }
            }
         }
      }

      /// <summary>
      /// OfType skips any entry that is not a frame filter instead of failing on it.
      /// </summary>
      private void SetFilterEnabled( bool enabled, List<IConfiguredFilter> filterList )
      {
         foreach ( IConfiguredFrameFilter filter in filterList.OfType<IConfiguredFrameFilter>() )
         {
            filter.Enabled = enabled;
         }
      }

      /// <summary>
      /// Returns null for a handle that has no frame filter behind it, such as a group row.
      /// </summary>
      private IConfiguredFrameFilter GetSelectedItem( int focusedRowHandle )
      {
         return this.mGridViewFrames.GetRow( focusedRowHandle ) as IConfiguredFrameFilter;
      }

      private void DeleteSelectedFilters()
      {
         // The row to select afterwards is computed before the delete, while the selection it is
         // based on still exists; a negative result means no row is selected afterwards.
         int targetSelectionHandle = Helper.GetTargetHandleAfterDeletion( this.mGridViewFrames );
         this.mComponent.Model.DeleteFilters( Helper.GetSelectedGridRowItems( this.mGridViewFrames ), true );

         // preselect another row
         if ( targetSelectionHandle >= 0 )
         {
            this.mGridViewFrames.SelectRow( targetSelectionHandle );
            this.mGridViewFrames.FocusedRowHandle = targetSelectionHandle;
         }
      }

      /// <summary>
      /// Several selected rows show the placeholder list. Otherwise the first selected or focused
      /// filter is shown, or the placeholder if there is none.
      /// </summary>
      private void UpdatePropertiesViewSelectedItem()
      {
         if ( Helper.GetSelectedRowsCount( this.mGridViewFrames ) > 1 )
         {
            this.UpdatePropertiesView( null );
         }
         else
         {
            List<IConfiguredFilter> selectedItem = this.GetSelectedItems();
            this.UpdatePropertiesView( selectedItem.Count > 0 ? ( IConfiguredFrameFilter )selectedItem[0] : null );
         }
      }

      /// <summary>
      /// Saves the scroll position and the selected or focused row before swapping the data source,
      /// then restores them, so moving between filters keeps the same row position in view. Without
      /// a selection the focused handle is used instead.
      /// </summary>
      private void UpdatePropertiesView( IConfiguredFrameFilter item )
      {
         int topRowIndex = this.mGridViewFrameProperties.TopRowIndex;
         int[] selectedRows = this.mGridViewFrameProperties.GetSelectedRows();
         if ( selectedRows.Length == 0 )
         {
            selectedRows = new int[]{ this.mGridViewFrameProperties.FocusedRowHandle };
         }

         if ( item != null )
         {
            this.mGridControlFrameProperties.DataSource = item.GetProperties();
         }
         else
         {
            this.mGridControlFrameProperties.DataSource = this.mPropertyDescriptor.Properties;
         }

         // update selected name
         this.mSelectedFilterName.DisplayText = Helper.GetDisplayText( item );

         this.mGridViewFrameProperties.RefreshData();
         this.mGridViewFrameProperties.ExpandAllGroups();
         this.mGridViewFrameProperties.Invalidate();
         this.mGridViewFrameProperties.FocusedRowHandle = selectedRows[0];
         if ( topRowIndex >= 0 )
         {
            this.mGridViewFrameProperties.TopRowIndex = topRowIndex;
         }
      }

      /// <summary>
      /// Group rows have negative handles and give null. For a data row the entry is taken at the
      /// focused row's data source index; the only caller passes the focused handle.
      /// </summary>
      private IFilterProperty GetPropertyByRowHandle( int rowHandle )
      {
         if ( rowHandle < 0 )
         {
            return null;
         }

         int dataSourceRowIndex = this.mGridViewFrameProperties.GetDataSourceRowIndex( rowHandle );
         if ( dataSourceRowIndex >= 0 )
         {
            List<IFilterProperty> currList = this.mGridViewFrameProperties.DataSource as List<IFilterProperty>;
            return currList[this.mGridViewFrameProperties.GetDataSourceRowIndex( this.mGridViewFrameProperties.FocusedRowHandle )];
         }

         return null;
      }

      /// <summary>
      /// Fills the combo editors once: flag and mask values from their types, channels "1" to N
      /// from the configured count, and cycle repetitions as the powers of two from 1 to 64.
      /// </summary>
      private void InitInPlaceEditors()
      {
         this.mInPlaceEditNullframeFlag.Items.AddRange( FilterFlag.GetValues() );
         this.mInPlaceEditChannelMask.Items.AddRange( ChannelMask.GetValues() );
         this.mInPlaceEditFrameFlag.Items.AddRange( FilterFlag.GetValues() );
         for ( int i = 1; i <= this.mComponent.ApplicationInterface.GetConfiguredChannels(); i++ )
         {
            this.mInPlaceEditChannel.Items.Add( i.ToString() );
         }

         // allowed cycle repetitions
         foreach ( string cycleRepetition in new string[] { "1", "2", "4", "8", "16", "32", "64" } )
         {
            this.mInPlaceEditCycleRepetition.Items.Add( cycleRepetition );
         }
      }

      #region IFilterControlView Members

      /// <summary>
      /// Posting and then closing the editor in both grids writes any pending in-place value to its
      /// object and leaves no editor open.
      /// </summary>
      public void PostEditors()
		{
			this.mGridViewFrames.PostEditor();
			this.mGridViewFrames.CloseEditor();
			this.mGridViewFrameProperties.PostEditor();
			this.mGridViewFrameProperties.CloseEditor();
		}

      public ControlType Type
      {
         get { return ControlType.FrameControl; }
      }

      public string DisplayText
      {
         get { return TextResources.TEXT_FRAME_FILTER; }
      }

      public int ImageIndex
      {
         get { return 0; }
      }

      public Control ParentControl
      {
         get { return this.mParentControl; }
      }

      /// <summary>
      /// Fills the host's list for one menu group. The Edit group always begins with the five add
      /// commands; a context menu then gets activate and deactivate for the selection, a toolbar
      /// gets them for all filters, and any other menu type returns false with the add commands
      /// already in the list. The View group gets the three grouping commands.
      /// </summary>
      public bool GetCommands( List<IMenuCommand> commands, CommandMenuType menuType, MenuGroup menuGroup )
      {
         bool itemsAvailable = this.GetItems().Any();
         if ( menuGroup == MenuGroup.Edit )
         {
            #region Insert menu
            this.mCommandAddFromDatabase.Enabled = true; // always visible and enabled
            commands.Add( mCommandAddFromDatabase );

            this.mCommandAddRawFrameFilter.Enabled = true; // always visible and enabled
            commands.Add( this.mCommandAddRawFrameFilter );

            this.mCommandAddSlotRangeFilter.Enabled = true; // always visible and enabled
            commands.Add( this.mCommandAddSlotRangeFilter );

            this.mCommandAddStaticRangeFilter.Enabled = true; // always visible and enabled
            commands.Add( this.mCommandAddStaticRangeFilter );

            this.mCommandAddDynamicRangeFilter.Enabled = true;// always visible and enabled
            commands.Add( this.mCommandAddDynamicRangeFilter );

            commands.Add( MenuCommands.Separator );
            #endregion

            // extract selected items
            bool selectedItemsAvailable = this.GetSelectedItems().Any();
            switch ( menuType )
            {
               case CommandMenuType.ContextMenu:
                  {
                     this.mCmdActivate.Enabled = selectedItemsAvailable;
                     commands.Add( mCmdActivate );
                     this.mCmdDeactivate.Enabled = selectedItemsAvailable;
                     commands.Add( mCmdDeactivate );
                  }
                  break;
               case CommandMenuType.ToolBarMenu:
                  {
                     this.mCmdActivateAll.Enabled = itemsAvailable;
                     commands.Add( mCmdActivateAll );
                     this.mCmdDeactivateAll.Enabled = itemsAvailable;
                     commands.Add( mCmdDeactivateAll );
                  }
                  break;
               default:
                  return false;
            }

            this.mCmdSelectAll.Enabled = itemsAvailable;
            commands.Add( mCmdSelectAll );
            commands.Add( MenuCommands.Separator );

            this.mCmdCopy.Enabled = selectedItemsAvailable;
            commands.Add( mCmdCopy );
            // Paste is enabled whenever the copy list holds at least one filter, even if no row is
            // selected.
            this.mCmdPaste.Enabled = this.mFilter2Copy.Any();
            commands.Add( mCmdPaste );

            this.mDeleteSelectedFilters.Enabled = selectedItemsAvailable;
            commands.Add( mDeleteSelectedFilters );
            return true;
         }
         else if ( menuGroup == MenuGroup.View )
         {
            commands.Add( MenuCommands.Separator );
            commands.Add( this.mCommandGroupNone );
            commands.Add( this.mCommandGroupChannel );
            commands.Add( this.mCommandGroupChannelAndMask );
            return true;
         }
         return false;
      }

      /// <summary>
      /// Clears grouping on every column first, then 1 groups by Channel and 2 groups by Channel
      /// and then ChannelMask; any other value leaves the list ungrouped. The index is always
      /// saved, and all groups are expanded so no row is hidden.
      /// </summary>
      public void SetGroupIndex( int index )
      {
         if ( index == 1 )
         {
            foreach ( GridColumn col in this.mGridViewFrames.Columns )
            {
               col.GroupIndex = -1;
            }
            this.colChannel.GroupIndex = 0;
         }
         else if ( index == 2 )
         {
            foreach ( GridColumn col in this.mGridViewFrames.Columns )
            {
               col.GroupIndex = -1;
            }
            this.colChannel.GroupIndex = 0;
            this.colChannelMask.GroupIndex = 1;
         }
         else
         {
            foreach ( GridColumn col in this.mGridViewFrames.Columns )
            {
               col.GroupIndex = -1;
            }
         }

         this.mConfig.GroupIndex = index;
         this.mGridViewFrames.ExpandAllGroups();
      }

      public int GetGroupIndex()
      {
         return this.mConfig.GroupIndex;
      }

      /// <summary>
      /// Joins the display texts of enabled filters with ", " and removes the last separator.
      /// Example: enabled A and B give "A, B"; no enabled filter gives an empty string.
      /// </summary>
      public string GetOverviewText()
      {
         StringBuilder overviewString = new StringBuilder();
         foreach ( IConfiguredFrameFilter filter in this.mComponent.Model.FrameFilters )
         {
            if ( filter.Enabled )
            {
               overviewString.Append( Helper.GetDisplayText( filter ) );
               overviewString.Append( ", " );
            }
         }

         if ( overviewString.Length > 0 )
         {
            overviewString.Length -= 2;
         }

         return overviewString.ToString();
      }

      /// <summary>
      /// Format 0 or a list format is accepted, and the drop into the exchange client happens here,
      /// so the client's symbols are ready for DropData. The data counts as valid only when at
      /// least one symbol was taken over.
      /// </summary>
      public bool IsValidDropData( System.Windows.Forms.IDataObject data )
      {
         int format = DragAndDrop.ExtractTransferFormat( data );
         if ( format == 0 || format == TransferFormat.LIST )
         {
            DragAndDrop.Drop( data, this.mDataExchangeClient );
            if ( this.mDataExchangeClient.DropedSymbols.Count == 0 )
            {
               return false;
            }
            return true;
         }
         return false;
      }

      /// <summary>
      /// Creates one database frame filter for each symbol collected by the last IsValidDropData
      /// call.
      /// </summary>
      public void DropData()
      {
         foreach ( FrameDataExchangeInfo exchangeInfo in this.mDataExchangeClient.DropedSymbols )
         {
            this.mComponent.Model.CreateDatabaseFrameFilter(
               exchangeInfo.SlotID,
               exchangeInfo.BaseCycle,
               exchangeInfo.CycleRepetition,
               exchangeInfo.ChannelMask,
               exchangeInfo.DatabaseName,
               exchangeInfo.NetworkName );
         }
      }

      /// <summary>
      /// Returns a new list, so callers can keep or change it without touching the model's
      /// collection.
      /// </summary>
      public List<IConfiguredFilter> GetItems()
      {
         List<IConfiguredFilter> itemList = new List<IConfiguredFilter>();
         foreach ( IConfiguredFrameFilter filter in this.mComponent.Model.FrameFilters )
         {
            itemList.Add( filter );
         }
         return itemList;
      }

      /// <summary>
      /// Includes the focused row as well as the selected ones, so a focused but unselected filter
      /// still counts.
      /// </summary>
      public List<IConfiguredFilter> GetSelectedItems()
      {
         return Helper.GetSelectedAndFocusedGridRowItems( this.mGridViewFrames );
      }
      #endregion

      #region LCView Events
      /// <summary>
      /// The focused row handle is mapped to a data source index because grouping makes handles and
      /// list positions differ; editing a read-only property's value is cancelled here.
      /// </summary>
      private void mGridViewFrameProperties_ShowingEditor( object sender, CancelEventArgs e )
      {
         // check wheter interactive editor should be allowed
         if ( this.mGridViewFrameProperties.FocusedColumn.Name == "colValue" )
         {
            List<IFilterProperty> list = this.mGridViewFrameProperties.DataSource as List<IFilterProperty>;
            int dataSourceRowIndex = this.mGridViewFrameProperties.GetDataSourceRowIndex( this.mGridViewFrameProperties.FocusedRowHandle );
            IFilterProperty filterProperty = list[dataSourceRowIndex];
            if ( filterProperty != null && filterProperty.ReadOnly )
            {
               e.Cancel = true;
            }
         }
      }

      /// <summary>
      /// Chooses the value editor by property name for editable properties only; read-only
      /// properties and names not listed keep the column's default editor.
      /// </summary>
      private void mGridViewFrameProperties_CustomRowCellEditForEditing( object sender, CustomRowCellEditEventArgs e )
      {
         // editors for frame properties
         if ( this.mGridViewFrameProperties.FocusedColumn.Name == "colValue" )
         {
            List<IFilterProperty> currList = this.mGridViewFrameProperties.DataSource as List<IFilterProperty>;
            int dataSourceRowIndex = this.mGridViewFrameProperties.GetDataSourceRowIndex( this.mGridViewFrameProperties.FocusedRowHandle );
            IFilterProperty filterProperty = currList[dataSourceRowIndex];
            if ( filterProperty != null && !filterProperty.ReadOnly )
            {
               if ( filterProperty.Name == "PP" || filterProperty.Name == "NF" ||
                  filterProperty.Name == "Startup" || filterProperty.Name == "Sync" ) // frame flags
               {
                  e.RepositoryItem = this.mInPlaceEditFrameFlag;
               }
               else if ( filterProperty.Name == "Channel" ) // channel
               {
                  e.RepositoryItem = this.mInPlaceEditChannel;
               }
               else if ( filterProperty.Name == "ChannelMask" ) // channel mask
               {
                  e.RepositoryItem = this.mInPlaceEditChannelMask;
               }
               else if ( filterProperty.Name == "SlotIDs" ) // slot ids
               {
                  e.RepositoryItem = this.mInPlaceEditSlots;
               }
               else if ( filterProperty.Name == "CycleRepetition" ) // cycle repition
               {
                  e.RepositoryItem = this.mInPlaceEditCycleRepetition;
               }
            }
         }
      }

      /// <summary>
      /// With the designer's custom sort mode, returning 0 makes every pair equal, so the groups
      /// keep the order they have in the property list instead of an alphabetical one.
      /// </summary>
      private void mGridViewFrameProperties_CustomColumnSort( object sender, CustomColumnSortEventArgs e )
      {
         if ( e.Column.FieldName == "Group" )
         {
            // no sorting for group column
            e.Result = 0;
            e.Handled = true;
         }
      }

      private void mGridViewFrameProperties_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
      {
         // Cells are looked up by data source index because the grouped view's row handles do not
         // match list positions.
         List<IFilterProperty> currList = this.mGridControlFrameProperties.DataSource as List<IFilterProperty>;
         IFilterProperty filterProperty = currList[this.mGridViewFrameProperties.GetDataSourceRowIndex( e.RowHandle )];
         Drawing.DrawFilterPropertyCell( filterProperty, e );
      }

      /// <summary>
      /// Only editable properties let the Value column take focus, so focus and keyboard moves skip
      /// read-only values.
      /// </summary>
      private void mGridViewFrameProperties_FocusedRowChanged( object sender, FocusedRowChangedEventArgs e )
      {
         IFilterProperty property = this.GetPropertyByRowHandle( this.mGridViewFrameProperties.FocusedRowHandle );
         if ( property != null )
         {
            this.colValue.OptionsColumn.AllowFocus = !property.ReadOnly;
         }
      }
      #endregion

      #region GridView Events
      private void mGridControlFrames_DragOver( object sender, DragEventArgs e )
      {
         // Only the first DragOver of a drag checks the data, because checking already transfers
         // the symbols into the exchange client.
         if ( this.mIsDragOver )
         {
            return;
         }

         this.mIsDragOver = true;
         DataObject data = ( DataObject )e.Data;
         e.Effect = this.IsValidDropData( data ) ? DragDropEffects.Copy : DragDropEffects.None;
      }

      private void mGridControlFrames_DragLeave( object sender, System.EventArgs e )
      {
         this.mIsDragOver = false;
      }

      private void mGridControlFrames_DragDrop( object sender, DragEventArgs e )
      {
         this.mIsDragOver = false;
         this.DropData();
      }

      /// <summary>
      /// A drag starts only with the left button held and once the pointer leaves the system drag
      /// rectangle centred on the press point. Example: with a 4 by 4 drag size the pointer must
      /// move more than 2 pixels from the press point on either axis.
      /// </summary>
      private void mGridControlFrames_MouseMove( object sender, MouseEventArgs e )
      {
         if ( this.mDragHitInfo == null || e.Button != MouseButtons.Left )
         {
            return;
         }

         Point hitPoint = this.mDragHitInfo.HitPoint;
         Rectangle dragRect = new Rectangle(
            new Point( hitPoint.X - SystemInformation.DragSize.Width / 2, this.mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2 ),
            SystemInformation.DragSize );

         if ( !dragRect.Contains( e.Location ) )
         {
            if ( this.mDragHitInfo.InRowCell )
            {
               // The flag is cleared before the outgoing drag so a DragOver on this grid during
               // that drag checks the data again.
               this.mIsDragOver = false;
               List<IConfiguredFilter> items = Helper.GetSelectedAndFocusedGridRowItems( this.mGridViewFrames );
               this.mComponent.DataExchangeServer.DragFrameData( items, this.mComponent );
            }
         }
      }

      private void mGridControlFrames_MouseDown( object sender, MouseEventArgs e )
      {
         this.mDragHitInfo = this.mGridViewFrames.CalcHitInfo( e.Location );
      }

      /// <summary>
      /// Delete asks for confirmation before removing the selection; Ctrl+C and Ctrl+V do what the
      /// copy and paste commands do, and SuppressKeyPress keeps the grid from handling those keys
      /// itself.
      /// </summary>
      private void mGridViewFrames_KeyDown( object sender, KeyEventArgs e )
      {
         if ( e.KeyCode == Keys.Delete )
         {
            if ( Helper.GetUserConfimationForDeletion( this ) )
            {
               this.DeleteSelectedFilters();
            }
         }
         else if ( e.Control )
         {
            switch ( e.KeyCode )
            {
               case Keys.C:
                  this.mFilter2Copy = this.GetSelectedItems();
                  e.SuppressKeyPress = true;
                  break;
               case Keys.V:
                  this.mComponent.Model.CreateClonedFilters( this.mFilter2Copy );
                  e.SuppressKeyPress = true;
                  break;
            }
         }
      }

      private void mGridViewFrames_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
      {
         // The filter is taken from the model by data source index, since grouped row handles do
         // not match model positions.
         IConfiguredFrameFilter filter = this.mComponent.Model.FrameFilters[this.mGridViewFrames.GetDataSourceRowIndex( e.RowHandle )];
         Drawing.DrawFrameFilterCell( filter, e );
      }

      private void mGridViewFrames_ShowingEditor( object sender, CancelEventArgs e )
      {

      }

      /// <summary>
      /// Every selection change rebuilds the properties view, so it always follows the current
      /// selection.
      /// </summary>
      private void mGridViewFrames_SelectionChanged( object sender, SelectionChangedEventArgs e )
      {
         this.UpdatePropertiesViewSelectedItem();
      }

      private void mGridViewFrames_FocusedColumnChanged( object sender, FocusedColumnChangedEventArgs e )
      {
         if ( e.FocusedColumn == null )
         {
            return;
         }

         // check edits are shown on mouse down, all other editors on mouse up
         if ( e.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit )
         {
            this.mGridViewFrames.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
         }
         else
         {
            this.mGridViewFrames.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
         }
      }

      /// <summary>
      /// Mouse and cell-value events are passed on to the multi-select edit service for the four
      /// columns it was created with.
      /// </summary>
      private void mGridViewFrames_MouseDown( object sender, MouseEventArgs e )
      {
         this.mMultiSelectEditService.MouseDown( e );
      }

      private void mGridViewFrames_MouseUp( object sender, MouseEventArgs e )
      {
         this.mMultiSelectEditService.MouseUp( e );
      }

      private void mGridViewFrames_CellValueChanged( object sender, CellValueChangedEventArgs e )
      {
         this.mMultiSelectEditService.CellValueChanged( e );
      }
      #endregion
   }
}
