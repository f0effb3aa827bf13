/*
 * Shows the DAQ configuration of a device as a one-line summary in a property grid, with a button
 * that opens the detailed dialog. The button editor is created in the constructor, exposed through
 * Editor and torn down in Dispose. A click opens the CCP or the XCP dialog, depending on the
 * transport type of the device. After OK, the owning grid is refreshed so that ToString reads the
 * changed settings again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqConfigurationPresenter : IEditorHolder, IDisposable
    {
        #region Private Members

        private VDevice mDevice;
        private RepositoryItemButtonEdit mButtonEditor;

        #endregion

        #region Constructors and Destructors

        public VDaqConfigurationPresenter(VDevice device)
        {
            mDevice = device;

            // The text editor is hidden so that only the first button shows, and that button is
            // enabled for clicks.
            mButtonEditor = new RepositoryItemButtonEdit
            {
                TextEditStyle = TextEditStyles.HideTextEditor,
                Buttons = { [0] = { Enabled = true } }
            };
            mButtonEditor.ButtonClick += mButtonEditor_ButtonClick;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            mDevice = null;
            // The null check makes a second Dispose call skip the editor and only clear mDevice.
            if (mButtonEditor != null)
            {
                mButtonEditor.ButtonClick -= mButtonEditor_ButtonClick;
                mButtonEditor.Dispose();
                mButtonEditor = null;
            }
        }

        #endregion

        #region Interfaces Implementation

        #region IEditorHolder

        public RepositoryItem Editor => mButtonEditor;

        #endregion

        #region Overriden Methods

        public override string ToString()
        {
            string eventConfig = mDevice.Data.DaqConfigurationSettings.UseA2LDaqEvents ? "A2L" : "Custom";

            string listConfig = String.Empty;

            // Branches on ProtocolType: CCP can show auto detection, while the other protocols can
            // show dynamic. For example, XCP with A2L events and dynamic lists formats
            // StrDaqConfig with "A2L" and "dynamic".
            if (mDevice.ProtocolType == ProtocolType.CCP)
            {
                if (mDevice.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection)
                {
                    listConfig = "Auto Detection";
                }
                else
                {
                    listConfig = (mDevice.Data.DaqConfigurationSettings.UseA2LDaqLists ? "A2L" : "Custom");
                }
            }
            else
            {
                if (mDevice.Data.DaqConfigurationSettings.UseDaqListsDynamic)
                {
                    listConfig = "dynamic";
                }
                else
                {
                    listConfig = (mDevice.Data.DaqConfigurationSettings.UseA2LDaqLists ? "A2L" : "Custom");
                }
            }

            return String.Format(Properties.Resources.StrDaqConfig, eventConfig, listConfig);
        }

        #endregion

        #endregion

        #region Implementation

        public bool IsDefault()
        {
            // True only when all five DAQ configuration flags equal their defaults.
            return mDevice.Data.DaqConfigurationSettings.UseA2LDaqEvents ==
                   mDevice.Data.DaqConfigurationSettings.DefaultUseA2LDaqEvents
                   &&
                   mDevice.Data.DaqConfigurationSettings.UseA2LDaqLists ==
                   mDevice.Data.DaqConfigurationSettings.DefaultUseA2LDaqLists
                   &&
                   mDevice.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection ==
                   mDevice.Data.DaqConfigurationSettings.DefaultUseDaqListsAutomaticDetection
                   &&
                   mDevice.Data.DaqConfigurationSettings.UseDaqListsDynamic ==
                   mDevice.Data.DaqConfigurationSettings.DefaultUseDaqListsDynamic
                   &&
                   mDevice.Data.DaqConfigurationSettings.UsePredefinedDaqLists ==
                   mDevice.Data.DaqConfigurationSettings.DefaultUsePredefinedDaqLists;
        }

        public void Reset()
        {
            mDevice.ResetDaqConfiguration();
            // Marked dirty after the reset so the change counts as unsaved.
            VCallbackProvider.Instance.SetDirty();
        }

        private void mButtonEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Form dialog = null;
            // Only CcpOnCan gets the CCP dialog, and every other transport type gets the XCP
            // dialog.
            if (mDevice.XcpType == XcpType.CcpOnCan)
            {
                dialog = new VDAQConfigurationDialogCCP();
                (dialog as VDAQConfigurationDialogCCP).InitControl(mDevice);
            }
            else
            {
                dialog = new VDAQConfigurationDialogXCP();
                (dialog as VDAQConfigurationDialogXCP).InitControl(mDevice);
            }

            DialogResult rslt = dialog.ShowDialog();
            if (rslt == DialogResult.OK)
            {
                // The grid is found from the clicked button control. The cell editor is closed
                // before the refresh so that the cell shows the new summary. If the dialog is not
                // confirmed with OK, the grid is left as it was.
                VGridControlBase grid = VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);
                if (grid != null)
                {
                    grid.CloseEditor();
                    grid.Refresh();
                }
            }
        }

        #endregion
    }

}
