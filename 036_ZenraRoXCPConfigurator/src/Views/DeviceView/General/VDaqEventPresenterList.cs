/*
 * A binding list of DAQ event presenters, so grids see rows being added and removed. All of its
 * behaviour comes from BindingList.
 */
using ZenraRo.XCPConfigurator.Database;
using System.ComponentModel;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using DevExpress.XtraVerticalGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqEventPresenterList: BindingList<VDaqEventPresenter>
    {
        #region Constructor
        
        public VDaqEventPresenterList()
        {
        }

        #endregion

    }
}
