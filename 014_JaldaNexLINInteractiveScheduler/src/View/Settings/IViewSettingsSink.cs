/*
 * A service provider that holds a settable IViewSettings instance.
 */
using System;

namespace JaldaNex.LIN.InteractiveScheduler.View.Settings
{
	public interface IViewSettingsSink : IServiceProvider
	{
		#region Properties
		IViewSettings ViewSettings
		{
			get;
			set;
		}

		#endregion
	}

}
