/*
 * Presents a device's optional-command settings as one property-grid row whose editor is a lone
 * button with its text box hidden, and whose shown text is ToString's Default or Custom label.
 * Clicking the button opens a dialog chosen by the device's XCP type and handed the device's
 * OptionalCommandSettings object. After OK, the owning vertical grid closes its editor and
 * refreshes. IsDefault and Reset both cover the same seven Use/Default flag pairs, and Reset marks
 * the application dirty so the row redraws.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Model;
using DevExpress.XtraEditors.Controls;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    class VOptionalCommandsPresenter : Views.CustomControls.PropertyGrid.IEditorHolder, IDisposable
    {
        #region Members
        /// <summary>
        /// Device whose Data.OptionalCommandSettings is read and written here; it is set to null on
        /// Dispose, so the presenter must not be used after disposal.
        /// </summary>
        private VDevice mDevice = null;
        /// <summary>
        /// Button-only repository item handed out through Editor; it is created in the constructor
        /// and owned here, so Dispose unsubscribes from it and disposes it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mButtonEditor = null;
        #endregion


        public VOptionalCommandsPresenter(VDevice device)
        {
            mDevice = device;

            mButtonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            mButtonEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // Index 0 is the editor's first button, the one whose clicks open the dialog.
            mButtonEditor.Buttons[0].Enabled = true;
            mButtonEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(mButtonEditor_ButtonClick);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            mDevice = null;

            if (mButtonEditor != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler that the constructor attached.
                mButtonEditor.ButtonClick -= new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
                mButtonEditor.Dispose();
                mButtonEditor = null;
            }
        }

        /// <summary>
        /// True only when all seven Use flags equal their Default counterparts. A single differing
        /// flag, say UseShortUpload true against a false default, makes the result false and
        /// ToString shows Custom.
        /// </summary>
        public bool IsDefault()
        {
            bool bIsDefault = true;

            if (mDevice.Data.OptionalCommandSettings.UseGetDaqProcessorInfo != mDevice.Data.OptionalCommandSettings.DefaultGetDaqProcessorInfo
                || mDevice.Data.OptionalCommandSettings.UseGetDaqResolutionInfo != mDevice.Data.OptionalCommandSettings.DefaultGetDaqResolutionInfo
                || mDevice.Data.OptionalCommandSettings.UseModifyBits != mDevice.Data.OptionalCommandSettings.DefaultModifyBits
                || mDevice.Data.OptionalCommandSettings.UseSetSessionStatusCAL != mDevice.Data.OptionalCommandSettings.DefaultSetSessionStatusCAL
                || mDevice.Data.OptionalCommandSettings.UseSetSessionStatusDAQ != mDevice.Data.OptionalCommandSettings.DefaultSetSessionStatusDAQ
                || mDevice.Data.OptionalCommandSettings.UseShortDownload != mDevice.Data.OptionalCommandSettings.DefaultShortDownload
                || mDevice.Data.OptionalCommandSettings.UseShortUpload != mDevice.Data.OptionalCommandSettings.DefaultShortUpload)
            {
                bIsDefault = false;
            }

            return bIsDefault;
        }

        /// <summary>
        /// Copies each Default flag into its Use flag, in the same seven pairs that IsDefault
        /// checks.
        /// </summary>
        public void Reset()
        {
            mDevice.Data.OptionalCommandSettings.UseGetDaqProcessorInfo = mDevice.Data.OptionalCommandSettings.DefaultGetDaqProcessorInfo;
            mDevice.Data.OptionalCommandSettings.UseGetDaqResolutionInfo = mDevice.Data.OptionalCommandSettings.DefaultGetDaqResolutionInfo;
            mDevice.Data.OptionalCommandSettings.UseModifyBits = mDevice.Data.OptionalCommandSettings.DefaultModifyBits;
            mDevice.Data.OptionalCommandSettings.UseSetSessionStatusCAL = mDevice.Data.OptionalCommandSettings.DefaultSetSessionStatusCAL;
            mDevice.Data.OptionalCommandSettings.UseSetSessionStatusDAQ = mDevice.Data.OptionalCommandSettings.DefaultSetSessionStatusDAQ;
            mDevice.Data.OptionalCommandSettings.UseShortDownload = mDevice.Data.OptionalCommandSettings.DefaultShortDownload;
            mDevice.Data.OptionalCommandSettings.UseShortUpload = mDevice.Data.OptionalCommandSettings.DefaultShortUpload;

            // force redraw
            VCallbackProvider.Instance.SetDirty();
        }
        
        #region Get/Set
        public DevExpress.XtraEditors.Repository.RepositoryItem Editor
        {
            get
            {
                return mButtonEditor;
            }
        }
        #endregion

        /// <summary>
        /// Picks the dialog: Ccp gets the CCP dialog, XcpOnLin gets the LIN dialog, and every other
        /// type gets the generic XCP dialog. Each dialog receives the same settings object.
        /// </summary>
        private void mButtonEditor_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Form dlg = null;
            if (mDevice.XcpType == XcpType.Ccp)
                dlg = new VOptionalCommandsDialogCCP(mDevice.Data.OptionalCommandSettings);
            else
                dlg = (mDevice.XcpType == XcpType.XcpOnLin) ? (Form)new VOptionalCommandsDialogXCPLin(mDevice.Data.OptionalCommandSettings) : new VOptionalCommandsDialogXCP(mDevice.Data.OptionalCommandSettings);

            // The call is modal; only OK leads to the grid refresh below, and any other result
            // leaves the grid untouched.
            DialogResult dlgResult = dlg.ShowDialog();

            if (dlgResult == DialogResult.OK)
            {
                // The grid is found from the editor control that raised the click. CloseEditor
                // ends in-place editing and Refresh repaints, so the row can show the current
                // Default or Custom text.
                DevExpress.XtraVerticalGrid.VGridControlBase gridControl = Utilities.VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);

                if (gridControl != null)
                {
                    gridControl.CloseEditor();
                    gridControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Label shown in the grid row: the Default resource string when IsDefault holds, otherwise
        /// the Custom one.
        /// </summary>
        public override string ToString()
        {
            return IsDefault() ? ZenraRo.XCPConfigurator.Properties.Resources.StrDefault : ZenraRo.XCPConfigurator.Properties.Resources.StrCustom;
        }
    }
}
