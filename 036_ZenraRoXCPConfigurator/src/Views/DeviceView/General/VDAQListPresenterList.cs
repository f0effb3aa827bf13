/*
 * A binding list of DAQ list presenters, so grids see rows being added and removed. It adds
 * nothing to BindingList.
 */
using ZenraRo.XCPConfigurator.Database;
using System.ComponentModel;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using DevExpress.XtraVerticalGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqListPresenterList:BindingList<VDaqListPresenter>
    {
        #region Constructors and Destructor

        public VDaqListPresenterList()
        {
        }

        #endregion
    }

}
