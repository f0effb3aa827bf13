/*
 * Shows two DevExpress grids of SOME/IP bindings for the selected communication objects: consumer
 * rows come from each object's source FEPs and provider rows from its target FEPs.
 * RefreshSelectedItems rebuilds both BindingLists with one presenter per enabled or simulated
 * service FEP. Each FEP is resolved to its client or server config through a cache dictionary,
 * which is checked against the binding wrapper's current config lists. When a presenter reports a
 * newly created config, the cache is updated. The AEP proxy column gets a new popup editor for
 * every cell, and SetSelectedAEPProxy writes the chosen proxy to the focused row of the grid that
 * owns the popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.FunctionBus.Editing;
using FEPState = ZenraRo.FunctionBus.FEPState;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Vector.Common.DevExpress;

namespace ZenraRo.BBGUI.SomeIP
{
    public partial class COFEPBindingView : UserControl
    {
        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because it creates the grid controls and views that
        /// the services and data sources below are attached to.
        /// </summary>
        public COFEPBindingView(SomeIPConfigurationProvider someIPConfigurationProvider)
        {
            this.InitializeComponent();

            mSomeIPConfigurationProvider = someIPConfigurationProvider;

            mClientFEPGridGeneralService = new XtraGridGeneralService(this.mGridViewClientFEP);
            mServerFEPGridGeneralService = new XtraGridGeneralService(this.mGridViewServerFEP);

            mServiceFepToClientFEPConfigDictionary = new Dictionary<IServiceFEP, VClientFEPConfig>();
            mServiceFepToServerFEPConfigDictionary = new Dictionary<IServiceFEP, VServerFEPConfig>();

            // setup BindingLists
            this.mClientFEPBindingPresenterList = new BindingList<ClientFEPBindingPresenter>();
            // Binding to a BindingList lets the grid pick up rows added or cleared in
            // RefreshSelectedItems without being rebound.
            this.mGridControlClientFEP.DataSource = mClientFEPBindingPresenterList;

            this.mServerFEPBindingPresenterList = new BindingList<ServerFEPBindingPresenter>();
            this.mGridControlServerFEP.DataSource = mServerFEPBindingPresenterList;
        }

        /// <summary>
        /// Detaches this control's handlers from every presenter before dropping the lists, so
        /// presenters that are still referenced elsewhere no longer call back into a disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mServiceFepToClientFEPConfigDictionary.Clear();
                mServiceFepToServerFEPConfigDictionary.Clear();

                // unregister all events
                if ((null != mGridControlClientFEP))
                {
                    foreach (var clientFEPBindingPresenter in this.mClientFEPBindingPresenterList)
                    {
                        clientFEPBindingPresenter.ClientFEPConfigCreated -= ClientFEPBindingPresenter_ClientFEPConfigCreated;
                    }
                    this.mClientFEPBindingPresenterList.Clear();
                    this.mClientFEPBindingPresenterList = null;
                    this.mGridControlClientFEP.DataSource = null;
                }
                // unregister all events
                if ((null != mGridControlServerFEP))
                {
                    foreach (var serverFEPBindingPresenter in this.mServerFEPBindingPresenterList)
                    {
                        serverFEPBindingPresenter.ServerFEPConfigCreated -= ServerFEPBindingPresenter_ServerFEPConfigCreated;
                    }
                    this.mServerFEPBindingPresenterList.Clear();
                    this.mServerFEPBindingPresenterList = null;
                    this.mGridControlServerFEP.DataSource = null;
                }

                if (components != null)
                {
                    // dispose the components
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds both grids from scratch, but the FEP-to-config caches survive between calls. If
        /// the binding wrapper is null, the method returns before anything is cleared, so the
        /// previous rows stay visible. An empty sequence leaves both grids empty.
        /// </summary>
        internal void RefreshSelectedItems(IEnumerable<ICommunicationObject> communicationObjects)
        {
            if (null == mSomeIPConfigurationProvider.SomeIPBindingWrapper)
            {
                return;
            }

            // unregister all events
            foreach (var clientFEPBindingPresenter in this.mClientFEPBindingPresenterList)
            {
                // Handlers are detached before Clear so the discarded presenters cannot add
                // entries to the cache later.
                clientFEPBindingPresenter.ClientFEPConfigCreated -= ClientFEPBindingPresenter_ClientFEPConfigCreated;
            }
            this.mClientFEPBindingPresenterList.Clear();

            // unregister all events
            foreach (var serverFEPBindingPresenter in this.mServerFEPBindingPresenterList)
            {
                serverFEPBindingPresenter.ServerFEPConfigCreated -= ServerFEPBindingPresenter_ServerFEPConfigCreated;
            }
            this.mServerFEPBindingPresenterList.Clear();

            // iterate all service calls
            foreach (var communicationObject in communicationObjects)
            {
                foreach (var ifep in communicationObject.SourceFEPs)
                {
                    var serviceFEP = ifep as IServiceFEP;
                    if (null != serviceFEP)
                    {
                        // process only active service FEPs
                        if (serviceFEP.State == FEPState.Enabled || serviceFEP.State == FEPState.Simulated)
                        {
                            ClientFEPBindingPresenter clientFEPBindingPresenter = null;

                            VClientFEPConfig found = null;
                            // A cached mapping is reused only while its config is still in the
                            // wrapper's list. For example, if FEP A is cached to config C and C
                            // has since been removed from ClientFEPConfigList, the entry is
                            // dropped and a fresh search follows.
                            if (mServiceFepToClientFEPConfigDictionary.TryGetValue(serviceFEP, out found))
                            {
                                if (false == mSomeIPConfigurationProvider.SomeIPBindingWrapper.ClientFEPConfigList.Contains(found))
                                {
                                    // mapping from COMCOntroller to VType (from last time "restart"): outdated
                                    mServiceFepToClientFEPConfigDictionary.Remove(serviceFEP);
                                    found = null;
                                }
                            }

                            // config list contains the entity (and mapping is up to date)
                            if (null == found)
                            {
                                // request existing VType
                                foreach (var clientFEPConfig in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ClientFEPConfigList)
                                {
                                    // A config matches when both the FEP name and the owning
                                    // communication object are equal; the first match wins. If
                                    // nothing matches, found stays null and the presenter is built
                                    // without a config.
                                    if (clientFEPConfig.FEP.Name == serviceFEP.Name && clientFEPConfig.FEP.CommunicationObject == serviceFEP.CommunicationObject)
                                    {
                                        found = clientFEPConfig;
                                        // mapping
                                        mServiceFepToClientFEPConfigDictionary.Add(serviceFEP, found);
                                        break;
                                    }
                                }
                            }
                            clientFEPBindingPresenter = new ClientFEPBindingPresenter(serviceFEP, found, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                            clientFEPBindingPresenter.ClientFEPConfigCreated += ClientFEPBindingPresenter_ClientFEPConfigCreated;
                            
                            this.mClientFEPBindingPresenterList.Add(clientFEPBindingPresenter);
                        }
                    }
                }

                // Mirrors the client pass for target FEPs, using ServerFEPConfigList and the
                // server cache.
                foreach (var ifep in communicationObject.TargetFEPs)
                {
                    var serviceFEP = ifep as IServiceFEP;
                    if (null != serviceFEP)
                    {
                        // process only active service FEPs
                        if (serviceFEP.State == FEPState.Enabled || serviceFEP.State == FEPState.Simulated)
                        {
                            ServerFEPBindingPresenter serverFEPBindingPresenter = null;
                            VServerFEPConfig found = null;
                            if (mServiceFepToServerFEPConfigDictionary.TryGetValue(serviceFEP, out found))
                            {
                                if (false == mSomeIPConfigurationProvider.SomeIPBindingWrapper.ServerFEPConfigList.Contains(found))
                                {
                                    // mapping from COMCOntroller to VType (from last time "restart"): outdated
                                    mServiceFepToServerFEPConfigDictionary.Remove(serviceFEP);
                                    found = null;
                                }
                            }

                            // config list contains the entity (and mapping is up to date)
                            if (null == found)
                            {
                                // request existing VType
                                foreach (var serverFEPConfig in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ServerFEPConfigList)
                                {
                                    if (serverFEPConfig.FEP.Name == serviceFEP.Name && serverFEPConfig.FEP.CommunicationObject == serviceFEP.CommunicationObject)
                                    {
                                        found = serverFEPConfig;
                                        // mapping
                                        mServiceFepToServerFEPConfigDictionary.Add(serviceFEP, found);
                                        break;
                                    }
                                }
                            }
                            serverFEPBindingPresenter = new ServerFEPBindingPresenter(serviceFEP, found, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                            serverFEPBindingPresenter.ServerFEPConfigCreated += ServerFEPBindingPresenter_ServerFEPConfigCreated;

                            this.mServerFEPBindingPresenterList.Add(serverFEPBindingPresenter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records a config that a presenter created after it was shown. Dictionary.Add throws if
        /// the FEP is already mapped, so the event is expected only for FEPs with no current entry.
        /// </summary>
        private void ServerFEPBindingPresenter_ServerFEPConfigCreated(IServiceFEP serviceFEP, VServerFEPConfig serverFEPConfig)
        {
            mServiceFepToServerFEPConfigDictionary.Add(serviceFEP, serverFEPConfig);
        }

        private void ClientFEPBindingPresenter_ClientFEPConfigCreated(IServiceFEP serviceFEP, VClientFEPConfig clientFEPConfig)
        {
            mServiceFepToClientFEPConfigDictionary.Add(serviceFEP, clientFEPConfig);
        }

        /// <summary>
        /// Supplies an editor for each cell. The AEP proxy column gets a freshly built popup. The
        /// FEP column gets a one-item image combo that shows the presenter's name with its icon,
        /// using ImageIndex as an index into mFEPImageCollection. Other columns keep their default
        /// editor.
        /// </summary>
        private void mGridViewClientFEP_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.mColClientAEPProxy)
            {
                // per value creation
                e.RepositoryItem = CreatePopupContainerEditForAEPProxies(this.mColClientAEPProxy, this.mGridViewClientFEP);
            }
            else if(e.Column == this.mColClientFEP)
            {
                var clientFEPBindingPresenter = this.GetClientFEPBindingPresenter(e.RowHandle);
                // No presenter means the row handle has no data-source row, so the default editor
                // is kept.
                if (null == clientFEPBindingPresenter)
                {
                    return;
                }

                // per value creation
                var repositoryItemImageComboBox = new RepositoryItemImageComboBox();
                repositoryItemImageComboBox.SmallImages = mFEPImageCollection;
                repositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(clientFEPBindingPresenter.FEPName, clientFEPBindingPresenter.ImageIndex));
                e.RepositoryItem = repositoryItemImageComboBox;
                
            }
        }

        /// <summary>
        /// Maps a grid row handle to its presenter. It returns null when the view is not bound to
        /// the expected list type or when the handle has no data-source row, which shows up as a
        /// negative index.
        /// </summary>
        private ClientFEPBindingPresenter GetClientFEPBindingPresenter(int rowHandle)
        {
            var dataSource = mGridViewClientFEP.DataSource as BindingList<ClientFEPBindingPresenter>;
            if (null == dataSource)
            {
                return null;
            }
            int dataSourceIndex = mGridViewClientFEP.GetDataSourceRowIndex(rowHandle);
            if (0 > dataSourceIndex)
            {
                return null;
            }
            return dataSource[dataSourceIndex];
        }

        private void mGridViewClientFEP_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // Grid events are wired inside InitializeComponent, before the constructor assigns the
            // services, so an event raised during that window would find them null.
            if (null == mClientFEPGridGeneralService)
            {
                return;
            }

            this.mClientFEPGridGeneralService.FocusedColumnChanged(e);
        }

        private void mGridViewClientFEP_MouseDown(object sender, MouseEventArgs e)
        {
            if (null == mClientFEPGridGeneralService)
            {
                return;
            }

            this.mClientFEPGridGeneralService.MouseDown(e);
        }

        /// <summary>
        /// Server-side counterpart of the client cell-editor handler, using the server columns and
        /// presenters.
        /// </summary>
        private void mGridViewServerFEP_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.mColServerAEPProxy)
            {
                // per value creation
                e.RepositoryItem = CreatePopupContainerEditForAEPProxies(this.mColServerAEPProxy, this.mGridViewServerFEP);
            }
            else if (e.Column == this.mColServerFEP)
            {
                var serverFEPBindingPresenter = this.GetServerFEPBindingPresenter(e.RowHandle);
                if (null == serverFEPBindingPresenter)
                {
                    return;
                }

                // per value creation
                var repositoryItemImageComboBox = new RepositoryItemImageComboBox();
                repositoryItemImageComboBox.SmallImages = mFEPImageCollection;
                repositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(serverFEPBindingPresenter.FEPName, serverFEPBindingPresenter.ImageIndex));
                e.RepositoryItem = repositoryItemImageComboBox;
            }
        }

        /// <summary>
        /// Server-side counterpart of GetClientFEPBindingPresenter, with the same null results.
        /// </summary>
        private ServerFEPBindingPresenter GetServerFEPBindingPresenter(int rowHandle)
        {
            var dataSource = mGridViewServerFEP.DataSource as BindingList<ServerFEPBindingPresenter>;
            if (null == dataSource)
            {
                return null;
            }
            int dataSourceIndex = mGridViewServerFEP.GetDataSourceRowIndex(rowHandle);
            if (0 > dataSourceIndex)
            {
                return null;
            }
            return dataSource[dataSourceIndex];
        }

        private void mGridViewServerFEP_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (null == mServerFEPGridGeneralService)
            {
                return;
            }

            this.mServerFEPGridGeneralService.FocusedColumnChanged(e);
        }

        private void mGridViewServerFEP_MouseDown(object sender, MouseEventArgs e)
        {
            if (null == mServerFEPGridGeneralService)
            {
                return;
            }

            this.mServerFEPGridGeneralService.MouseDown(e);
        }

        /// <summary>
        /// The target row is the focused row of gridViewOwner, so this relies on the popup being
        /// opened from that row. A null presenter clears the row's proxy. Otherwise the underlying
        /// proxy object is unwrapped from the presenter and assigned. A grid that is neither of the
        /// two views is ignored.
        /// </summary>
        internal void SetSelectedAEPProxy(AEPProxyPresenter aepProxyPresenter, GridView gridViewOwner)
        {
            if (gridViewOwner == this.mGridViewClientFEP)
            {
                // find ClientFEPBindingPresenter
                var clientFEPBindingPresenter = this.GetClientFEPBindingPresenter(gridViewOwner.FocusedRowHandle);
                if (null == clientFEPBindingPresenter)
                {
                    return;
                }
                // null is valid, because no special AEP Proxy is selected
                if (null == aepProxyPresenter)
                {
                    clientFEPBindingPresenter.AEPProxy = null;
                    return;
                }

                clientFEPBindingPresenter.AEPProxy = aepProxyPresenter.AEPProxy.AEPProxy;
            
            }
            else if (gridViewOwner == this.mGridViewServerFEP)
            {
                // find ServerFEPBindingPresenter
                var serverFEPBindingPresenter = this.GetServerFEPBindingPresenter(gridViewOwner.FocusedRowHandle);
                if (null == serverFEPBindingPresenter)
                {
                    return;
                }
                // null is valid, because no special AEP Proxy is selected
                if (null == aepProxyPresenter)
                {
                    serverFEPBindingPresenter.AEPProxy = null;
                    return;
                }

                serverFEPBindingPresenter.AEPProxy = aepProxyPresenter.AEPProxy.AEPProxy;
            }
        }

        /// <summary>
        /// Builds a new presenter list from the wrapper's current AEPProxyList on every call, so
        /// proxies added or removed since the last edit appear in the popup. The popup control
        /// receives the grid view and this view so a selection can be applied back to the right
        /// grid. The popup is as wide as the column's visible width and 100 pixels high, and the
        /// minimum size is set to the same values.
        /// </summary>
        private RepositoryItemPopupContainerEdit CreatePopupContainerEditForAEPProxies(GridColumn column, GridView gridView)
        {
            // update list of AEPProxies
            var aepProxyPresenterList = new BindingList<AEPProxyPresenter>();
            foreach (VAEPProxy aepProxy in mSomeIPConfigurationProvider.SomeIPBindingWrapper.AEPProxyList)
            {
                aepProxyPresenterList.Add(new AEPProxyPresenter(aepProxy, mSomeIPConfigurationProvider.SomeIPBindingWrapper));
            }

            // per call creation of new RepositoryItem
            var repositoryItemPopupContainerEdit = new RepositoryItemPopupContainerEdit();
            var popupContainerControl = new PopupContainerControl();
            var aepProxiesPopupControl = new AEPProxiesPopupControl(aepProxyPresenterList, gridView, this);
            aepProxiesPopupControl.Dock = DockStyle.Fill;
            popupContainerControl.Controls.Add(aepProxiesPopupControl);

            repositoryItemPopupContainerEdit.PopupControl = popupContainerControl;
            repositoryItemPopupContainerEdit.ShowPopupCloseButton = false;
            repositoryItemPopupContainerEdit.UsePopupControlMinSize = true;
            repositoryItemPopupContainerEdit.PopupFormSize = new System.Drawing.Size( column.VisibleWidth, 100);
            repositoryItemPopupContainerEdit.PopupFormMinSize = new System.Drawing.Size(column.VisibleWidth, 100);
            return repositoryItemPopupContainerEdit;
        }
        #endregion

        /// <summary>
        /// Rows of the consumer grid, replaced on every refresh and set to null on dispose.
        /// </summary>
        private BindingList<ClientFEPBindingPresenter> mClientFEPBindingPresenterList;
        private BindingList<ServerFEPBindingPresenter> mServerFEPBindingPresenterList;
        private SomeIPConfigurationProvider mSomeIPConfigurationProvider = null;
        private XtraGridGeneralService mClientFEPGridGeneralService;
        private XtraGridGeneralService mServerFEPGridGeneralService;
        /// <summary>
        /// Cache from a service FEP to its client config, kept across refreshes and revalidated
        /// against ClientFEPConfigList before each use.
        /// </summary>
        private Dictionary<IServiceFEP, VClientFEPConfig> mServiceFepToClientFEPConfigDictionary;
        /// <summary>
        /// Server-side cache, revalidated against ServerFEPConfigList in the same way.
        /// </summary>
        private Dictionary<IServiceFEP, VServerFEPConfig> mServiceFepToServerFEPConfigDictionary;
    }
}
