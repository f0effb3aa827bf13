/*
 * A combo box entry that stores only its text. Both its value and its display come from that text.
 */
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;


namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VStringPresenterItem : IComboBoxPresenterItem
    {
		#region PRIVATE_MEMBERS
		private string mName;
		#endregion
	
		public VStringPresenterItem(string name)
		{
			// This text is also the key that VParameterListPresenter matches against each
			// enumeration's ToString.
			mName = name;
		}

		#region IComboBoxPresenterItem Members

		public string GetValue()
		{
			return this.ToString();
		}

		#endregion

		public override string ToString()
		{
			return mName;
		}
	
    }
}
