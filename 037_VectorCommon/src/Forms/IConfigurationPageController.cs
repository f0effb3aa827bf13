/*
 * Contract for one configuration page: its IDs and view control, saving and cancelling its data,
 * and open and close callbacks. OnViewClosing returns a bool.
 */
using System;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
	public interface IConfigurationPageController : IDisposable
	{
		uint PageID { get; }
		uint HelpID { get; }
		Control ConfigurationPageView { get; }
		bool SavePageData();
		void CancelPageData();
		void OnViewOpening();
		void OnViewOpened();
		bool OnViewClosing(DialogResult closingReason);
		void OnViewClosed();
	}
}
