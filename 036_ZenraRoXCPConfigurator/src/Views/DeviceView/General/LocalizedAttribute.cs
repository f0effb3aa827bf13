/*
 * Property-grid attributes whose category and display name are looked up by resource key in the
 * application's resources, not fixed at compile time.
 */
using System.ComponentModel;
using System.Resources;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
	internal class LocalizedCategoryAttribute : CategoryAttribute
	{
		private string mResourceName;

		public LocalizedCategoryAttribute(string resourceName)
		{
			mResourceName = resourceName;
		}

		/// <summary>
		/// The passed value is ignored; only the stored key picks the text.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return Properties.Resources.ResourceManager.GetString(mResourceName);
		}
	}

	internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private string mResourceName;

		public LocalizedDisplayNameAttribute(string resourceName)
		{
			mResourceName = resourceName;
		}

		public override string DisplayName
		{
			get
			{
				return Properties.Resources.ResourceManager.GetString(mResourceName);
			}
		}
	}
}
