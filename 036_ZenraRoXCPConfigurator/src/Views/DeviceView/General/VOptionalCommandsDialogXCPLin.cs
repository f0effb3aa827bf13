/*
 * Edits three optional-command flags of a VOptionalCommandSettings with check boxes, loading them
 * at construction and writing them back only in mOk_Click. This form sets no AcceptButton or
 * CancelButton, so the buttons are not bound to Enter and Escape. Each button closes the form
 * through its own Click handler.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal partial class VOptionalCommandsDialogXCPLin : Form
    {
        public VOptionalCommandsDialogXCPLin(VOptionalCommandSettings data)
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
        }

        private void mOk_Click(object sender, EventArgs e)
        {
            mData.UseModifyBits = mModifyBits.Checked;
            mData.UseShortDownload = mShortDownload.Checked;
            mData.UseShortUpload = mShortUpload.Checked;

            VCallbackProvider.Instance.SetDirty();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void mCancel_Click(object sender, EventArgs e)
        {
            // mCancel has no designer DialogResult, so this handler sets it. mData stays
            // unchanged.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
