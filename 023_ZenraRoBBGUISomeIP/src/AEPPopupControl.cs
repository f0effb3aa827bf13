using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Drop-down list of the AEPs an AEP-Proxy may use as its reliable or unreliable AEP; a click
    /// on an AEP sets it for the focused AEP-Proxy of the owner grid.
    /// </summary>
    internal class AEPPopupControl : UserControl
    {
        private readonly GridControl mGridControlAEPPopup;
        private readonly GridView mGridViewAEPPopup;
        private readonly GridColumn mColAEP;

        /// <summary>
        /// Grid of the AEP-Proxies whose cell editor shows this list.
        /// </summary>
        private readonly GridView mGridViewOwner;

        private readonly NetworkSettingsView mNetworkSettingsView;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aepPresenterList">AEPs to choose from.</param>
        /// <param name="gridViewOwner">Grid of the AEP-Proxies.</param>
        /// <param name="networkSettingsView">View that sets the chosen AEP.</param>
        internal AEPPopupControl(BindingList<AEPPresenter> aepPresenterList, GridView gridViewOwner, NetworkSettingsView networkSettingsView)
        {
            mGridViewOwner = gridViewOwner;
            mNetworkSettingsView = networkSettingsView;

            mGridControlAEPPopup = new GridControl();
            mGridViewAEPPopup = new GridView(mGridControlAEPPopup);
            mColAEP = new GridColumn { FieldName = "Name", Caption = "AEP", Visible = true, VisibleIndex = 0 };
            mGridViewAEPPopup.Columns.Add(mColAEP);
            mGridViewAEPPopup.OptionsBehavior.Editable = false;
            mGridControlAEPPopup.MainView = mGridViewAEPPopup;
            mGridControlAEPPopup.Dock = DockStyle.Fill;
            mGridViewAEPPopup.Click += mGridViewAEPPopup_Click;
            Controls.Add(mGridControlAEPPopup);

            UpdateDataSource(aepPresenterList);
        }

        /// <summary>
        /// Shows another list of AEPs.
        /// </summary>
        internal void UpdateDataSource(BindingList<AEPPresenter> aepPresenterList)
        {
            mGridControlAEPPopup.DataSource = aepPresenterList;
        }

        /// <summary>
        /// Sets the clicked AEP for the focused AEP-Proxy of the owner grid.
        /// </summary>
        internal void SelectAEP(int rowHandle)
        {
            BindingList<AEPPresenter> aepList = mGridControlAEPPopup.DataSource as BindingList<AEPPresenter>;
            int index = mGridViewAEPPopup.GetDataSourceRowIndex(rowHandle);
            if (aepList == null || index < 0 || index >= aepList.Count)
            {
                return;
            }
            mNetworkSettingsView.SetSelectedAEPForAEPProxy(aepList[index], mGridViewOwner);
            mGridViewOwner.RefreshRow(mGridViewOwner.FocusedRowHandle);
        }

        private void mGridViewAEPPopup_Click(object sender, EventArgs e)
        {
            SelectAEP(mGridViewAEPPopup.FocusedRowHandle);
        }
    }
}
