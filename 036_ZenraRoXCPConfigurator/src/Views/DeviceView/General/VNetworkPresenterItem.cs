/*
 * A combo box entry that wraps a bus. Its validity and its text both come from that bus.
 */
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
	internal class VNetworkPresenterItem : IComboBoxPresenterItem
	{
		#region PRIVATE_MEMBERS
		private VBus mBus;
		#endregion

		public VNetworkPresenterItem(VBus bus)
		{
			mBus = bus;
		}

		public bool Valid
		{
			get
			{
				// Reads the bus each time, so a later change to the bus's validity shows up
				// without creating a new item.
				return mBus.Valid;
			}
		}

		public VBus Bus
		{
			get
			{
				return mBus;
			}
		}

		#region IComboBoxPresenterItem Members

		public string GetValue()
		{
			return this.ToString();
		}

		#endregion

		public override string ToString()
		{
			return mBus.ToString();
		}
	}
}
