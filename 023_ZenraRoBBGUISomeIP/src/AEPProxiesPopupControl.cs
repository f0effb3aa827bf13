using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
namespace ZenraRo.BBGUI.SomeIP
{  
    /// <summary>
    /// Popup control to show AEPProxy list, it is shown when user click popup button on AEPProxies cell editor.
    /// </summary>
    public partial class AEPProxiesPopupControl : UserControl
    {
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewOwner;/////reference to owner gridview to be refresh cell internal
        private COFEPBindingView mCOBindingView;/// reference to services view let call internal method
        private Boolean mIsRowCellClicked;////flag to indicate the row cell is clicked
        private int mHotTrackRow;//row handle indicate the current row which mouse cursor is above

        internal AEPProxiesPopupControl(BindingList<AEPProxyPresenter> aepProxyPresenterList, DevExpress.XtraGrid.Views.Grid.GridView gridViewOwner, COFEPBindingView coFEPBindingView)
        {
            InitializeComponent();

            mGridViewOwner = gridViewOwner;
            mCOBindingView = coFEPBindingView;        
            mGridControlAEPProxyPopup.DataSource = aepProxyPresenterList;
            // Groups are expanded after the data is bound so every proxy is visible when the popup
            // opens.
            mGridViewAEPProxyPopup.ExpandAllGroups();
            mIsRowCellClicked = false;
            // Int32.MinValue is the "no row under the mouse" value. It matches no row handle that
            // RowCellStyle is given, so nothing is highlighted.
            mHotTrackRow = Int32.MinValue;      
        }

        /// <summary>
        /// May popup window to be used hide mshow actual editor
        /// </summary>
        private void mGridViewPopup_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mGridViewAEPProxyPopup.FocusedColumn == mColAEPProxies)
            {
                // Keeps a click on the proxy cell a plain selection instead of opening a text
                // editor.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Determine the user is clicked RowCell or not
        /// </summary>
        private void mGridViewPopup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
            if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                if (hitInfo.InRowCell)
                {
                    mIsRowCellClicked = true;
                    return;
                }
            }
            mIsRowCellClicked = false;
        }

        /// <summary>
        /// Update the current select AEPProxyPresenter to EP Presenter's proxy cell.
        /// </summary>
        private void mGridViewPopup_Click(object sender, EventArgs e)
        {
            // Click fires for any click in the view, including group rows and empty space. Only a
            // click that MouseDown found on a row cell assigns a proxy.
            if (mIsRowCellClicked)
            {
                AEPProxyPresenter tempProxy = GetAEPProxyPresenter(mGridViewAEPProxyPopup.FocusedRowHandle);

                // A null result on a positive handle is ignored. The new-item row has a negative
                // handle, so its null goes through and clears the proxy in the owner row.
                if (tempProxy == null && mGridViewAEPProxyPopup.FocusedRowHandle > 0 )
                {
                    return;
                }
                mCOBindingView.SetSelectedAEPProxy(tempProxy, mGridViewOwner);
                // The owner row is repainted so its cell shows the newly assigned proxy.
                mGridViewOwner.RefreshRow(mGridViewOwner.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Get AEPProxyPresenter from specified row handle.
        /// </summary>     
        private AEPProxyPresenter GetAEPProxyPresenter(int rowHandle)
        {
            BindingList<AEPProxyPresenter> proxyList = mGridViewAEPProxyPopup.DataSource as BindingList<AEPProxyPresenter>;
            if (proxyList == null) return null;
            int index = mGridViewAEPProxyPopup.GetDataSourceRowIndex(rowHandle);
            // Group rows and the new-item row have no data-source index, so they give null here.
            if (index < 0) return null;
            return proxyList[index];
        }

        /// <summary>
        /// Show the none item text in the new item row.
        /// </summary>
        private void mGridViewAEPProxyPopup_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (mGridViewAEPProxyPopup.IsNewItemRow(e.RowHandle))
            {
                DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                ////New row to clear the selected AEP Proxy value in EPPresenter cell
                repositoryItem.NullText = Properties.Resources.StrNoneItem;
                e.RepositoryItem = repositoryItem;
            }
        }

        /// <summary>
        /// Mouse on the cell which hotTrack row handle chanaged call this one.
        /// </summary>  
        private int HotTrackRow
        {
            set
            {
                if (mHotTrackRow != value)
                {
                    int oldRow = mHotTrackRow;
                    mHotTrackRow = value;
                    // Any pending editor value is posted before the rows are repainted.
                    if (mGridViewAEPProxyPopup.ActiveEditor != null)
                    {
                        mGridViewAEPProxyPopup.PostEditor();
                    }

                    // Both rows are repainted so the old row loses its highlight and the new row
                    // gets it.
                    mGridViewAEPProxyPopup.RefreshRow(oldRow);
                    mGridViewAEPProxyPopup.RefreshRow(mHotTrackRow);
                    // Only data rows (handle 0 or more) get the hand cursor. Group rows and the
                    // blank row keep the default cursor.
                    if (mHotTrackRow >= 0)
                    {
                        mGridControlAEPProxyPopup.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        mGridControlAEPProxyPopup.Cursor = Cursors.Default;
                    }
                }
            }
            get
            {
                return mHotTrackRow;
            }
        }
        /// <summary>
        /// Mouse on the cell call this one.
        /// </summary>
        private void mGridViewAEPProxyPopup_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hitInfo.InRowCell)
            {
                HotTrackRow = hitInfo.RowHandle;
            }
            else
            {
                HotTrackRow = Int32.MinValue;
            }
        }
        /// <summary>
        /// Existing row style changed to let user see the current row.
        /// </summary>      
        private void mGridViewAEPProxyPopup_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle == HotTrackRow)
            {
                e.Appearance.BackColor = System.Drawing.Color.DodgerBlue;
                e.Appearance.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Reset the HotTrackRow property
        /// </summary>      
        private void mGridControlAEPProxyPopup_MouseLeave(object sender, EventArgs e)
        {
            HotTrackRow = Int32.MinValue;
        }

        ///<summary>
        ///When a group row gets focused, move the focus back to the previous row or to the first row
        ///</summary>
        private void mGridViewAEPProxyPopup_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Group rows have negative handles and carry no proxy. Int32.MinValue as the previous
            // handle means there was no earlier row, so focus falls back to row 0.
            if (e.FocusedRowHandle < 0 && mGridViewAEPProxyPopup.IsGroupRow(e.FocusedRowHandle))
            {
                mGridViewAEPProxyPopup.FocusedRowHandle = e.PrevFocusedRowHandle == Int32.MinValue ? 0 : e.PrevFocusedRowHandle;
            }
        }    
    }
}
