/*
 * Builds the SOME/IP network settings screen: a tree of Ethernet segments, IP configurations, NEPs
 * and AEPs on top, and a grid of AEP proxies below. Both controls are bound to binding lists owned
 * by a NetworkSettingsController. The constructor wires these lists to the controls, fills them
 * through InitDataSources, and builds the two AEP popup editors and the reusable context-menu
 * items; Load then styles, expands and focuses the tree. Toolbar buttons, grid buttons,
 * context-menu items and the Delete key call the controller to create, rename or delete model
 * elements, then refocus a tree node or redraw the grid. Each AEP proxy presenter this view loads
 * or creates is subscribed to name and AEP change events, and these subscriptions are removed on
 * delete and on dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;
using ZenraRo.BBGUI.SomeIP.Utilities;
using ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model;
using Vector.Common.DevExpress;
using MenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace ZenraRo.BBGUI.SomeIP
{
	/// <summary>
	/// User control whose changes to the model all go through mController; most actions do nothing
	/// until the provider has a SomeIPBindingWrapper.
	/// </summary>
	public class NetworkSettingsView : UserControl
	{
		#region Member Variables

		/// <summary>
		/// Holds the configuration whose SomeIPBindingWrapper is null-checked at the start of most
		/// handlers, which return without effect when it is missing.
		/// </summary>
		private SomeIPConfigurationProvider mSomeIPConfigurationProvider;

		// Controlers
		private Vector.Common.DevExpress.XtraGridGeneralService mAEPProxyGridGeneralService;
		/// <summary>
		/// Set once in the constructor for the tree; Load uses it for appearance and minimum column
		/// widths.
		/// </summary>
		private readonly Vector.Common.DevExpress.XtraTreeListGeneralService mTreeListGeneralService;
		/// <summary>
		/// Owns the AEP proxy list and the tree item list that the grid and tree display; it is
		/// disposed and set to null in Dispose.
		/// </summary>
		private NetworkSettingsController mController;

		//reliable AEP
		private PopupContainerControl mPopupControlReliableAEPs;
		//UnreliableAEP
		private PopupContainerControl mPopupControlUnreliableAEPs;

		//Reliable AEP PopupControl
		private AEPPopupControl mAEPsPopupControlReliableAEPs;
		//Unreliable AEP PopupControl
		private AEPPopupControl mAEPsPopupControlUnreliableAEPs;

		#endregion

		#region Member Variables - Context Menu

		/// <summary>
		/// Menu items are created once in the constructor and re-added to mContextMenu on every
		/// right-click in mTreeListElements_MouseDown, depending on the clicked node.
		/// </summary>
		private MenuItem mTSMenuItemCreateEthernetSegment;
		private MenuItem mTSMenuItemCreateUntaggedNetwork;
		private MenuItem mTSMenuItemCreateIPv4Config;
		private MenuItem mTSMenuItemCreateIPv4NEP;
		private MenuItem mTSMenuItemCreateIPv4MulticastNEP;
		private MenuItem mTSMenuItemCreateIPv6Config;
		private MenuItem mTSMenuItemCreateIPv6NEP;
		private MenuItem mTSMenuItemCreateIPv6MulticastNEP;
		private MenuItem mTSMenuItemCreateAEP;
		private MenuItem mTSMenuItemDeleteEtherentSegment;
		private MenuItem mTSMenuItemDeleteUntaggedNetwork;
		private MenuItem mTSMenuItemDeleteIPConfig;
		private MenuItem mTSMenuItemDeleteNEP;
		private MenuItem mTSMenuItemDeleteAEP;


		#endregion

		#region Member Variables - Designer

		/// <summary>
		/// Designer container that owns components such as mContextMenu; it is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private TableLayoutPanel mTableLayoutPanel;
		private ToolStrip mToolBarControl;
		private ToolStripButton mToolBtnAddNewAEPProxy;
		private ToolStripButton mToolBtnGlobalParameters;
		private DevExpress.XtraGrid.GridControl mGridControlAEPProxy;
		private GridView mGridViewAEPProxy;
		private GridColumn mColAEPProxyName;
		private GridColumn mColAEPProxyReliableAEP;
		private GridColumn mColAEPProxyUnreliableAEP;
		private GridColumn mColAEPProxyAddDelete;
		private RepositoryItemButtonEdit mAddAEPProxyBtn;
		private RepositoryItemButtonEdit mDeleteAEPProxyBtn;
		private XtraScrollableControl mXtraScrollableControl;
		private GridColumn mColAEPProxyMulticastAEP;
		private RepositoryItemComboBox mComboBoxAEPProxy_MulticastAEP;
		private SplitContainerControl mSplitContainerNetworkElements;
		private OptimizedTreeList mTreeListElements;
		private DevExpress.XtraTreeList.Columns.TreeListColumn mColName;
		private RepositoryItemPopupContainerEdit mPopupContainerEdit_ReliableAEPs;
		private RepositoryItemPopupContainerEdit mPopupContainerEdit_UnreliableAEPs;
		private SplitContainerControl mSplitContainerBackGround;
		private GroupControl mGroupAEPProxy;
		private ContextMenuStrip mContextMenu;

		#endregion





		#region Constructor - Destructor


		/// <summary>
		/// InitializeComponent must run first because every control, column and repository item
		/// used below is created there.
		/// </summary>
		public NetworkSettingsView(SomeIPConfigurationProvider someIPConfigurationProvider)
		{
			InitializeComponent();
			// Double buffering lets the split panels and grids repaint without visible flicker.
			DoubleBuffered = true;

			// The provider is stored before the controller is built, and InitDataSources and the
			// click handlers read it later.
			mSomeIPConfigurationProvider = someIPConfigurationProvider; 
			mController = new NetworkSettingsController(mSomeIPConfigurationProvider);

			// AEP Proxy Control
			mAEPProxyGridGeneralService = new Vector.Common.DevExpress.XtraGridGeneralService(mGridViewAEPProxy);

			// Network Item Control
			mTreeListGeneralService = new Vector.Common.DevExpress.XtraTreeListGeneralService(mTreeListElements);

			// Data Sources
			mGridControlAEPProxy.DataSource = mController.AEPProxyPresenterList;

			// The designer sets ParentFieldName to ParentItem, so the tree builds its hierarchy
			// from each presenter's ParentItem.
			mTreeListElements.DataSource = mController.TreeItemsBindingList;

			// Database initialisation
			InitDataSources();

			// Each popup-edit column gets its own PopupContainerControl that hosts an
			// AEPPopupControl. Both controls start with empty lists and are refilled in
			// CustomRowCellEditForEditing just before an editor opens.
			mPopupControlReliableAEPs = new PopupContainerControl();
			mPopupContainerEdit_ReliableAEPs.PopupControl = mPopupControlReliableAEPs;

			// The popup control is given the grid view and this view; SetSelectedAEPForAEPProxy
			// takes a GridView owner and acts only when it is mGridViewAEPProxy.
			mAEPsPopupControlReliableAEPs = new AEPPopupControl(new BindingList<AEPPresenter>(), mGridViewAEPProxy, this);
			mAEPsPopupControlReliableAEPs.Dock = DockStyle.Fill;
			mPopupControlReliableAEPs.Controls.Add(mAEPsPopupControlReliableAEPs);

			mPopupControlUnreliableAEPs = new PopupContainerControl();
			mPopupContainerEdit_UnreliableAEPs.PopupControl = mPopupControlUnreliableAEPs;

			mAEPsPopupControlUnreliableAEPs = new AEPPopupControl(new BindingList<AEPPresenter>(), mGridViewAEPProxy, this);
			mAEPsPopupControlUnreliableAEPs.Dock = DockStyle.Fill;
			mPopupControlUnreliableAEPs.Controls.Add(mAEPsPopupControlUnreliableAEPs);

			// Each menu item is built from a resource caption, an image and a click handler.
			mTSMenuItemCreateEthernetSegment = new MenuItem(Resources.StrCreateEthernetSegment, Resources.Add, mTreeListElements_ContextMenu_CreateEthernetSegment);
			mTSMenuItemCreateUntaggedNetwork = new MenuItem(Resources.StrCreateUntaggedEthernetSegment, Resources.Add, mTreeListElements_ContextMenu_CreateUntaggedEthernetSegment);
			mTSMenuItemCreateIPv4Config = new MenuItem(Resources.StrCreateIPv4Config, Resources.Add, mTreeListElements_ContextMenu_CreateIPv4Config);
			// The multicast NEP items call the same handlers as the plain NEP items, so they
			// create an IPv4 or IPv6 NEP under whatever element has focus.
			mTSMenuItemCreateIPv4MulticastNEP = new MenuItem(Resources.StrCreateIPv4MulticastNEP, Resources.Add, mTreeListElements_ContextMenu_CreateIPv4NEP);
			mTSMenuItemCreateIPv4NEP = new MenuItem(Resources.StrCreateIPv4NEP, Resources.Add, mTreeListElements_ContextMenu_CreateIPv4NEP);
			mTSMenuItemCreateIPv6Config = new MenuItem(Resources.StrCreateIPv6Config, Resources.Add, mTreeListElements_ContextMenu_CreateIPv6Config);
			mTSMenuItemCreateIPv6MulticastNEP = new MenuItem(Resources.StrCreateIPv6MulticastNEP, Resources.Add, mTreeListElements_ContextMenu_CreateIPv6NEP);
			mTSMenuItemCreateIPv6NEP = new MenuItem(Resources.StrCreateIPv6NEP, Resources.Add, mTreeListElements_ContextMenu_CreateIPv6NEP);
			mTSMenuItemCreateAEP = new MenuItem(Resources.StrCreateAEP, Resources.Add, mTreeListElements_ContextMenu_CreateAEP);
			mTSMenuItemDeleteEtherentSegment = new MenuItem(Resources.StrDeleteEthernetSegment, Resources.delete, mTreeListElements_ContextMenu_DeleteEthernetSegment);
			// The untagged-segment delete item shares the Ethernet segment delete handler; only
			// its caption differs.
			mTSMenuItemDeleteUntaggedNetwork = new MenuItem(Resources.StrDeleteUntaggedEthernetSegment, Resources.delete, mTreeListElements_ContextMenu_DeleteEthernetSegment);
			mTSMenuItemDeleteIPConfig = new MenuItem(Resources.StrDeleteIPConfig, Resources.delete, mTreeListElements_ContextMenu_DeleteIPConfig);
			mTSMenuItemDeleteNEP = new MenuItem(Resources.StrDeleteNEP, Resources.delete, mTreeListElements_ContextMenu_DeleteNEP);
			mTSMenuItemDeleteAEP = new MenuItem(Resources.StrDeleteAEP, Resources.delete, mTreeListElements_ContextMenu_DeleteAEP);
		}

		/// <summary>
		/// Removes this view's handlers from each proxy presenter and its AEPProxy before the
		/// controller is disposed, so presenters that raise events later no longer call into this
		/// control. It then drops its grid references, detaches the tree from the controller's list
		/// and disposes the designer container before the base class runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mController != null)
				{
					if (mController.AEPProxyPresenterList.Count > 0)
					{
						foreach (AEPProxyPresenter item in mController.AEPProxyPresenterList)
						{
							item.AEPProxyNameChanged -= aepProxyPresenter_AEPProxyNameChanged;
              // A presenter may have no AEPProxy, so only its name handler is removed in that
              // case.
              if (item.AEPProxy != null)
              {
                item.AEPProxy.AEPChanged -= aepProxy_AEPChanged;
              }
						}
					}

					mController.Dispose();
					mController = null;
				}

			  mAEPProxyGridGeneralService = null;

				if (mComboBoxAEPProxy_MulticastAEP != null)
				{
					mComboBoxAEPProxy_MulticastAEP = null;
				}

				if (mGridControlAEPProxy != null)
				{
					mGridControlAEPProxy = null;
				}

				if (mGridViewAEPProxy != null)
				{
					mGridViewAEPProxy = null;
				}

				if (mTreeListElements != null )
				{
					// Detaching the data source makes the tree let go of the controller's binding
					// list, which was just disposed.
					mTreeListElements.DataSource = null;
				}


				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion





		#region Event Functions


		#region Window's Events

		/// <summary>
		/// In the designer nothing below runs, so the control renders with its plain layout.
		/// </summary>
		private void NetworkSettingsView_Load(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			mAEPProxyGridGeneralService.InitAppearance();
			mTreeListGeneralService.InitAppearance();

			mTreeListGeneralService.SetMinColumnWidths();

			// Node images come from the shared GlobalImageCollection; CustomDrawNodeImages picks
			// each node's index from it.
			mTreeListElements.SelectImageList = GlobalImageCollection.Instance;

			// ExpandAll runs before BestFitColumns so that the column widths include the indented
			// child nodes.
			mTreeListElements.ExpandAll();
			mTreeListElements.BestFitColumns();
		  mTreeListElements.TopVisibleNodeIndex = 0;
			mTreeListElements.Select();

		  // Node ID 0 is the first node. Focusing it raises FocusedNodeChanged, which fills the
		  // property panel. When the tree is empty this returns null and nothing gets focus.
		  TreeListNode firstNode = mTreeListElements.FindNodeByID(0);
		  if (firstNode != null)
		  {
		    mTreeListElements.SetFocusedNode(firstNode);
      }
		}

		#endregion

		/// <summary>
		/// Fills both lists through the controller. The proxy list is loaded first and each proxy
		/// gets this view's name and AEP change handlers; then the tree items are loaded. With no
		/// binding wrapper both lists stay as they are.
		/// </summary>
		private void InitDataSources()
		{
			if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
			{
				return;
			}
			mController.InitAEPProxiesBindingList();
			foreach (AEPProxyPresenter item in mController.AEPProxyPresenterList)
			{
				item.AEPProxyNameChanged += aepProxyPresenter_AEPProxyNameChanged;
        item.AEPProxy.AEPChanged += aepProxy_AEPChanged;
			}
			mController.InitNetworkItemsBindingList();
		}

		/// <summary>
		/// Shows AddIPAEPProxyDialog. On OK it finds or creates the chain for the entered VLAN ID,
		/// IP address, prefix and ports: Ethernet segment, IP config, NEP and one AEP per nonzero
		/// port. It reuses matching elements where it finds them and then adds a new AEP proxy that
		/// names the created AEPs. Cancel changes nothing.
		/// </summary>
		private void mToolBtnAddIPAEPProxy_Click(object sender, EventArgs e)
		{
			if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
			{
				return;
			}
			AddIPAEPProxyDialog iPAEPProxyDialog = new AddIPAEPProxyDialog(mSomeIPConfigurationProvider.SomeIPBindingWrapper);
			iPAEPProxyDialog.StartPosition = FormStartPosition.CenterParent;

			if (iPAEPProxyDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// Search for specific VLAN ID
				EthernetSegmentPresenter ethernetSegmentPresenter = mController.GetEthernetSegmentPresenter(iPAEPProxyDialog.VLANID);
				EthernetSegmentTreeListItem specificETSTreeItem = mController.GetEthernetSegmentTreeListItem(ethernetSegmentPresenter);

				// If ETS has not been found by Output VLAN ID, a new ETS will be created
				if (ethernetSegmentPresenter == null)
				{
					// If no segment has that VLAN ID, a tagged segment (false) is created and
					// given the dialog's VLAN ID. If creation fails, the method stops before
					// anything else is created.
					specificETSTreeItem = mController.CreateEthernetSegment(false);
					if (specificETSTreeItem == null)
					{
						return;
					}
					ethernetSegmentPresenter = mController.GetEthernetSegmentPresenter(specificETSTreeItem);
					if (ethernetSegmentPresenter == null)
					{
						return;
					}
					ethernetSegmentPresenter.VLANID = iPAEPProxyDialog.VLANID;
				}

				// Calculate net address
				System.Net.IPAddress subnetMask = SomeIPUtilities.CalculateSubnetMaskFromPrefix(iPAEPProxyDialog.Prefix, iPAEPProxyDialog.IPAddress);
				string subnetAddress = string.Empty;
				if (subnetMask != null)
				{
					subnetAddress = SomeIPUtilities.CalculateIPSubnetAddress(subnetMask, iPAEPProxyDialog.IPAddress);
				}

				// Collect IP configuration
				IPConfigPresenter ipConfigPresenter = null;
				NEPPresenter nepPresenter = null;
				NEPTreeListItem nepTreeListItem = null;

				// Among NEPs that already use this address, the first whose IP config has the same
				// subnet address and mask is reused, and that IP config is moved to the chosen
				// segment.
				List<NEPPresenter> foundNEPs = mController.FindIPNEPs(iPAEPProxyDialog.IPAddress);
				if (foundNEPs.Count > 0)
				{
					foreach (NEPPresenter nEPPresenter in foundNEPs)
					{
						if (nEPPresenter.IPConfig != null && nEPPresenter.IPConfig.SubNetAddress == subnetAddress && nEPPresenter.IPConfig.SubNetMask == subnetMask.ToString())
						{
							ipConfigPresenter = nEPPresenter.IPConfig;
							ipConfigPresenter.EthernetSegment = ethernetSegmentPresenter;

							nepPresenter = nEPPresenter;
							nepTreeListItem = mController.GetNEPTreeListItem(nepPresenter);
							break;
						}
					}
				}

				// Create missing IP configuration
				IPConfigTreeListItem ipConfigTreeListItem = null;
				// If no NEP matched, an existing IP config with the same subnet address and mask
				// is reused on its own and moved to the chosen segment if needed; a new NEP is
				// then added to it.
				if (ipConfigPresenter == null)
				{
					ipConfigPresenter = mController.FindIPConfig(subnetAddress, subnetMask.ToString());
					if (ipConfigPresenter != null)
					{
						if (ipConfigPresenter.EthernetSegment != ethernetSegmentPresenter)
						{
							ipConfigPresenter.EthernetSegment = ethernetSegmentPresenter;
						}
						ipConfigTreeListItem = mController.GetIPConfigTreeListItem(ipConfigPresenter);
					}
				}


				string validationMessage;
				// The IPv6 check chooses between IPv6 and IPv4 tree item types for any config or
				// NEP created below.
				bool isIPv6 = SomeIPUtilities.ValitadeIPv6(iPAEPProxyDialog.IPAddress, out validationMessage);
				TreeListItemPresenter.TreeListItemType nepType = isIPv6 ? TreeListItemPresenter.TreeListItemType.IPv6NEP : TreeListItemPresenter.TreeListItemType.IPv4NEP;
				TreeListItemPresenter.TreeListItemType configType = isIPv6 ? TreeListItemPresenter.TreeListItemType.IPv6Config : TreeListItemPresenter.TreeListItemType.IPv4Config;

				// A new IP config is only created for a non-multicast address. A multicast address
				// leaves ipConfigTreeListItem null, so its NEP is created directly under the
				// segment in the branch below.
				if (ipConfigPresenter == null && !SomeIPUtilities.IsMulticastIPAddress(iPAEPProxyDialog.IPAddress))
				{
					if (specificETSTreeItem != null)
					{
						ipConfigTreeListItem = mController.CreateIPConfig(specificETSTreeItem, configType);
						ipConfigPresenter = mController.GetIPConfigPresenter(ipConfigTreeListItem);
						if (ipConfigPresenter != null)
						{
							ipConfigPresenter.SubNetAddress = subnetAddress;
							ipConfigPresenter.SubNetMask = subnetMask.ToString();
							ipConfigPresenter.EthernetSegment = ethernetSegmentPresenter;
						}
					}
				}

				// Create missing NEP
				if (nepPresenter == null)
				{
					// The NEP goes under the IP config when there is one and gets IPConfig set.
					// Otherwise it goes under the segment and gets EthernetSegment set instead.
					if (ipConfigTreeListItem != null)
					{
						nepTreeListItem = mController.CreateNEP(ipConfigTreeListItem, nepType);
						nepPresenter = mController.GetNEPPresenter(nepTreeListItem);
						if (nepPresenter != null)
						{
							nepPresenter.IPAddress = iPAEPProxyDialog.IPAddress;
							nepPresenter.IPConfig = ipConfigPresenter;
						}
					}
					else if (specificETSTreeItem != null)
					{
						nepTreeListItem = mController.CreateNEP(specificETSTreeItem, nepType);
						nepPresenter = mController.GetNEPPresenter(nepTreeListItem);
						if (nepPresenter != null)
						{
							nepPresenter.IPAddress = iPAEPProxyDialog.IPAddress;
							nepPresenter.EthernetSegment = ethernetSegmentPresenter;
						}
					}
				}

				// Create missing UDP AEP
				AEPPresenter aepRelP = null;
				// A port of 0 means no AEP of that kind. Each nonzero port adds an AEP under
				// nepTreeListItem, which is either the reused NEP's item or the one just created.
				if (iPAEPProxyDialog.UDPPort != 0)
				{
					AEPTreeListItem aepTreeListItem = mController.CreateAEP(nepTreeListItem);
					aepRelP = mController.GetAEPPresenter(aepTreeListItem);
					if (aepRelP != null)
					{
						aepRelP.Protocol = new ProtocolItemPresenter(Resources.StrProtocolUDP);
						aepRelP.Port = iPAEPProxyDialog.UDPPort;
						aepRelP.NEP = nepPresenter;
					}
				}

				// Create missing TCP AEP
				AEPPresenter aepUnreP = null;
				if (iPAEPProxyDialog.TCPPort != 0)
				{
					AEPTreeListItem aepTreeListItem = mController.CreateAEP(nepTreeListItem);
					aepUnreP = mController.GetAEPPresenter(aepTreeListItem);
					if (aepUnreP != null)
					{
						aepUnreP.Protocol = new ProtocolItemPresenter(Resources.StrProtocolTCP);
						aepUnreP.Port = iPAEPProxyDialog.TCPPort;
						aepUnreP.NEP = nepPresenter;
					}
				}

				// The new proxy gets the same handlers as loaded proxies. The UDP AEP's name goes
				// into UnreliableAEPName and the TCP AEP's name into ReliableAEPName.
				AEPProxyPresenter newAEPProxyPresenter = mController.CreateAEPProxy();
				newAEPProxyPresenter.AEPProxyNameChanged += aepProxyPresenter_AEPProxyNameChanged;
        newAEPProxyPresenter.AEPProxy.AEPChanged += aepProxy_AEPChanged;
				if (aepRelP != null)
				{
					newAEPProxyPresenter.UnreliableAEPName = aepRelP.Name;
				}
				if (aepUnreP != null)
				{
					newAEPProxyPresenter.ReliableAEPName = aepUnreP.Name;
				}
			}
			return;
		}

		/// <summary>
		/// Opens the global parameters dialog modally on the binding wrapper; its result is not
		/// checked here.
		/// </summary>
		private void mToolBtnGlobalParameters_Click(object sender, EventArgs e)
		{
			if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
			{
				return;
			}
			GlobalParametersDialog globalParametersDialog = new GlobalParametersDialog(mSomeIPConfigurationProvider.SomeIPBindingWrapper);
			globalParametersDialog.StartPosition = FormStartPosition.CenterParent;
			globalParametersDialog.ShowDialog(this);
		}


		#region AEP Proxy DataGrid

		/// <summary>
		/// Rebuilds the editor contents right before a cell editor opens, so the choices reflect
		/// the current tree. The multicast combo lists every multicast AEP name with the none entry
		/// last. Each popup gets fresh AEPPresenter copies filtered by protocol and is sized to the
		/// column's visible width and 100 pixels high.
		/// </summary>
		private void mGridViewAEPProxy_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column == mColAEPProxyMulticastAEP)
			{
				mComboBoxAEPProxy_MulticastAEP.Items.Clear();

				List<AEPPresenter> multicastAEPpresenters = mController.GetAllMulticastAEPPresenters();

				foreach (AEPPresenter aep in multicastAEPpresenters)
				{
					mComboBoxAEPProxy_MulticastAEP.Items.Add(aep.Name);
				}

				mComboBoxAEPProxy_MulticastAEP.Items.Add(Resources.StrNoneItem);
			}
			else if (e.Column == mColAEPProxyReliableAEP)
			{
				BindingList<AEPPresenter> reliableAEPPresenters = new BindingList<AEPPresenter>() ;
				List<AEPPresenter> allAEPPresenters = mController.GetAllAEPPresenters();
				foreach (AEPPresenter aep in allAEPPresenters)
				{
					// An AEP counts as reliable if its protocol text is TCP, or if the text is
					// blank and it has a NEP. A blank-protocol AEP with a NEP therefore shows up
					// in both the reliable and the unreliable popup.
					if (aep.Protocol.ToString() == Resources.StrProtocolTCP || (string.IsNullOrWhiteSpace(aep.Protocol.ToString()) && aep.NEP != null) )
					{
						reliableAEPPresenters.Add(new AEPPresenter(aep.AEP, aep.NEP, mSomeIPConfigurationProvider.SomeIPBindingWrapper));
					}
				}

				mAEPsPopupControlReliableAEPs.UpdateDataSource(reliableAEPPresenters);

				mPopupContainerEdit_ReliableAEPs.PopupFormSize = new Size(mColAEPProxyReliableAEP.VisibleWidth, 100);
				mPopupContainerEdit_ReliableAEPs.PopupFormMinSize = new Size(mColAEPProxyReliableAEP.VisibleWidth, 100);
			}
			else if (e.Column == mColAEPProxyUnreliableAEP)
			{
				BindingList<AEPPresenter> unreliableAEPPresenters = new BindingList<AEPPresenter>();
				List<AEPPresenter> allAEPPresenters = mController.GetAllAEPPresenters();
				foreach (AEPPresenter aep in allAEPPresenters)
				{
					if (aep.Protocol.ToString() == Resources.StrProtocolUDP || (string.IsNullOrWhiteSpace(aep.Protocol.ToString()) && aep.NEP != null))
					{
						unreliableAEPPresenters.Add(new AEPPresenter(aep.AEP, aep.NEP, mSomeIPConfigurationProvider.SomeIPBindingWrapper));
					}
				}
				mAEPsPopupControlUnreliableAEPs.UpdateDataSource(unreliableAEPPresenters);

        mPopupContainerEdit_UnreliableAEPs.PopupFormSize = new Size(mColAEPProxyUnreliableAEP.VisibleWidth, 100);
				mPopupContainerEdit_UnreliableAEPs.PopupFormMinSize = new Size(mColAEPProxyUnreliableAEP.VisibleWidth, 100);
			}
		}

		/// <summary>
		/// On the new-item row, the three AEP columns get a plain text editor instead of the popup
		/// or combo buttons, and the last column shows the add button. Data rows show the delete
		/// button in that column.
		/// </summary>
		private void mGridViewAEPProxy_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (mGridViewAEPProxy.IsNewItemRow(e.RowHandle))
			{
				if (e.Column == mColAEPProxyReliableAEP || e.Column == mColAEPProxyUnreliableAEP || e.Column == mColAEPProxyMulticastAEP)
				{
					e.RepositoryItem = new RepositoryItemTextEdit();
				}
				else if (e.Column == mColAEPProxyAddDelete)
				{
					e.RepositoryItem = mAddAEPProxyBtn;
				}
			}
			else
			{
				if (e.Column == mColAEPProxyAddDelete)
				{
					e.RepositoryItem = mDeleteAEPProxyBtn;
				}
			}
		}

		/// <summary>
		/// On the new-item row only the add/delete column may open an editor, so a row can only be
		/// added through the add button.
		/// </summary>
		private void mGridViewAEPProxy_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (mGridViewAEPProxy.IsNewItemRow(mGridViewAEPProxy.FocusedRowHandle) &&
				mGridViewAEPProxy.FocusedColumn != mColAEPProxyAddDelete)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The service field is set to null in Dispose, so late grid events are ignored.
		/// </summary>
		private void mGridViewAEPProxy_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			if (mAEPProxyGridGeneralService != null)
			{
        mAEPProxyGridGeneralService.FocusedColumnChanged(e);
			}
		}

		private void mGridViewAEPProxy_MouseDown(object sender, MouseEventArgs e)
		{
			if (mAEPProxyGridGeneralService != null)
			{
				mAEPProxyGridGeneralService.MouseDown(e);
			}
		}

    /// <summary>
    /// Adds a new AEP Proxy
    /// </summary>
    private void mAddAEPProxyBtn_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
			{
				return;
			}
			// A null result means no proxy was created, and nothing is subscribed.
			AEPProxyPresenter aepProxyPresenter = mController.CreateAEPProxy();

			if (aepProxyPresenter != null)
			{
        aepProxyPresenter.AEPProxyNameChanged += aepProxyPresenter_AEPProxyNameChanged;
        aepProxyPresenter.AEPProxy.AEPChanged += aepProxy_AEPChanged;
				// MoveLast focuses the last data row, so the user lands on the newly added proxy.
				mGridViewAEPProxy.MoveLast();
			}
		}

		/// <summary>
		/// Deletes the complete AEP Proxy row
		/// </summary>
		private void mDeleteAEPProxyBtn_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			DeleteSelectedAEPProxy();
		}

		/// <summary>
		/// Deletes the seleted AEP Proxies by pressing key 'Delete'
		/// </summary>
		private void mGridViewAEPProxy_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteSelectedAEPProxy();
			}
		}

		/// <summary>
		/// Deletes only the focused row, even though MultiSelect allows several selected rows.
		/// Handlers are removed before the controller deletes the proxy, so the deleted presenter
		/// no longer calls into this view.
		/// </summary>
		private void DeleteSelectedAEPProxy()
		{
			if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
			{
				return;
			}
			AEPProxyPresenter selectedAEPProxyPresenter = GetAEPProxyPresenter(mGridViewAEPProxy.FocusedRowHandle);
			if (selectedAEPProxyPresenter == null)
			{
				return;
			}

			selectedAEPProxyPresenter.AEPProxyNameChanged -= aepProxyPresenter_AEPProxyNameChanged;
      if (selectedAEPProxyPresenter.AEPProxy != null)
      {
        selectedAEPProxyPresenter.AEPProxy.AEPChanged -= aepProxy_AEPChanged;
      }
      mController.DeleteAEPProxy(selectedAEPProxyPresenter);
		}

    /// <summary>
    /// Forwards the new name to the controller's RenameAEPProxy, then redraws the grid so the row
    /// shows the stored name.
    /// </summary>
    void aepProxyPresenter_AEPProxyNameChanged(AEPProxyPresenter aepProxyPresenter, string newAEPProxyName)
    {
      if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
      {
        return;
      }
      mController.RenameAEPProxy(aepProxyPresenter, newAEPProxyName);
			mGridViewAEPProxy.LayoutChanged();
    }

    /// <summary>
    /// Only redraws the grid so the AEP name columns show current values.
    /// </summary>
    void aepProxy_AEPChanged()
    {
			mGridViewAEPProxy.LayoutChanged();
    }

		/// <summary>
		/// Closing the editor when an item is picked writes the value to the row at once instead of
		/// waiting for focus to leave the cell.
		/// </summary>
		private void mComboBoxAEPProxy_MulticastAEP_SelectedIndexChanged(object sender, EventArgs e)
		{
			mGridViewAEPProxy.CloseEditor();
		}


		#endregion

		#region NetworkElements TreeList

		/// <summary>
		/// Each focus change in the tree replaces the property panel with one that matches the
		/// focused item.
		/// </summary>
		private void mTreeListElements_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (e.Node != null)
			{
				TreeListItemPresenter itemPresenter = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(e.Node);

				if (itemPresenter != null)
				{
					ShowPropertyView(itemPresenter);
				}
			}
		}

		/// <summary>
		/// The controls are copied into a list before Clear, because Clear does not dispose the
		/// removed views; each old view is then disposed here.
		/// </summary>
		private void ClearPropertyView()
		{
			List<Control> oldViews = mSplitContainerNetworkElements.Panel2.Controls.Cast<Control>().ToList();
			mSplitContainerNetworkElements.Panel2.Controls.Clear();
			foreach (Control oldView in oldViews)
			{
				oldView.Dispose();
			}
		}

		/// <summary>
		/// Picks a property view by item type, docks it into the right panel and fills it from the
		/// matching presenter. If no presenter is found, the view is still shown but not filled. An
		/// unlisted item type leaves the previous view in place. Focus then returns to the tree.
		/// </summary>
		private void ShowPropertyView(TreeListItemPresenter selectedTreeItem)
		{
			if (selectedTreeItem == null)
			{
				return;
			}

			switch (selectedTreeItem.ItemType)
			{
				case TreeListItemPresenter.TreeListItemType.EthernetSegment:
					ClearPropertyView();
					EthernetSegmentPropertyView etsPropertyView = new EthernetSegmentPropertyView(mController);
					etsPropertyView.Dock = DockStyle.Fill;
					EthernetSegmentPresenter ethernetSegmentPresenter = mController.GetEthernetSegmentPresenter(selectedTreeItem as EthernetSegmentTreeListItem);
					if (ethernetSegmentPresenter != null)
					{
						etsPropertyView.InitializePropertyGrid(ethernetSegmentPresenter, selectedTreeItem.DisplayName);
					}
					mSplitContainerNetworkElements.Panel2.Controls.Add(etsPropertyView);
					break;

				case TreeListItemPresenter.TreeListItemType.IPv4Config:
				case TreeListItemPresenter.TreeListItemType.IPv6Config:
					ClearPropertyView();
					IPConfigPropertyView ipConfigPropertyView = new IPConfigPropertyView(mController);
					ipConfigPropertyView.Dock = DockStyle.Fill;
					IPConfigPresenter ipConfigPresenter = mController.GetIPConfigPresenter(selectedTreeItem as IPConfigTreeListItem);
					if (ipConfigPresenter != null)
					{
						ipConfigPropertyView.InitializePropertyGrid(ipConfigPresenter, selectedTreeItem.DisplayName);
					}
					mSplitContainerNetworkElements.Panel2.Controls.Add(ipConfigPropertyView);
					break;

				case TreeListItemPresenter.TreeListItemType.IPv4NEP:
				case TreeListItemPresenter.TreeListItemType.IPv6NEP:
					ClearPropertyView();
					NEPPropertyView nepPropertyView = new NEPPropertyView(mController);
					nepPropertyView.Dock = DockStyle.Fill;
					NEPPresenter nepPresenter = mController.GetNEPPresenter(selectedTreeItem as NEPTreeListItem);
					if (nepPresenter != null)
					{
						nepPropertyView.InitializePropertyGrid(nepPresenter, selectedTreeItem.DisplayName);
					}
					mSplitContainerNetworkElements.Panel2.Controls.Add(nepPropertyView);
					break;

				case TreeListItemPresenter.TreeListItemType.AEP:
					ClearPropertyView();
					AEPPropertyView aepPropertyView = new AEPPropertyView(mController);
					aepPropertyView.Dock = DockStyle.Fill;
					AEPPresenter aepPresenter = mController.GetAEPPresenter(selectedTreeItem as AEPTreeListItem);
					if (aepPresenter != null)
					{
						aepPropertyView.InitializePropertyGrid(aepPresenter, selectedTreeItem.DisplayName);
					}
					mSplitContainerNetworkElements.Panel2.Controls.Add(aepPropertyView);
					break;
			}
			mTreeListElements.Select();
		}

		/// <summary>
		/// Creates a tagged segment (false) and shows its properties; a null result means nothing
		/// was created.
		/// </summary>
		private void mTreeListElements_ContextMenu_CreateEthernetSegment(object sender, EventArgs e)
		{
			EthernetSegmentTreeListItem createdETSTreeItem = mController.CreateEthernetSegment(false);
			if (createdETSTreeItem == null)
			{
				return;
			}
			ShowPropertyView(createdETSTreeItem);
		}

		/// <summary>
		/// Same as above with true, which creates the untagged segment; the menu disables this item
		/// once one exists.
		/// </summary>
		private void mTreeListElements_ContextMenu_CreateUntaggedEthernetSegment(object sender, EventArgs e)
		{
			EthernetSegmentTreeListItem createdEtsTree = mController.CreateEthernetSegment(true);
			if (createdEtsTree == null)
			{
				return;
			}

			ShowPropertyView(createdEtsTree);
		}

		private void mTreeListElements_ContextMenu_CreateIPv4Config(object sender, EventArgs e)
		{
			mTreeListElements_ContextMenu_CreateIPConfig(TreeListItemPresenter.TreeListItemType.IPv4Config);
		}

		private void mTreeListElements_ContextMenu_CreateIPv6Config(object sender, EventArgs e)
		{
			mTreeListElements_ContextMenu_CreateIPConfig(TreeListItemPresenter.TreeListItemType.IPv6Config);
		}

		/// <summary>
		/// An IP config of the given type is created only when the focused item is an Ethernet
		/// segment; any other focus does nothing.
		/// </summary>
		private void mTreeListElements_ContextMenu_CreateIPConfig(TreeListItemPresenter.TreeListItemType itemType)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				if (selectedTreeItem is EthernetSegmentTreeListItem)
				{
					EthernetSegmentTreeListItem etsTreeItem = selectedTreeItem as EthernetSegmentTreeListItem;

					if (etsTreeItem != null)
					{
						IPConfigTreeListItem createdIPConfig = mController.CreateIPConfig(etsTreeItem, itemType);
						if (createdIPConfig != null)
						{
							ShowPropertyView(createdIPConfig);
						}
					}
				}
			}
		}

		private void mTreeListElements_ContextMenu_CreateIPv4NEP(object sender, EventArgs e)
		{
			mTreeListElements_ContextMenu_CreateNEP(TreeListItemPresenter.TreeListItemType.IPv4NEP);
		}

		private void mTreeListElements_ContextMenu_CreateIPv6NEP(object sender, EventArgs e)
		{
			mTreeListElements_ContextMenu_CreateNEP(TreeListItemPresenter.TreeListItemType.IPv6NEP);
		}

		/// <summary>
		/// Creates the NEP under a focused IP config or directly under a focused Ethernet segment;
		/// other item types do nothing.
		/// </summary>
		private void mTreeListElements_ContextMenu_CreateNEP(TreeListItemPresenter.TreeListItemType itemType)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				if (selectedTreeItem is IPConfigTreeListItem)
				{
					IPConfigTreeListItem ipConfigTreeItem = selectedTreeItem as IPConfigTreeListItem;

					if (ipConfigTreeItem != null)
					{
						NEPTreeListItem nepTreeListItem = mController.CreateNEP(ipConfigTreeItem, itemType);
						if (nepTreeListItem != null)
						{
							ShowPropertyView(nepTreeListItem);
						}
					}
				}
				else if (selectedTreeItem is EthernetSegmentTreeListItem)
				{
					EthernetSegmentTreeListItem etsTreeItem = selectedTreeItem as EthernetSegmentTreeListItem;

					if (etsTreeItem != null)
					{
						NEPTreeListItem nepTreeListItem = mController.CreateNEP(etsTreeItem, itemType);
						if (nepTreeListItem != null)
						{
							ShowPropertyView(nepTreeListItem);
						}
					}
				}
			}
		}

		private void mTreeListElements_ContextMenu_CreateAEP(object sender, EventArgs e)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				NEPTreeListItem nepTreeListItem = selectedTreeItem as NEPTreeListItem;
				if (nepTreeListItem != null)
				{
					// ShowPropertyView returns at once if CreateAEP returns null.
					AEPTreeListItem aepTreeListItem = mController.CreateAEP(nepTreeListItem);
					ShowPropertyView(aepTreeListItem);
				}
			}
		}

		/// <summary>
		/// Before deleting, the previous visible node is remembered, or the next one if there is
		/// none. After a successful delete, focus moves to that node, found again by its presenter
		/// key.
		/// </summary>
		private void mTreeListElements_ContextMenu_DeleteEthernetSegment(object sender, EventArgs e)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				EthernetSegmentTreeListItem etsTreeItem = selectedTreeItem as EthernetSegmentTreeListItem;
				if (etsTreeItem != null)
				{
					TreeListNode inclosingNode = mTreeListElements.FocusedNode.PrevVisibleNode;
					if (inclosingNode == null)
					{
						inclosingNode = mTreeListElements.FocusedNode.NextVisibleNode;
					}

					TreeListItemPresenter inclosingTreeItem = (TreeListItemPresenter) mTreeListElements.GetDataRecordByNode(inclosingNode);
					bool deleteResultFlag = mController.DeleteEthernetSegment(etsTreeItem);
					if (deleteResultFlag && inclosingTreeItem != null)
					{
						mTreeListElements.FocusedNode = mTreeListElements.FindNodeByKeyID(inclosingTreeItem);
					}
				}
			}
		}

		/// <summary>
		/// After a successful delete, focus moves to the deleted config's parent item.
		/// </summary>
		private void mTreeListElements_ContextMenu_DeleteIPConfig(object sender, EventArgs e)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				IPConfigTreeListItem ipConfigTreeItem = selectedTreeItem as IPConfigTreeListItem;
				if (ipConfigTreeItem != null)
				{
					TreeListItemPresenter inclosingTreeItem = ipConfigTreeItem.ParentItem;
					bool deleteResultFlag = mController.DeleteIPConfig(ipConfigTreeItem);
					if (deleteResultFlag && inclosingTreeItem != null)
					{
						mTreeListElements.FocusedNode = mTreeListElements.FindNodeByKeyID(inclosingTreeItem);
					}
				}
			}
		}

		/// <summary>
		/// Same as the config delete: the parent item is remembered first and focused after a
		/// successful delete.
		/// </summary>
		private void mTreeListElements_ContextMenu_DeleteNEP(object sender, EventArgs e)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				NEPTreeListItem nepTreeItem = selectedTreeItem as NEPTreeListItem;
				if (nepTreeItem != null)
				{
					TreeListItemPresenter inclosingTreeItem = nepTreeItem.ParentItem;
					bool deleteResultFlag = mController.DeleteNEP(nepTreeItem);
					if (deleteResultFlag && inclosingTreeItem != null)
					{
						mTreeListElements.FocusedNode = mTreeListElements.FindNodeByKeyID(inclosingTreeItem);
					}
				}
			}
		}

		/// <summary>
		/// After a successful delete, the grid is also redrawn because proxy rows show AEP names
		/// that may no longer exist.
		/// </summary>
		private void mTreeListElements_ContextMenu_DeleteAEP(object sender, EventArgs e)
		{
			TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
			if (selectedTreeItem != null)
			{
				AEPTreeListItem aepTreeListItem = selectedTreeItem as AEPTreeListItem;
				if (aepTreeListItem != null)
				{
					TreeListItemPresenter inclosingTreeItem = aepTreeListItem.ParentItem;
					bool deleteResultFlag = mController.DeleteAEP(aepTreeListItem);
					if (deleteResultFlag)
					{
						if (inclosingTreeItem != null)
						{
							mTreeListElements.FocusedNode = mTreeListElements.FindNodeByKeyID(inclosingTreeItem);
						}

						mGridViewAEPProxy.LayoutChanged();
          }
				}
			}
		}

		/// <summary>
		/// The Delete key asks for confirmation and then reuses the context-menu delete handlers.
		/// Segments, IP configs and NEPs get the warning about deleting a parent element; AEPs get
		/// the plain element warning.
		/// </summary>
		private void mTreeListElements_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				TreeListItemPresenter selectedTreeItem = (TreeListItemPresenter)mTreeListElements.GetDataRecordByNode(mTreeListElements.FocusedNode);
				if (selectedTreeItem != null)
				{
					if (selectedTreeItem is EthernetSegmentTreeListItem)
					{
						if (ShowMessageBoxDeleteParentElement() == DialogResult.OK)
						{
							mTreeListElements_ContextMenu_DeleteEthernetSegment(sender, e);
						}
					}
					else if (selectedTreeItem is IPConfigTreeListItem)
					{
						if (ShowMessageBoxDeleteParentElement() == DialogResult.OK)
						{
							mTreeListElements_ContextMenu_DeleteIPConfig(sender, e);
						}
					}
					else if (selectedTreeItem is NEPTreeListItem)
					{
						if (ShowMessageBoxDeleteParentElement() == DialogResult.OK)
						{
							mTreeListElements_ContextMenu_DeleteNEP(sender, e);
						}
					}
					else if (selectedTreeItem is AEPTreeListItem)
					{
						if (MessageBox.Show(this, Resources.StrWarningDeleteElement, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
						{
							mTreeListElements_ContextMenu_DeleteAEP(sender, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns OK or Cancel from the parent-element warning shown for segments, IP configs and
		/// NEPs.
		/// </summary>
		private DialogResult ShowMessageBoxDeleteParentElement()
		{
			return MessageBox.Show(this, Resources.StrWarningDeleteParentElement, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Rebuilds the context menu on each right-click from the prebuilt items according to the
		/// node under the pointer, and moves focus to that node. The untagged segment item is
		/// disabled while an untagged segment exists. A segment with VLAN ID 0 gets the untagged
		/// delete caption.
		/// </summary>
		private void mTreeListElements_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				mContextMenu.Items.Clear();
				TreeListHitInfo hitInfo = this.mTreeListElements.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
				if(hitInfo != null)
				{
					TreeListItemPresenter selectedTreeItem = mTreeListElements.GetDataRecordByNode(hitInfo.Node) as TreeListItemPresenter;
					if (selectedTreeItem != null)
					{
						if (selectedTreeItem is EthernetSegmentTreeListItem)
						{
							mContextMenu.Items.Add(mTSMenuItemCreateEthernetSegment);
							mContextMenu.Items.Add(mTSMenuItemCreateUntaggedNetwork);
							mTSMenuItemCreateUntaggedNetwork.Enabled = !mController.UntaggedEthernetSegmentExists(); // Only one Untagged network Segment
							mContextMenu.Items.Add(mTSMenuItemCreateIPv4Config);
							mContextMenu.Items.Add(mTSMenuItemCreateIPv4MulticastNEP);
							mContextMenu.Items.Add(mTSMenuItemCreateIPv6Config);
							mContextMenu.Items.Add(mTSMenuItemCreateIPv6MulticastNEP);

							EthernetSegmentPresenter ethernetSegmentPresenter = mController.GetEthernetSegmentPresenter(selectedTreeItem as EthernetSegmentTreeListItem);

							if (ethernetSegmentPresenter != null && ethernetSegmentPresenter.VLANID == 0)
							{
								mContextMenu.Items.Add(mTSMenuItemDeleteUntaggedNetwork);
							}
							else
							{
								mContextMenu.Items.Add(mTSMenuItemDeleteEtherentSegment);
							}

						}
						else if (selectedTreeItem is IPConfigTreeListItem)
						{
							IPConfigTreeListItem ipConfigTreeItem = selectedTreeItem as IPConfigTreeListItem;
							if (ipConfigTreeItem.ItemType == TreeListItemPresenter.TreeListItemType.IPv4Config)
							{
								mContextMenu.Items.Add(mTSMenuItemCreateIPv4NEP);
							}
							else if(ipConfigTreeItem.ItemType == TreeListItemPresenter.TreeListItemType.IPv6Config)
							{
								mContextMenu.Items.Add(mTSMenuItemCreateIPv6NEP);
							}
							mContextMenu.Items.Add(mTSMenuItemDeleteIPConfig);
						}
						else if (selectedTreeItem is NEPTreeListItem)
						{
							mContextMenu.Items.Add(mTSMenuItemCreateAEP);
							mContextMenu.Items.Add(mTSMenuItemDeleteNEP);
						}
						else if (selectedTreeItem is AEPTreeListItem)
						{
							mContextMenu.Items.Add(mTSMenuItemDeleteAEP);
						}
						// Focusing the clicked node makes the menu handlers, which read
						// FocusedNode, act on the node that was right-clicked.
						mTreeListElements.FocusedNode = hitInfo.Node;
					}
					else if (hitInfo.HitInfoType == HitInfoType.Empty && hitInfo.Node == null && hitInfo.HitTest != null && hitInfo.HitTest.RowInfo == null)
					{
						// A click on empty space below the rows only offers the two segment-create
						// items.
						mContextMenu.Items.Add(mTSMenuItemCreateEthernetSegment);
						mContextMenu.Items.Add(mTSMenuItemCreateUntaggedNetwork);
						mTSMenuItemCreateUntaggedNetwork.Enabled = !mController.UntaggedEthernetSegmentExists(); // Only one Untagged network Segment
					}
				}
			}
		}

		/// <summary>
		/// Each node's image is its presenter's GlobalImageIndex in the collection assigned in
		/// Load.
		/// </summary>
		private void mTreeListElements_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
		{
			TreeListItemPresenter itemPresenter = mTreeListElements.GetDataRecordByNode(e.Node) as TreeListItemPresenter;
			if (itemPresenter != null)
			{
				e.SelectImageIndex = itemPresenter.GlobalImageIndex;
			}
		}

		#endregion

		#endregion





		#region Public Functions


		#region AEP Proxy DataGridView


		/// <summary>
		/// Maps a grid row handle to an index in the bound list. Returns null if the grid is not
		/// bound to a BindingList of proxy presenters or if the handle has no data-source row,
		/// which gives a negative index.
		/// </summary>
		private AEPProxyPresenter GetAEPProxyPresenter(int rowHandle)
		{
			BindingList<AEPProxyPresenter> aepProxyPresanters = mGridViewAEPProxy.DataSource as BindingList<AEPProxyPresenter>;
			if (aepProxyPresanters == null)
			{
				return null;
			}

			int bindingListIndex = mGridViewAEPProxy.GetDataSourceRowIndex(rowHandle);
			if (bindingListIndex < 0)
			{
				return null;
			}

			return aepProxyPresanters[bindingListIndex];
		}

		/// <summary>
		/// Stores the AEP picked in a popup into the focused proxy row, in the reliable or
		/// unreliable name column, whichever has focus. A null AEP clears the name to an empty
		/// string. Other grid views and other columns are ignored.
		/// </summary>
		internal void SetSelectedAEPForAEPProxy(AEPPresenter selectedAEPPresenter, GridView gridViewOwner)
		{
			if (gridViewOwner == mGridViewAEPProxy)
			{
				AEPProxyPresenter selectedPresenter = GetAEPProxyPresenter(gridViewOwner.FocusedRowHandle);
				if (selectedPresenter == null)
				{
					return;
				}
				if (gridViewOwner.FocusedColumn == mColAEPProxyReliableAEP)
				{
					if (selectedAEPPresenter == null)
					{
						selectedPresenter.ReliableAEPName = string.Empty;
					}
					else
					{
						selectedPresenter.ReliableAEPName = selectedAEPPresenter.Name;
					}
				}
				else if(gridViewOwner.FocusedColumn == mColAEPProxyUnreliableAEP)
				{
					if (selectedAEPPresenter == null)
					{
						selectedPresenter.UnreliableAEPName = string.Empty;
					}
					else
					{
						selectedPresenter.UnreliableAEPName = selectedAEPPresenter.Name;
					}
				}
			}
		}
    #endregion

		#endregion





		#region Component Designer generated code

		/// <summary>
		/// Builds the layout: a toolbar above a scrollable area holding a vertical split. The top
		/// half is a tree/property split and the bottom half is the AEP proxy group with its grid.
		/// It also creates the editors and wires all event handlers, taking texts, sizes and
		/// positions from the control's resources.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkSettingsView));
			DevExpress.Utils.SerializableAppearanceObject addButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject deleteButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
			mSplitContainerNetworkElements = new SplitContainerControl();
			mTreeListElements = new OptimizedTreeList();
			mColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			mContextMenu = new ContextMenuStrip(components);
			mSplitContainerBackGround = new SplitContainerControl();
			mGroupAEPProxy = new GroupControl();
			mGridControlAEPProxy = new DevExpress.XtraGrid.GridControl();
			mGridViewAEPProxy = new GridView();
			mColAEPProxyName = new GridColumn();
			mColAEPProxyReliableAEP = new GridColumn();
			mPopupContainerEdit_ReliableAEPs = new RepositoryItemPopupContainerEdit();
			mColAEPProxyUnreliableAEP = new GridColumn();
			mPopupContainerEdit_UnreliableAEPs = new RepositoryItemPopupContainerEdit();
			mColAEPProxyMulticastAEP = new GridColumn();
			mComboBoxAEPProxy_MulticastAEP = new RepositoryItemComboBox();
			mColAEPProxyAddDelete = new GridColumn();
			mAddAEPProxyBtn = new RepositoryItemButtonEdit();
			mDeleteAEPProxyBtn = new RepositoryItemButtonEdit();
			mTableLayoutPanel = new TableLayoutPanel();
			mToolBarControl = new ToolStrip();
			mToolBtnAddNewAEPProxy = new ToolStripButton();
			mToolBtnGlobalParameters = new ToolStripButton();
			mXtraScrollableControl = new XtraScrollableControl();
			((ISupportInitialize)mSplitContainerNetworkElements).BeginInit();
			mSplitContainerNetworkElements.SuspendLayout();
			((ISupportInitialize)mTreeListElements).BeginInit();
			((ISupportInitialize)mSplitContainerBackGround).BeginInit();
			mSplitContainerBackGround.SuspendLayout();
			((ISupportInitialize)mGroupAEPProxy).BeginInit();
			mGroupAEPProxy.SuspendLayout();
			((ISupportInitialize)mGridControlAEPProxy).BeginInit();
			((ISupportInitialize)mGridViewAEPProxy).BeginInit();
			((ISupportInitialize)mPopupContainerEdit_ReliableAEPs).BeginInit();
			((ISupportInitialize)mPopupContainerEdit_UnreliableAEPs).BeginInit();
			((ISupportInitialize)mComboBoxAEPProxy_MulticastAEP).BeginInit();
			((ISupportInitialize)mAddAEPProxyBtn).BeginInit();
			((ISupportInitialize)mDeleteAEPProxyBtn).BeginInit();
			mTableLayoutPanel.SuspendLayout();
			mToolBarControl.SuspendLayout();
			mXtraScrollableControl.SuspendLayout();
			SuspendLayout();
			// 
			// mSplitContainerNetworkElements
			// 
			mSplitContainerNetworkElements.Appearance.BackColor = (Color)resources.GetObject("mSplitContainerNetworkElements.Appearance.BackColor");
			mSplitContainerNetworkElements.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(mSplitContainerNetworkElements, "mSplitContainerNetworkElements");
			mSplitContainerNetworkElements.LookAndFeel.UseDefaultLookAndFeel = false;
			mSplitContainerNetworkElements.Name = "mSplitContainerNetworkElements";
			mSplitContainerNetworkElements.Panel1.Controls.Add(mTreeListElements);
			mSplitContainerNetworkElements.Panel1.MinSize = 200;
			resources.ApplyResources(mSplitContainerNetworkElements.Panel1, "mSplitContainerNetworkElements.Panel1");
			mSplitContainerNetworkElements.Panel2.MinSize = 100;
			resources.ApplyResources(mSplitContainerNetworkElements.Panel2, "mSplitContainerNetworkElements.Panel2");
			mSplitContainerNetworkElements.SplitterPosition = 429;
			// 
			// mTreeListElements
			// 
			mTreeListElements.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { mColName });
			mTreeListElements.ContextMenuStrip = mContextMenu;
			resources.ApplyResources(mTreeListElements, "mTreeListElements");
			mTreeListElements.FixedLineWidth = 1;
			mTreeListElements.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			mTreeListElements.LookAndFeel.UseDefaultLookAndFeel = false;
			mTreeListElements.LookAndFeel.UseWindowsXPTheme = true;
			mTreeListElements.Name = "mTreeListElements";
			mTreeListElements.OptionsBehavior.PopulateServiceColumns = true;
			mTreeListElements.OptionsBehavior.ShowEditorOnMouseUp = true;
			mTreeListElements.OptionsCustomization.AllowColumnMoving = false;
			mTreeListElements.OptionsCustomization.AllowFilter = false;
			mTreeListElements.OptionsCustomization.AllowQuickHideColumns = false;
			mTreeListElements.OptionsNavigation.AutoFocusNewNode = true;
			mTreeListElements.OptionsView.AnimationType = TreeListAnimationType.NeverAnimate;
			mTreeListElements.OptionsView.EnableAppearanceEvenRow = true;
			mTreeListElements.OptionsView.ShowIndicator = false;
			mTreeListElements.ParentFieldName = "ParentItem";
			mTreeListElements.FocusedNodeChanged += mTreeListElements_FocusedNodeChanged;
			mTreeListElements.CustomDrawNodeImages += mTreeListElements_CustomDrawNodeImages;
			mTreeListElements.KeyDown += mTreeListElements_KeyDown;
			mTreeListElements.MouseDown += mTreeListElements_MouseDown;
			// 
			// mColName
			// 
			resources.ApplyResources(mColName, "mColName");
			mColName.FieldName = "DisplayName";
			mColName.Name = "mColName";
			mColName.OptionsColumn.AllowEdit = false;
			mColName.OptionsColumn.AllowFocus = false;
			mColName.OptionsColumn.AllowSort = false;
			mColName.OptionsColumn.ReadOnly = true;
			mColName.OptionsColumn.ShowInCustomizationForm = false;
			mColName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// mContextMenu
			// 
			mContextMenu.Name = "mContextMenu";
			resources.ApplyResources(mContextMenu, "mContextMenu");
			// 
			// mSplitContainerBackGround
			// 
			mSplitContainerBackGround.Appearance.BackColor = (Color)resources.GetObject("mSplitContainerBackGround.Appearance.BackColor");
			mSplitContainerBackGround.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(mSplitContainerBackGround, "mSplitContainerBackGround");
			mSplitContainerBackGround.Horizontal = false;
			mSplitContainerBackGround.LookAndFeel.UseDefaultLookAndFeel = false;
			mSplitContainerBackGround.Name = "mSplitContainerBackGround";
			mSplitContainerBackGround.Panel1.Controls.Add(mSplitContainerNetworkElements);
			mSplitContainerBackGround.Panel1.MinSize = 100;
			resources.ApplyResources(mSplitContainerBackGround.Panel1, "mSplitContainerBackGround.Panel1");
			mSplitContainerBackGround.Panel2.Controls.Add(mGroupAEPProxy);
			mSplitContainerBackGround.Panel2.MinSize = 100;
			resources.ApplyResources(mSplitContainerBackGround.Panel2, "mSplitContainerBackGround.Panel2");
			mSplitContainerBackGround.SplitterPosition = 451;
			// 
			// mGroupAEPProxy
			// 
			mGroupAEPProxy.AppearanceCaption.Font = (Font)resources.GetObject("mGroupAEPProxy.AppearanceCaption.Font");
			mGroupAEPProxy.AppearanceCaption.Options.UseFont = true;
			mGroupAEPProxy.Controls.Add(mGridControlAEPProxy);
			resources.ApplyResources(mGroupAEPProxy, "mGroupAEPProxy");
			mGroupAEPProxy.LookAndFeel.UseDefaultLookAndFeel = false;
			mGroupAEPProxy.LookAndFeel.UseWindowsXPTheme = true;
			mGroupAEPProxy.Name = "mGroupAEPProxy";
			// 
			// mGridControlAEPProxy
			// 
			resources.ApplyResources(mGridControlAEPProxy, "mGridControlAEPProxy");
			mGridControlAEPProxy.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
			mGridControlAEPProxy.LookAndFeel.UseDefaultLookAndFeel = false;
			mGridControlAEPProxy.LookAndFeel.UseWindowsXPTheme = true;
			mGridControlAEPProxy.MainView = mGridViewAEPProxy;
			mGridControlAEPProxy.Name = "mGridControlAEPProxy";
			mGridControlAEPProxy.RepositoryItems.AddRange(new RepositoryItem[] { mAddAEPProxyBtn, mDeleteAEPProxyBtn, mComboBoxAEPProxy_MulticastAEP, mPopupContainerEdit_ReliableAEPs, mPopupContainerEdit_UnreliableAEPs });
			mGridControlAEPProxy.ViewCollection.AddRange(new BaseView[] { mGridViewAEPProxy });
			// 
			// mGridViewAEPProxy
			// 
			mGridViewAEPProxy.BorderStyle = BorderStyles.NoBorder;
			mGridViewAEPProxy.Columns.AddRange(new GridColumn[] { mColAEPProxyName, mColAEPProxyReliableAEP, mColAEPProxyUnreliableAEP, mColAEPProxyMulticastAEP, mColAEPProxyAddDelete });
			mGridViewAEPProxy.GridControl = mGridControlAEPProxy;
			mGridViewAEPProxy.Name = "mGridViewAEPProxy";
			mGridViewAEPProxy.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			mGridViewAEPProxy.OptionsBehavior.ImmediateUpdateRowPosition = false;
			mGridViewAEPProxy.OptionsCustomization.AllowFilter = false;
			mGridViewAEPProxy.OptionsCustomization.AllowGroup = false;
			mGridViewAEPProxy.OptionsCustomization.AllowQuickHideColumns = false;
			mGridViewAEPProxy.OptionsFilter.AllowFilterEditor = false;
			mGridViewAEPProxy.OptionsLayout.StoreAllOptions = true;
			mGridViewAEPProxy.OptionsLayout.StoreAppearance = true;
			mGridViewAEPProxy.OptionsMenu.EnableColumnMenu = false;
			mGridViewAEPProxy.OptionsNavigation.UseTabKey = false;
			mGridViewAEPProxy.OptionsSelection.MultiSelect = true;
			mGridViewAEPProxy.OptionsView.EnableAppearanceEvenRow = true;
			mGridViewAEPProxy.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			mGridViewAEPProxy.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			mGridViewAEPProxy.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			mGridViewAEPProxy.OptionsView.ShowGroupPanel = false;
			mGridViewAEPProxy.OptionsView.ShowIndicator = false;
			mGridViewAEPProxy.CustomRowCellEdit += mGridViewAEPProxy_CustomRowCellEdit;
			mGridViewAEPProxy.CustomRowCellEditForEditing += mGridViewAEPProxy_CustomRowCellEditForEditing;
			mGridViewAEPProxy.ShowingEditor += mGridViewAEPProxy_ShowingEditor;
			mGridViewAEPProxy.FocusedColumnChanged += mGridViewAEPProxy_FocusedColumnChanged;
			mGridViewAEPProxy.KeyDown += mGridViewAEPProxy_KeyDown;
			mGridViewAEPProxy.MouseDown += mGridViewAEPProxy_MouseDown;
			// 
			// mColAEPProxyName
			// 
			resources.ApplyResources(mColAEPProxyName, "mColAEPProxyName");
			mColAEPProxyName.FieldName = "AEPProxyName";
			mColAEPProxyName.Name = "mColAEPProxyName";
			// 
			// mColAEPProxyReliableAEP
			// 
			resources.ApplyResources(mColAEPProxyReliableAEP, "mColAEPProxyReliableAEP");
			mColAEPProxyReliableAEP.ColumnEdit = mPopupContainerEdit_ReliableAEPs;
			mColAEPProxyReliableAEP.FieldName = "ReliableAEPName";
			mColAEPProxyReliableAEP.Name = "mColAEPProxyReliableAEP";
			// 
			// mPopupContainerEdit_ReliableAEPs
			// 
			resources.ApplyResources(mPopupContainerEdit_ReliableAEPs, "mPopupContainerEdit_ReliableAEPs");
			mPopupContainerEdit_ReliableAEPs.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("mPopupContainerEdit_ReliableAEPs.Buttons")) });
			mPopupContainerEdit_ReliableAEPs.Name = "mPopupContainerEdit_ReliableAEPs";
			mPopupContainerEdit_ReliableAEPs.ShowPopupCloseButton = false;
			mPopupContainerEdit_ReliableAEPs.UsePopupControlMinSize = true;
			// 
			// mColAEPProxyUnreliableAEP
			// 
			resources.ApplyResources(mColAEPProxyUnreliableAEP, "mColAEPProxyUnreliableAEP");
			mColAEPProxyUnreliableAEP.ColumnEdit = mPopupContainerEdit_UnreliableAEPs;
			mColAEPProxyUnreliableAEP.FieldName = "UnreliableAEPName";
			mColAEPProxyUnreliableAEP.Name = "mColAEPProxyUnreliableAEP";
			// 
			// mPopupContainerEdit_UnreliableAEPs
			// 
			resources.ApplyResources(mPopupContainerEdit_UnreliableAEPs, "mPopupContainerEdit_UnreliableAEPs");
			mPopupContainerEdit_UnreliableAEPs.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("mPopupContainerEdit_UnreliableAEPs.Buttons")) });
			mPopupContainerEdit_UnreliableAEPs.Name = "mPopupContainerEdit_UnreliableAEPs";
			mPopupContainerEdit_UnreliableAEPs.ShowPopupCloseButton = false;
			mPopupContainerEdit_UnreliableAEPs.UsePopupControlMinSize = true;
			// 
			// mColAEPProxyMulticastAEP
			// 
			resources.ApplyResources(mColAEPProxyMulticastAEP, "mColAEPProxyMulticastAEP");
			mColAEPProxyMulticastAEP.ColumnEdit = mComboBoxAEPProxy_MulticastAEP;
			mColAEPProxyMulticastAEP.FieldName = "MulticastAEPName";
			mColAEPProxyMulticastAEP.Name = "mColAEPProxyMulticastAEP";
			// 
			// mComboBoxAEPProxy_MulticastAEP
			// 
			resources.ApplyResources(mComboBoxAEPProxy_MulticastAEP, "mComboBoxAEPProxy_MulticastAEP");
			mComboBoxAEPProxy_MulticastAEP.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("mComboBoxAEPProxy_MulticastAEP.Buttons")) });
			mComboBoxAEPProxy_MulticastAEP.Name = "mComboBoxAEPProxy_MulticastAEP";
			mComboBoxAEPProxy_MulticastAEP.SelectedIndexChanged += mComboBoxAEPProxy_MulticastAEP_SelectedIndexChanged;
			// 
			// mColAEPProxyAddDelete
			// 
			mColAEPProxyAddDelete.MaxWidth = 27;
			mColAEPProxyAddDelete.MinWidth = 27;
			mColAEPProxyAddDelete.Name = "mColAEPProxyAddDelete";
			mColAEPProxyAddDelete.OptionsColumn.AllowSize = false;
			mColAEPProxyAddDelete.OptionsColumn.FixedWidth = true;
			resources.ApplyResources(mColAEPProxyAddDelete, "mColAEPProxyAddDelete");
			// 
			// mAddAEPProxyBtn
			// 
			resources.ApplyResources(mAddAEPProxyBtn, "mAddAEPProxyBtn");
			mAddAEPProxyBtn.Buttons.AddRange(new EditorButton[] {
				new EditorButton(
					(ButtonPredefines)resources.GetObject("mAddAEPProxyBtn.Buttons"),
					resources.GetString("mAddAEPProxyBtn.Buttons1"),
					(int)resources.GetObject("mAddAEPProxyBtn.Buttons2"),
					(bool)resources.GetObject("mAddAEPProxyBtn.Buttons3"),
					(bool)resources.GetObject("mAddAEPProxyBtn.Buttons4"),
					(bool)resources.GetObject("mAddAEPProxyBtn.Buttons5"),
					(ImageLocation)resources.GetObject("mAddAEPProxyBtn.Buttons6"),
					Resources.Add,
					new DevExpress.Utils.KeyShortcut(Keys.None),
					addButtonAppearance,
					resources.GetString("mAddAEPProxyBtn.Buttons7"),
					resources.GetObject("mAddAEPProxyBtn.Buttons8"),
					(DevExpress.Utils.SuperToolTip)resources.GetObject("mAddAEPProxyBtn.Buttons9"),
					(bool)resources.GetObject("mAddAEPProxyBtn.Buttons10")) });
			mAddAEPProxyBtn.Name = "mAddAEPProxyBtn";
			mAddAEPProxyBtn.ButtonClick += mAddAEPProxyBtn_ButtonClick;
			// 
			// mDeleteAEPProxyBtn
			// 
			resources.ApplyResources(mDeleteAEPProxyBtn, "mDeleteAEPProxyBtn");
			mDeleteAEPProxyBtn.Buttons.AddRange(new EditorButton[] {
				new EditorButton(
					(ButtonPredefines)resources.GetObject("mDeleteAEPProxyBtn.Buttons"),
					resources.GetString("mDeleteAEPProxyBtn.Buttons1"),
					(int)resources.GetObject("mDeleteAEPProxyBtn.Buttons2"),
					(bool)resources.GetObject("mDeleteAEPProxyBtn.Buttons3"),
					(bool)resources.GetObject("mDeleteAEPProxyBtn.Buttons4"),
					(bool)resources.GetObject("mDeleteAEPProxyBtn.Buttons5"),
					(ImageLocation)resources.GetObject("mDeleteAEPProxyBtn.Buttons6"),
					Resources.delete,
					new DevExpress.Utils.KeyShortcut(Keys.None),
					deleteButtonAppearance,
					resources.GetString("mDeleteAEPProxyBtn.Buttons7"),
					resources.GetObject("mDeleteAEPProxyBtn.Buttons8"),
					(DevExpress.Utils.SuperToolTip)resources.GetObject("mDeleteAEPProxyBtn.Buttons9"),
					(bool)resources.GetObject("mDeleteAEPProxyBtn.Buttons10")) });
			mDeleteAEPProxyBtn.Name = "mDeleteAEPProxyBtn";
			mDeleteAEPProxyBtn.ButtonClick += mDeleteAEPProxyBtn_ButtonClick;
			// 
			// mTableLayoutPanel
			// 
			resources.ApplyResources(mTableLayoutPanel, "mTableLayoutPanel");
			mTableLayoutPanel.Controls.Add(mToolBarControl, 0, 0);
			mTableLayoutPanel.Controls.Add(mXtraScrollableControl, 0, 1);
			mTableLayoutPanel.Name = "mTableLayoutPanel";
			// 
			// mToolBarControl
			// 
			mToolBarControl.GripStyle = ToolStripGripStyle.Hidden;
			mToolBarControl.Items.AddRange(new ToolStripItem[] { mToolBtnAddNewAEPProxy, mToolBtnGlobalParameters });
			resources.ApplyResources(mToolBarControl, "mToolBarControl");
			mToolBarControl.Name = "mToolBarControl";
			// 
			// mToolBtnAddNewAEPProxy
			// 
			mToolBtnAddNewAEPProxy.Image = Resources.Proxy;
			resources.ApplyResources(mToolBtnAddNewAEPProxy, "mToolBtnAddNewAEPProxy");
			mToolBtnAddNewAEPProxy.Name = "mToolBtnAddNewAEPProxy";
			mToolBtnAddNewAEPProxy.Click += mToolBtnAddIPAEPProxy_Click;
			// 
			// mToolBtnGlobalParameters
			// 
			mToolBtnGlobalParameters.Image = Resources.GlobalParameter;
			resources.ApplyResources(mToolBtnGlobalParameters, "mToolBtnGlobalParameters");
			mToolBtnGlobalParameters.Name = "mToolBtnGlobalParameters";
			mToolBtnGlobalParameters.Click += mToolBtnGlobalParameters_Click;
			// 
			// mXtraScrollableControl
			// 
			mXtraScrollableControl.Controls.Add(mSplitContainerBackGround);
			resources.ApplyResources(mXtraScrollableControl, "mXtraScrollableControl");
			mXtraScrollableControl.Name = "mXtraScrollableControl";
			// 
			// NetworkSettingsView
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mTableLayoutPanel);
			Name = "NetworkSettingsView";
			Load += NetworkSettingsView_Load;
			((ISupportInitialize)mSplitContainerNetworkElements).EndInit();
			mSplitContainerNetworkElements.ResumeLayout(false);
			((ISupportInitialize)mTreeListElements).EndInit();
			((ISupportInitialize)mSplitContainerBackGround).EndInit();
			mSplitContainerBackGround.ResumeLayout(false);
			((ISupportInitialize)mGroupAEPProxy).EndInit();
			mGroupAEPProxy.ResumeLayout(false);
			((ISupportInitialize)mGridControlAEPProxy).EndInit();
			((ISupportInitialize)mGridViewAEPProxy).EndInit();
			((ISupportInitialize)mPopupContainerEdit_ReliableAEPs).EndInit();
			((ISupportInitialize)mPopupContainerEdit_UnreliableAEPs).EndInit();
			((ISupportInitialize)mComboBoxAEPProxy_MulticastAEP).EndInit();
			((ISupportInitialize)mAddAEPProxyBtn).EndInit();
			((ISupportInitialize)mDeleteAEPProxyBtn).EndInit();
			mTableLayoutPanel.ResumeLayout(false);
			mTableLayoutPanel.PerformLayout();
			mToolBarControl.ResumeLayout(false);
			mToolBarControl.PerformLayout();
			mXtraScrollableControl.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
