/*
 * Shows a device's auto-connect setting in a DevExpress vertical grid as a button-only editor
 * cell. ToString supplies the cell text, and the button opens a dialog that edits the device data.
 * On OK, the hosting grid closes its editor and refreshes. IsDefault and Reset compare the flag
 * and delay against their defaults or restore them. Dispose unhooks and releases the editor.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
	internal class VAutoConnectPresenter : IEditorHolder, IDisposable
	{
		public VAutoConnectPresenter(VDevice device)
		{
			mDevice = device;

			mButtonEditor = new RepositoryItemButtonEdit();
			// Hiding the text box leaves only the button, so the value can be changed only through
			// the dialog.
			mButtonEditor.TextEditStyle = TextEditStyles.HideTextEditor;
			mButtonEditor.Buttons[0].Enabled = true;
			mButtonEditor.ButtonClick += new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
		}

		#region IEditorHolder

		public RepositoryItem Editor
		{
			get { return mButtonEditor; }
		}

		public override string ToString()
		{
			if (mDevice.Data.AutoConnect)
			{
				string text = "True";
				// A delay of 500 gives "True (" plus the StrDelay resource plus ": 500 ms)". A
				// zero delay shows plain "True".
				if (mDevice.Data.AutoConnectDelay != 0)
				{
					text += " (" + Resources.StrDelay + ": " + mDevice.Data.AutoConnectDelay + " ms)";
				}
				return text;
			}
			else
			{
				return "False";
			}
		}

		#endregion

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Once disposed, mDevice is null, so ToString, IsDefault and Reset can no longer run.
			mDevice = null;

			if (mButtonEditor != null)
			{
				mButtonEditor.ButtonClick -= new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
				mButtonEditor.Dispose();
				mButtonEditor = null;
			}
		}

		#endregion

		public bool IsDefault()
		{
			return (mDevice.Data.AutoConnect == mDevice.Data.DefaultAutoConnect) && (mDevice.Data.AutoConnectDelay == mDevice.Data.DefaultAutoConnectDelay);
		}

		public void Reset()
		{
			mDevice.Data.AutoConnect = mDevice.Data.DefaultAutoConnect;
			mDevice.Data.AutoConnectDelay = mDevice.Data.DefaultAutoConnectDelay;
			// Marks the configuration as changed after the defaults are restored.
			VCallbackProvider.Instance.SetDirty();
		}

		private void mButtonEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			VAutoConnectDialog dlg = new VAutoConnectDialog(mDevice);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The grid is found from the clicked control. If it is not found, the cell stays
				// stale until the grid next redraws.
				VGridControlBase gridControl = VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);
				if (gridControl != null)
				{
					gridControl.CloseEditor();
					gridControl.Refresh();
				}
			}
		}

		private VDevice mDevice = null;
		private RepositoryItemButtonEdit mButtonEditor = null;
	}
}
