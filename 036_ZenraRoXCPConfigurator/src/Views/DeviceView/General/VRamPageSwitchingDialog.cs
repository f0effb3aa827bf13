/*
 * Modal WinForms dialog that edits a VPageSwitchingData object. The constructor builds the
 * controls, stores the object and fills the controls from it. OK writes the check boxes back as a
 * mode bit mask and the page and segment texts as bytes, calls SetDirty and closes with
 * DialogResult.OK. Only mOk_Click writes to the object, so Cancel leaves it as it was. Page and
 * segment remember the base the user typed, so hex input shows as hex again the next time the
 * dialog opens.
 */
namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    using System;
    using System.Windows.Forms;
    using System.Globalization;
    using ZenraRo.XCPConfigurator.Model;
    internal class VRamPageSwitchingDialog : Form
    {
        /// <summary>
        /// The object read when the dialog opens and written back by mOk_Click.
        /// </summary>
        private VPageSwitchingData mData;
        public VRamPageSwitchingDialog(VPageSwitchingData data)
        {
            // Must run before InitDialog, which reads and sets the controls created here.
            InitializeComponent();

            mData = data;
            InitDialog();
        }

        private void InitDialog()
        {
            // Subscribed before mAll.Checked is restored, so a stored 0x80 bit also disables the
            // segment box on open.
            mAll.CheckStateChanged += mAll_CheckStateChanged;

            mEnable.Checked = mData.Enabled;

            if (mData.RAMpageAsHex)
            {
                // Shows hex in upper case with a prefix, e.g. 26 becomes "0x1A"; GetValue accepts
                // this form back.
                mPage.Text = "0x" + Convert.ToString(mData.RAMpage, 16).ToUpperInvariant();
            }
            else
            {
                mPage.Text = mData.RAMpage.ToString();
            }

            if (mData.SegmentAsHex)
            {
                mSegment.Text = "0x" + Convert.ToString(mData.RAMsegment, 16).ToUpperInvariant();
            }
            else
            {
                mSegment.Text = mData.RAMsegment.ToString();
            }

            // Bit 0x01 maps to mEcu, 0x02 to mXcp and 0x80 to mAll; other bits are not shown and
            // are dropped on OK.
            if ((mData.RAMmode & 0x01) != 0)
            {
                mEcu.Checked = true;
            }

            if ((mData.RAMmode & 0x02) != 0)
            {
                mXcp.Checked = true;
            }

            if ((mData.RAMmode & 0x80) != 0)
            {
                mAll.Checked = true;
            }            
        }

        private void mAll_CheckStateChanged(object sender, EventArgs e)
        {
            mSegment.Enabled = !mAll.Checked;
        }

        private void mOk_Click(object sender, EventArgs e)
        {
            mData.Enabled = mEnable.Checked;

            // Rebuilt from zero, e.g. ECU plus all gives 0x01 | 0x80 = 0x81.
            uint mode = 0;

            if (mEcu.Checked)
            {
                mode |= 0x01;
            }

            if (mXcp.Checked)
            {
                mode |= 0x02;
            }

            if (mAll.Checked)
            {
                mode |= 0x80; // all
            }

            mData.RAMmode = mode;

            byte page = 0;

            bool temp;
            // Text that does not parse leaves both the stored page and its hex flag unchanged, and
            // no error is shown.
            if (GetValue(mPage.Text, out page, out temp))
            {
                mData.RAMpage = page;
                mData.RAMpageAsHex = temp;
            }

            byte segment = 0;
            // Parsed even when mAll has disabled the box, so its text is still stored.
            if (GetValue(mSegment.Text, out segment, out temp))
            {
                mData.RAMsegment = segment;
                mData.SegmentAsHex = temp;
            }

            ZenraRo.XCPConfigurator.Application.VCallbackProvider.Instance.SetDirty();

            DialogResult = DialogResult.OK;
            Close();
        }

        private bool GetValue(string inputValue, out byte outputValue, out bool hex)
        {
            outputValue = 0;
            hex = false;
            // Lower-casing lets a "0X" prefix match; "0x1F" gives 31 with hex true, while "256",
            // "-1" or a bare "0x" fail.
            string localValue = inputValue.ToLower();

            if (localValue.StartsWith("0x"))
            {
                localValue = localValue.Substring(2, localValue.Length - 2);

                byte value = 0;
                if (byte.TryParse(localValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                {
                    hex = true;
                    outputValue = value;
                    return true;
                }
            }
            else
            {
                byte value = 0;
                // Decimal uses the current culture and must fit 0 to 255.
                if (byte.TryParse(localValue, out value))
                {
                    hex = false;
                    outputValue = value;
                    return true;
                }
            }

            return false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRamPageSwitchingDialog));
            this.mOk = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mEcu = new System.Windows.Forms.CheckBox();
            this.mXcp = new System.Windows.Forms.CheckBox();
            this.mAll = new System.Windows.Forms.CheckBox();
            this.mMode = new System.Windows.Forms.GroupBox();
            this.mEnable = new System.Windows.Forms.CheckBox();
            this.mLblPage = new System.Windows.Forms.Label();
            this.mPage = new System.Windows.Forms.TextBox();
            this.mSegment = new System.Windows.Forms.TextBox();
            this.mLblSegment = new System.Windows.Forms.Label();
            this.mMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOk
            // 
            resources.ApplyResources(this.mOk, "mOk");
            this.mOk.Name = "mOk";
            this.mOk.UseVisualStyleBackColor = true;
            this.mOk.Click += new System.EventHandler(this.mOk_Click);
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // mEcu
            // 
            resources.ApplyResources(this.mEcu, "mEcu");
            this.mEcu.Name = "mEcu";
            this.mEcu.UseVisualStyleBackColor = true;
            // 
            // mXcp
            // 
            resources.ApplyResources(this.mXcp, "mXcp");
            this.mXcp.Name = "mXcp";
            this.mXcp.UseVisualStyleBackColor = true;
            // 
            // mAll
            // 
            resources.ApplyResources(this.mAll, "mAll");
            this.mAll.Name = "mAll";
            this.mAll.UseVisualStyleBackColor = true;
            // 
            // mMode
            // 
            this.mMode.Controls.Add(this.mEcu);
            this.mMode.Controls.Add(this.mAll);
            this.mMode.Controls.Add(this.mXcp);
            resources.ApplyResources(this.mMode, "mMode");
            this.mMode.Name = "mMode";
            this.mMode.TabStop = false;
            // 
            // mEnable
            // 
            resources.ApplyResources(this.mEnable, "mEnable");
            this.mEnable.Name = "mEnable";
            this.mEnable.UseVisualStyleBackColor = true;
            // 
            // mLblPage
            // 
            resources.ApplyResources(this.mLblPage, "mLblPage");
            this.mLblPage.Name = "mLblPage";
            // 
            // mPage
            // 
            resources.ApplyResources(this.mPage, "mPage");
            this.mPage.Name = "mPage";
            // 
            // mSegment
            // 
            resources.ApplyResources(this.mSegment, "mSegment");
            this.mSegment.Name = "mSegment";
            // 
            // mLblSegment
            // 
            resources.ApplyResources(this.mLblSegment, "mLblSegment");
            this.mLblSegment.Name = "mLblSegment";
            // 
            // VRamPageSwitchingDialog
            // 
            this.AcceptButton = this.mOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(this.mSegment);
            this.Controls.Add(this.mLblSegment);
            this.Controls.Add(this.mPage);
            this.Controls.Add(this.mLblPage);
            this.Controls.Add(this.mEnable);
            this.Controls.Add(this.mMode);
            this.Controls.Add(this.mOk);
            this.Controls.Add(this.mCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VRamPageSwitchingDialog";
            this.ShowInTaskbar = false;
            this.mMode.ResumeLayout(false);
            this.mMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button mOk;
        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.CheckBox mEcu;
        private System.Windows.Forms.CheckBox mXcp;
        private System.Windows.Forms.CheckBox mAll;
        private System.Windows.Forms.GroupBox mMode;
        private System.Windows.Forms.CheckBox mEnable;
        private System.Windows.Forms.Label mLblPage;
        private System.Windows.Forms.TextBox mPage;
        private System.Windows.Forms.TextBox mSegment;
        private System.Windows.Forms.Label mLblSegment;
    }
}
