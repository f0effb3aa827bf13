/*
 * Edits three optional-command flags of a VOptionalCommandSettings through check boxes. The
 * constructor loads the flags into the boxes, and only mOk_Click writes them back and closes with
 * OK. Cancel closes through its designer DialogResult and leaves mData unchanged.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal partial class VOptionalCommandsDialogCCP : Form
    {
        public VOptionalCommandsDialogCCP(VOptionalCommandSettings data)
        {
            // Creates the check boxes, so it must run before InitDialog assigns them.
            InitializeComponent();
            mData = data;
            InitDialog();
        }

        private void InitDialog()
        {
            mShortUpload.Checked = mData.UseShortUpload;
            mSetSessionStatusCAL.Checked = mData.UseSetSessionStatusCAL;
            mSetSessionStatusDAQ.Checked = mData.UseSetSessionStatusDAQ;
        }

        private void mOk_Click(object sender, EventArgs e)
        {
            mData.UseShortUpload = mShortUpload.Checked;
            mData.UseSetSessionStatusCAL = mSetSessionStatusCAL.Checked;
            mData.UseSetSessionStatusDAQ = mSetSessionStatusDAQ.Checked;
            // Runs on every OK, even when no box was changed.
            VCallbackProvider.Instance.SetDirty();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
