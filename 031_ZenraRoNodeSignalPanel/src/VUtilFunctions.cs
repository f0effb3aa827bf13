/*
 * Helpers for the panel's DevExpress grids, reached through one shared instance that the static
 * constructor creates. They stretch the last unfixed column to fill a view, and refresh or re-lay
 * out a master view together with its expanded details. They also decide whether a row or value
 * cell may be edited, and turn given or selected rows of signals, messages and receiving nodes
 * into deduplicated lists of one kind. Detail handling only looks at the first detail view of each
 * expanded master row. GetWindowTitle builds the caption from the model's network name, node name
 * and bus context.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid ;
using DevExpress.XtraGrid.Views ;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base ;
using DevExpress.XtraGrid.Views.Grid.ViewInfo ;
using DevExpress.XtraGrid.Columns ;
using DevExpress.XtraGrid.Blending ;
using DevExpress.XtraGrid.UI ;
using ZenraRo;
using Vector.COMdbLib ;
using JaldaNex.DatabaseUtils;
using JaldaNex.DataExchange;
using JaldaNex;
using System.Linq;
using JaldaNex.BasicTypes;
using System.Runtime.InteropServices.ComTypes;


namespace ZenraRo.NodeSignalPanel
{
    // some generic functions the UI must work with
    // e.g. expanding all master rows to resize columns to client rect (global function)
    internal class VUtilFunctions
    {

        /// <summary>
        /// Created once by the static constructor. The class keeps no other fields, so every caller
        /// shares this stateless instance.
        /// </summary>
        private static readonly VUtilFunctions mInstance;
        static VUtilFunctions()
        {
            mInstance = new VUtilFunctions();
        }


        public static VUtilFunctions Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// Resizes the master view first, then the detail view of each expanded master row.
        /// Collapsed rows, and details that are not GridViews, are left alone.
        /// </summary>
        public void ResizeAll( GridView masterView )
        {
            if ( masterView == null ) return;

            Instance.Resize( masterView );

            // Resize All masters
            for ( int i = 0; i < masterView.DataRowCount; i++ ) {
                if ( masterView.GetMasterRowExpanded( i ) ) {
                    GridView detail = masterView.GetDetailView( i , 0 ) as GridView ;
                    if ( detail != null )
                        Instance.Resize( detail );
                }
            }
        }

        // this should be done in all detail master nodes
        public void Resize(GridView gridView)
        {
            if ( gridView == null ) return;

            GridViewInfo vInfo = gridView.GetViewInfo() as GridViewInfo;
            
            if ( vInfo != null )
            {
                // let the last not fixed column fit the gridview edges
                GridColumn last = GetLastColumn( gridView );
                if ( last != null ) {
                    // The last unfixed column absorbs the gap between panel width and total column
                    // width. With a panel of 500 and columns totalling 460 it grows by 40; with
                    // columns totalling 540 it shrinks by 40. Without view info nothing changes.
                    last.Width = last.Width + (vInfo.ViewRects.ColumnPanelWidth - vInfo.ViewRects.ColumnTotalWidth );    
                }
            }
        }

        private GridColumn GetLastColumn( GridView gridView )
        {
            // Returns null for a null view, for a view with no visible columns, or when every
            // visible column is fixed, and Resize then leaves widths alone.
            if ( gridView == null || gridView.VisibleColumns.Count == 0 )
                return null;

            // startIndex is normaly enough as you can't fix a column of a visible list that is located rightmost
            // from the maximal visible index
            for ( int index = gridView.VisibleColumns.Count - 1 ; index >= 0; index -- )
            {
                GridColumn col = gridView.VisibleColumns[index];
                if ( col.Fixed == FixedStyle.None ) {
                    return col;
                }
            }
            return null;
        }

        public bool EnableFocusedSignalValueCell( GridView view )
        {
            // With no view or no focused column there is no cell to restrict, so editing stays
            // allowed.
            if ( view == null || view.FocusedColumn == null )
                return true;
            
            return EnableSignalValueCell( view , view.FocusedColumn, view.FocusedRowHandle);
        }

        public bool EnableSignalValueCell ( GridView view, GridColumn column , int rowHandle )
        {
            // Null arguments and negative row handles are treated as editable.
            if ( view == null || column == null || rowHandle < 0 )
                return true;

            // Only the physical, raw and symbolic value columns can be disabled. They are disabled
            // for a multiplexed signal whose subframe name differs from its multiplexor signal's,
            // so only signals sharing that subframe stay editable; every other column is allowed.
            if ( column.Name == "colPhysValue" || column.Name == "colRawValue" || column.Name == "colSymbolicValue" )
            {
                VSignal sig = GetSignal( view , rowHandle );
                if ( sig != null && sig.HasMultiplexor() ) 
                {
                    // disable editing of no special signals of a multiplexed frame
                    if ( sig.SubframeName != sig.MuxSignal.SubframeName ){
                            return false;
                    }
                }
            }
            return true;
        }
        
        public VSignal GetSignal( GridView view , int rowHandle )
        {
            if ( view == null || rowHandle < 0 )
                return null;

            // Returns null when the row is not a VSignal.
            return view.GetRow( rowHandle ) as VSignal;
        }

        public VSignalList GetSignalList ( GridView view )
        {
            // Unlike the GetSignalList overload that takes a list, this returns the view's bound
            // data source, or null when that source is not a VSignalList.
            if ( view == null )
                return null ;
            return view.DataSource as VSignalList ;
        }

        // input list: signals, nodes or messages
        // return all their corresponding msg s outgoing from the ECU
        public List<IData> GetMessageList( List<IData> inputList )
        {
            // A node adds its transmitted messages, a signal adds its TxMessage, and a message
            // adds itself; items of other types are skipped. List.Contains keeps each message
            // once, in order of first appearance.
            List<IData> messageList = new List<IData>();
            foreach ( IData data in inputList )
            {
                if ( data is VRxNode )
                {
                    foreach ( VMessage message in ( (VRxNode)data ).GetTxMessageList() )
                    {
                        if ( !messageList.Contains( message ) )
                            messageList.Add( message );
                    }
                }
                else if ( data is VSignal )
                {
                    if ( !messageList.Contains( ( (VSignal)data ).TxMessage ) )
                        messageList.Add( ( (VSignal)data ).TxMessage );
                }
                else if ( data is VMessage && !messageList.Contains( data ) )
                {
                    messageList.Add( data );
                }
            }
            return messageList;
        }

        // get all outgoing signals from input list
        public List<IData> GetSignalList( List<IData> inputList )
        {
            // Follows the scheme of GetMessageList: nodes and messages add their SignalList, and a
            // signal adds itself.
            List<IData> signalList = new List<IData>();            
            foreach ( IData data in inputList )
            {
                if ( data is VRxNode )
                {
                    foreach ( VSignal signal in ( (VRxNode)data ).SignalList )
                    {
                        if ( !signalList.Contains( signal ) )
                            signalList.Add( signal );
                    }
                }
                else if ( data is VMessage )
                {
                    foreach ( VSignal signal in ( (VMessage)data ).SignalList )
                    {
                        if ( !signalList.Contains( signal ) )
                            signalList.Add( signal );
                    }
                }
                else if ( data is VSignal && !signalList.Contains( data ) )
                {
                    signalList.Add( data );
                }
            }
            return signalList;
        }

        // return a list of all selected or focused VMessage instances
        public List<IData> GetSelectedMessageList( GridControl gridControl )
        {
            // Returns null only for a null grid. It returns an empty list when the focused view is
            // not a GridView or when nothing is selected.
            if ( gridControl == null )
                return null;
            List<IData> messageList = new List<IData>() ;
            // Rows come from the grid's focused view, which can be a detail view as well as the
            // master.
            GridView view = gridControl.FocusedView as GridView ;
            
            // Only the selected rows are read; unlike GetSelectedSignalRows, the focused row is
            // not used when nothing is selected.
            if ( view != null && view.SelectedRowsCount > 0 )
            {
                int[] rows = view.GetSelectedRows() ;
                foreach ( int i in rows )
                {
                    object row = view.GetRow( i );
                    if ( row is VSignal )
                    {
                        VMessage message = ( (VSignal)row).TxMessage ;
                        if ( !messageList.Contains( message ) )
                            messageList.Add( message );
                    }
                    else if ( row is VMessage )
                    {
                        VMessage message = (VMessage)row;
                        if ( !messageList.Contains(message) ) 
                            messageList.Add( message );
                    }
                    else if ( row is VRxNode )
                    {
                        VRxNode node = (VRxNode)row;
                        foreach ( VSignal signal in node.SignalList )
                        {
                            VMessage message = signal.TxMessage ;
                            if ( !messageList.Contains( message ) )
                                messageList.Add( message );
                        }
                    }
                }
            }
            return messageList;
        }

        // return the rxnodes of the selected messages / signals or the underlying signals of the rxnode
        public List<IData> GetSelectedNodeList( GridControl gridControl )
        {
            if ( gridControl == null )
                return null;
            List<IData> nodeList = new List<IData>();
            GridView view = gridControl.FocusedView as GridView;
            
            if ( view != null && view.SelectedRowsCount > 0 )
            {                
                int[] rows = view.GetSelectedRows();
                foreach ( int i in rows )
                {
                    object row = view.GetRow( i );
                    if ( row is VSignal )
                    {
                        // For a signal, the receiving nodes of its transmitting message are added;
                        // a selected node adds itself.
                        foreach ( VRxNode node in ( (VSignal)row).TxMessage.GetRxNodes() )
                        {
                             if ( !nodeList.Contains( node ) )
                                nodeList.Add( node );
                        }
                    }
                    else if ( row is VMessage )
                    {
                        foreach ( VRxNode node in ( (VMessage)row).GetRxNodes() )
                        {
                            if ( !nodeList.Contains(node) ) 
                                nodeList.Add( node );
                        }
                    }
                    else if ( row is VRxNode )
                    {
                        VRxNode node = (VRxNode)row;
                        if ( !nodeList.Contains ( node ) ) 
                            nodeList.Add( node );
                    }
                }
            }
            return nodeList;
        }

        // return a list of all selected or focused VSignal instances
        public List<IData> GetSelectedSignalList( GridControl gridControl )
        {
            if ( gridControl == null )
                return null;
            List<IData> signalist = new List<IData>() ;
            GridView view = gridControl.FocusedView as GridView ;
            
            if ( view != null && view.SelectedRowsCount > 0 )
            {
                int[] rows = view.GetSelectedRows() ;
                foreach ( int i in rows )
                {
                    object row = view.GetRow( i );
                    if ( row is VSignal )
                    {
                        VSignal signal = (VSignal)row;
                        if ( !signalist.Contains( signal ) )
                            signalist.Add( signal );
                    }
                    else if ( row is VMessage )
                    {
                        // A selected message or node adds all of its signals, deduplicated against
                        // signals selected directly.
                        foreach ( VSignal signal in ( (VMessage)row ).SignalList )
                        {
                            if ( !signalist.Contains( signal ) )
                                signalist.Add( signal );
                        }
                    }
                    else if ( row is VRxNode )
                    {
                        foreach ( VSignal signal in ( (VRxNode)row ).SignalList )
                        {
                            if ( !signalist.Contains( signal ) )
                                signalist.Add( signal );
                        }
                    }
                }
            }
            return signalist;
        }

        // get the selected signal rows for editing purposes
        // each selected cell of every selected signal has to be edited, so we have to return a list
        public List<VSignal> GetSelectedSignalRows( GridView view )
        {
            if ( view == null )
                return null;

            // Returns null for a null view or a null selection array.
            int [] rows = view.GetSelectedRows() ;
            if ( rows == null ) return null;

            // select editing does not change the focused and selection state (something about selecting at moment of mouse down?)
            // selection ocurs first on focus leave (otherwise can't call colorfiltering)
            if ( rows.Length == 0 )
                rows = new int[] { view.FocusedRowHandle } ;

            List<VSignal> signals = new List<VSignal>();
            foreach ( int index in rows )
            {
                VSignal sig =  view.GetRow( index ) as VSignal ;
                // Rows that are not signals are skipped, so the list can be empty.
                if ( sig != null )
                    signals.Add( sig );
            }
            return signals ;
        }

        public List<VMessage> GetSelectedMessageRows( GridView view )
        {
            if ( view == null )
                return null;

            // Follows the same steps as GetSelectedSignalRows, but keeps only VMessage rows.
            int[] rows = view.GetSelectedRows();
            if ( rows == null ) return null;

            // select editing does not change the focused and selection state (something about selecting at moment of mouse down?)
            // selection ocurs first on focus leave (otherwise can't call colorfiltering)
            if ( rows.Length == 0 )
                rows = new int[] { view.FocusedRowHandle };

            List<VMessage> msgs = new List<VMessage>();
            foreach ( int index in rows )
            {
                VMessage msg = view.GetRow( index ) as VMessage;
                if ( msg != null )
                    msgs.Add( msg );
            }
            return msgs;
        }

        public List<VRxNode> GetSelectedNodeRows( GridView view )
        {
            if ( view == null )
                return null;

            // Follows the same steps as GetSelectedSignalRows, but keeps only VRxNode rows.
            int[] rows = view.GetSelectedRows();
            if ( rows == null ) return null;

            // select editing does not change the focused and selection state (something about selecting at moment of mouse down?)
            // selection ocurs first on focus leave (otherwise can't call colorfiltering)
            if ( rows.Length == 0 )
                rows = new int[] { view.FocusedRowHandle };

            List<VRxNode> nodes = new List<VRxNode>();
            foreach ( int index in rows )
            {
                VRxNode node = view.GetRow( index ) as VRxNode;
                if ( node != null )
                    nodes.Add( node );
            }
            return nodes;
        }

        public VSignal GetFocusedSignal( GridView view )
        {
            // Looks up the signal in the view's focused row; see GetSignal for the null cases.
            return GetSignal( view, view.FocusedRowHandle );
        }

        #region gui update stuff

        
        public void Refresh( GridView masterView )
        {
            if ( masterView == null )
                return;
            // The master is refreshed before its details, and only the first detail of each
            // expanded row is refreshed.
            masterView.RefreshData();
            // Refresh all expanded details
            for ( int i = 0; i < masterView.DataRowCount; i++ )
            {
                if ( masterView.GetMasterRowExpanded( i ) )
                {
                    BaseView detail = masterView.GetDetailView( i, 0 );
                    if ( detail != null )
                        detail.RefreshData();
                }
            }
        }

        public void UpdateLayout( GridView gridView )
        {
            if ( gridView == null )
                return;

            // Walks the view the same way as Refresh, but triggers a layout pass instead of a data
            // refresh.
            gridView.LayoutChanged();            
            // Update the layout of all expanded details
            for ( int i = 0; i < gridView.DataRowCount; i++ )
            {
                if ( gridView.GetMasterRowExpanded( i ) )
                {
                    BaseView detail = gridView.GetDetailView( i, 0 );
                    if ( detail != null )
                        detail.LayoutChanged();
                }
            }
        }

        public bool IsRowItemEnabled( GridView gridView, int rowHandle )
        {
            // A handle of int.MinValue is treated as no row. A null view, or a row that is not
            // IData, also counts as enabled.
            if ( gridView != null && rowHandle != int.MinValue )
            {
                IData data = GetData( gridView, rowHandle );
                if ( data != null )
                {
                    return data.IsEnabled();
                }
            }
            return true;
        }

        private IData GetData( GridView gridView, int rowHandle )
        {
            if ( gridView != null && rowHandle != int.MinValue )
            {
                return gridView.GetRow( rowHandle ) as IData;
            }
            return null;
        }

        public bool CancelShowingEditor( GridView gridView, int rowHandle )
        {
            // The item check uses rowHandle, but the value-cell check uses the view's focused
            // cell. A true result cancels the editor; a null view never cancels.
            if ( gridView == null )
                return false;
            if(!IsRowItemEnabled(gridView,rowHandle))
                return true;
            if ( !EnableFocusedSignalValueCell( gridView ) )
                return true;
            return false;
        }

        public bool DisplayRowCellDisabled( GridView gridView, GridColumn column, int rowHandle )
        {
            // Runs the same two checks as CancelShowingEditor, but for the given column and row;
            // true means the cell is shown as disabled.
            if ( gridView == null )
                return false;
            if ( !IsRowItemEnabled( gridView, rowHandle ) )
                return true;
            if ( !EnableSignalValueCell( gridView , column , rowHandle) )
                return true;
            return false;
        }

        #endregion
        #region GUI content

        public string GetWindowTitle( VModel model )
        {
            if ( model == null )
                return string.Empty;

            string networkName = model.GetCANoeNetworkName();
            string nodeName = model.TxECUName;
            bool busContext = model.BusContext;
            string strTitle = string.Empty;
            // Network "Net1" and node "Ecu1" give " - Net1 - Ecu1"; an empty name adds no
            // separator.
            if ( networkName.Length > 0 )
            {
                strTitle = strTitle + " - " + networkName;
            }
            if ( nodeName.Length > 0 )
            {
                strTitle = strTitle + " - " + nodeName;
            }
            // Without bus context the node title prefix is used; otherwise the network prefix is
            // used.
            if ( !busContext )
                return GlobalResources.STR_WINDOW_TITLE_NODE + strTitle;

            return GlobalResources.STR_WINDOW_TITLE_NETWORK + strTitle;            
        }

        #endregion

    }
}
