/*
 * A property-grid combo box that lists the buses whose type matches the active network type and
 * writes the user's pick back into the network settings. The constructor subscribes to the
 * settings' bus events, and Dispose removes those handlers. The settings' events re-initialize the
 * list, or raise RefreshRequired so the owner redraws. GetComboBoxItems builds the list and
 * chooses the initial entry. mInvalidItem carries a selection whose channel is not valid across
 * these rebuilds, so that it stays visible until the user picks a valid bus.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Application;
using DevExpress.XtraEditors;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
	[TypeConverter(typeof(VComboBoxPresenterConverter))]
	internal class VNetworkPresenter : VComboBoxPresenter
	{

		#region EVENTS
		/// <summary>
		/// Raised after the bus list loads and when bus validity, the network name or the bus
		/// changes. It is not raised when a bus is added or removed.
		/// </summary>
		public delegate void RefreshRequiredHandler();
		public event RefreshRequiredHandler RefreshRequired;
		#endregion

        #region PRIVATE_MEMBERS
		/// <summary>
		/// Settings being edited. Dispose sets this to null after detaching the handlers.
		/// </summary>
		private Model.VNetworkSettings			mSettings;
        /// <summary>
        /// Entry that GetInititalComboBoxItem returns. GetComboBoxItems sets it again on every
        /// rebuild.
        /// </summary>
        private VNetworkPresenterItem     	mInitialItem;
		/// <summary>
		/// Entry kept at the top of the list while the configured channel is not valid. It is
		/// cleared once a valid bus is chosen or the channel becomes valid.
		/// </summary>
		private VNetworkPresenterItem 		mInvalidItem;
        #endregion	
	
		public VNetworkPresenter(Model.VNetworkSettings settings) : base(new VPresentedData(settings))
		{
			mSettings = settings;
			mSettings.BusListLoaded			+= new Model.VNetworkSettings.BusListLoadedHandler(VNetworkSettings_BusListLoaded);
			mSettings.NetworkNameChanged	+= new Model.VNetworkSettings.NetworkNameChangedHandler(VNetworkSettings_NetworkNameChanged);
			mSettings.BusChanged			+= new Model.VNetworkSettings.BusChangedHandler(VNetworkSettings_BusChanged);
			mSettings.BusValidChanged		+= new Model.VNetworkSettings.BusValidChangedHandler(VNetworkSettings_BusValidChanged);
			mSettings.BusAdded				+= new Model.VNetworkSettings.BusAddedHandler(VNetworkSettings_BusAdded);			
			mSettings.BusRemoved			+= new Model.VNetworkSettings.BusRemovedHandler(VNetworkSettings_BusRemoved);
			
			ComboBoxItemSelected			+= new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);
			DrawItem						+= new ListBoxDrawItemEventHandler(VNetworkPresenter_DrawItem);
		}

		protected override void Dispose(bool disposing)
		{
			if (mSettings != null)
			{
				// Removing a newly created delegate works because delegates to the same target
				// method compare equal.
				mSettings.BusListLoaded			-= new Model.VNetworkSettings.BusListLoadedHandler(VNetworkSettings_BusListLoaded);
				mSettings.NetworkNameChanged	-= new Model.VNetworkSettings.NetworkNameChangedHandler(VNetworkSettings_NetworkNameChanged);
				mSettings.BusChanged			-= new Model.VNetworkSettings.BusChangedHandler(VNetworkSettings_BusChanged);
				mSettings.BusValidChanged		-= new Model.VNetworkSettings.BusValidChangedHandler(VNetworkSettings_BusValidChanged);
				mSettings.BusAdded				-= new Model.VNetworkSettings.BusAddedHandler(VNetworkSettings_BusAdded);			
				mSettings.BusRemoved			-= new Model.VNetworkSettings.BusRemovedHandler(VNetworkSettings_BusRemoved);
				mSettings 						= null;
			}
			ComboBoxItemSelected -= new ComboBoxItemSelectedHandler(OnComboBoxItemSelected);
			DrawItem			 -= new ListBoxDrawItemEventHandler(VNetworkPresenter_DrawItem);
			
			base.Dispose(disposing);
		}

		#region VVALIDITY_ITEMS
		private void VNetworkPresenter_DrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			VNetworkPresenterItem item = e.Item as VNetworkPresenterItem;
			if (item != null)
			{
				// Any bus flagged as not valid is drawn in red text. This includes the placeholder
				// created when no bus matches.
				if (!item.Bus.Valid)
				{
					e.Appearance.ForeColor = System.Drawing.Color.Red;
				}
			}
		}
		#endregion

		#region VNETWORK_SETTINGS


		private bool IsChannelValid()
		{
			return mSettings.IsChannelValid();
		}

		void VNetworkSettings_BusListLoaded()
		{
			if (IsChannelValid())
			{
				mInvalidItem = null;
			}
			else
			{
				// The current selection is taken before Initialize rebuilds the list, so that the
				// invalid channel still appears as the first entry.
				mInvalidItem = GetSelectedNetwork();
			}
			Initialize(new VPresentedData(mSettings));
			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}

		void VNetworkSettings_BusAdded(VBus bus)
		{
			// Only buses of the active type are listed, so a change to any other type leaves the
			// list as it is.
			if (mSettings.Active == bus.TransportLayer.BusType)
			{
				Initialize(new VPresentedData(mSettings));
			}
		}

		void VNetworkSettings_BusRemoved(VBus bus)
		{
			if (mSettings.Active == bus.TransportLayer.BusType)
			{
				Initialize(new VPresentedData(mSettings));
			}
		}

		void VNetworkSettings_BusValidChanged(VBus bus)
		{
			mInvalidItem = IsChannelValid() ? null : GetSelectedNetwork();

			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}


		void VNetworkSettings_NetworkNameChanged()
		{
			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}

		#endregion
	
		public VNetworkPresenterItem GetSelectedNetwork()
		{
			if (SelectedItem == null)
			{
				return null;
			}
			return (VNetworkPresenterItem)SelectedItem;
		}
	
		// this event is triggered after setting the Initial Values of the combobox contents
		protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
		{
			// The order of the list is: the invalid item if there is one, then each bus of the
			// active type in the order the provider gives them.
			mInitialItem = null;
			List<IComboBoxPresenterItem> items = new List<IComboBoxPresenterItem>();
			if (mInvalidItem != null)
			{
				items.Add(mInvalidItem);
				mInitialItem = mInvalidItem;
			}
		
			Model.VNetworkSettings network = data.Data as Model.VNetworkSettings;
			if (network != null)
			{
					VNetworkPresenterItem item;
					foreach (VBus bus in VBusListProvider.Instance.BusList)
					{
						if (bus.TransportLayer.BusType == network.Active)
						{
							item = new VNetworkPresenterItem(bus);
							items.Add(item);
							// The first bus whose channel equals the channel set for the active
							// type becomes the initial entry; later matches are skipped. Example:
							// CAN is active, Can.Channel is 2, and the buses are CAN ch1, LIN ch2,
							// CAN ch2. The items are CAN ch1 and CAN ch2, and CAN ch2 is initial.
							if (mInitialItem == null)
							{
								int channel;
								if (network.Active == BusType.CAN)
								{
									channel = network.Can.Channel;
								}
								else if (network.Active == BusType.LIN)
								{
									channel = network.Lin.Channel;
								}
								else
								{
									// Any type other than CAN or LIN reads the FlexRay channel.
									channel = network.FlexRay.Channel;
								}

								if (channel == bus.TransportLayer.Channel)
								{
									mInitialItem = item;
								} 
							}
						}
					}

				// This can only happen when there is no invalid item and no bus of the active
				// type. A placeholder is then shown and also kept as the invalid item.
				if (items.Count == 0)
				{
					VNetworkPresenterItem emptyItem = new VNetworkPresenterItem(new VBus(null, Resources.StrInvalidSelection));
					items.Add(emptyItem);
					mInitialItem = emptyItem;
					mInvalidItem = emptyItem;
				}
				else if (mInitialItem == null)
				{
					VNetworkPresenterItem bus = items[0] as VNetworkPresenterItem;
					if (bus != null)
					{
						mInitialItem = bus;
						// When no channel matches, the first listed bus is chosen and written into
						// the settings, so the model follows what is shown.
						network.Bus = mInitialItem.Bus;
					}
				}
			}
			return items;
		}

		// this event is triggered after setting the Initial Values of the combobox contents
		protected override IComboBoxPresenterItem GetInititalComboBoxItem()
		{
			return mInitialItem;
		}

		// this event is triggered on selecting a new item in the Combo Box
		// use the selected item to set the new value for the profile below
		void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
		{
			VNetworkPresenterItem item = e.SelectedItem as VNetworkPresenterItem;
			if (item != null)
			{
				// The bus is written even when it is not valid.
				mSettings.Bus = item.Bus;
				// Dropping the invalid entry needs a rebuild so it leaves the list. The project is
				// marked dirty only on this path.
				if (mInvalidItem != null && item.Valid)
				{
					mInvalidItem = null; 
					Initialize(new VPresentedData(mSettings));
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		void VNetworkSettings_BusChanged(VBus bus)
		{
			VNetworkPresenterItem selected = GetSelectedNetwork();
			// Handles changes made outside the combo box. If several entries hold the same bus,
			// the last one stays selected.
			if ((selected == null) || (bus != selected.Bus))
			{
				//refresh GUI -> selected network changed by assign new xcp network
				foreach (VNetworkPresenterItem network in mEditor.Items)
				{
					if (network.Bus == bus)
					{
						SelectedItem = network;
					}
				}
			}
			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}
	}
}
