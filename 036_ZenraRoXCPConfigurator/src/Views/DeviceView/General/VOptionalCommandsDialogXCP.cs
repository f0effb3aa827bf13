/*
 * Edits five optional-command flags of a VOptionalCommandSettings with check boxes. InitDialog
 * mirrors mData into the boxes after InitializeComponent creates them. mOk_Click also runs on
 * Enter through AcceptButton; it copies each box back, calls SetDirty on the shared
 * VCallbackProvider and closes with OK. Cancel or Escape closes without writing mData.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal partial class VOptionalCommandsDialogXCP : Form
    {
        public VOptionalCommandsDialogXCP(VOptionalCommandSettings data)
        {
            InitializeComponent();
            mData = data;
            InitDialog();
        }

        private void InitDialog()
        {
            mModifyBits.Checked = mData.UseModifyBits;
            mShortDownload.Checked = mData.UseShortDownload;
            mShortUpload.Checked = mData.UseShortUpload;
            mGetDaqProcessorInfo.Checked = mData.UseGetDaqProcessorInfo;
            mGetDaqResolutionInfo.Checked = mData.UseGetDaqResolutionInfo;
        }

        private void mOk_Click(object sender, EventArgs e)
        {
            // Each assignment pairs one box with one flag, so a new box needs a line both here and
            // in InitDialog.
            mData.UseModifyBits = mModifyBits.Checked;
            mData.UseShortDownload = mShortDownload.Checked;
            mData.UseShortUpload = mShortUpload.Checked;
            mData.UseGetDaqProcessorInfo = mGetDaqProcessorInfo.Checked;
            mData.UseGetDaqResolutionInfo = mGetDaqResolutionInfo.Checked;
            VCallbackProvider.Instance.SetDirty();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
