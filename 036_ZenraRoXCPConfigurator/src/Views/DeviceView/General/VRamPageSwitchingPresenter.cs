/*
 * Shows a device's RAM page switching settings as one property-grid row with a button-only editor
 * and a summary built by ToString. The button opens a page switching dialog on the same data
 * object, and after OK the owning vertical grid closes its editor and refreshes. IsDefault and
 * Reset both work on the Enabled, RAMpage, RAMsegment and RAMmode values against their defaults.
 * Reset then marks the application dirty for a redraw.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Model;
using DevExpress.XtraEditors.Controls;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    class VRamPageSwitchingPresenter : Views.CustomControls.PropertyGrid.IEditorHolder, IDisposable
    {
        #region Members
        /// <summary>
        /// Page switching data that is also passed to the dialog; it is set to null on Dispose, so
        /// the presenter must not be used afterwards.
        /// </summary>
        private VPageSwitchingData mData = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mButtonEditor = null;
        #endregion


        public VRamPageSwitchingPresenter(VPageSwitchingData data)
        {
            mData = data;

            mButtonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            mButtonEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            mButtonEditor.Buttons[0].Enabled = true;
            mButtonEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(mButtonEditor_ButtonClick);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            mData = null;

            if (mButtonEditor != null)
            {
                mButtonEditor.ButtonClick -= new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
                mButtonEditor.Dispose();
                mButtonEditor = null;
            }
        }

        /// <summary>
        /// True only when all four values match their defaults; the hex display flags take no part
        /// in the comparison.
        /// </summary>
        public bool IsDefault()
        {
            return mData.Enabled == mData.DefaultEnabled
                && mData.RAMpage == mData.DefaultRAMpage
                && mData.RAMmode == mData.DefaultRAMmode
                && mData.RAMsegment == mData.DefaultRAMsegment;
        }


        public void Reset()
        {
            mData.Enabled = mData.DefaultEnabled;
            mData.RAMpage = mData.DefaultRAMpage;
            mData.RAMsegment = mData.DefaultRAMsegment;
            mData.RAMmode = mData.DefaultRAMmode;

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

        private void mButtonEditor_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            VRamPageSwitchingDialog dlg = new VRamPageSwitchingDialog(mData);
            DialogResult dlgResult = dlg.ShowDialog();

            // Only OK leads to the refresh, which lets the row show the summary for the current
            // data.
            if (dlgResult == DialogResult.OK)
            {
                DevExpress.XtraVerticalGrid.VGridControlBase gridControl = Utilities.VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);

                if (gridControl != null)
                {
                    gridControl.CloseEditor();
                    gridControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Builds "Page: p Mode: m Segment: s" from the resource labels; when switching is
        /// disabled, it returns the literal False instead.
        /// </summary>
        public override string ToString()
        {
            if (mData.Enabled == false)
                return "False";

            string strRP = ZenraRo.XCPConfigurator.Properties.Resources.StrDevPage + ": ";
            string strSeg =  ZenraRo.XCPConfigurator.Properties.Resources.StrDevSegment + ": ";
            // This default mode text ends with a dash and is kept when RAMmode is 0.
            string strMode = ZenraRo.XCPConfigurator.Properties.Resources.StrDevMode + ": -";

            // In hex form, a RAMpage of 10 gives 0x followed by the uppercased base-16 digits, so
            // 0xA; the decimal form gives 10.
            if (mData.RAMpageAsHex)
                strRP += "0x" + Convert.ToString(mData.RAMpage, 16).ToUpperInvariant();
            else
                strRP += mData.RAMpage;

            if (mData.SegmentAsHex)
                strSeg += "0x" + Convert.ToString(mData.RAMsegment, 16).ToUpperInvariant();
            else
                strSeg += mData.RAMsegment;

            bool bModeSet = false;

            // Mode bits 0x01, 0x02 and 0x80 add ECU, XCP and ALL in that order, joined by a bar,
            // so 0x83 gives ECU|XCP|ALL. A nonzero value with none of these bits leaves the label
            // with nothing after the colon.
            if (mData.RAMmode != 0)
            {
                strMode = ZenraRo.XCPConfigurator.Properties.Resources.StrDevMode + ": ";

                if ((mData.RAMmode & 0x01) > 0)
                {
                    strMode += "ECU";
                    bModeSet = true;
                }

                if ((mData.RAMmode & 0x02) > 0)
                {
                    if (bModeSet)
                        strMode += "|";

                    strMode += "XCP";
                    bModeSet = true;
                }

                // Bit 0x80 also replaces the segment text with ALL, discarding the number
                // formatted above. When it is the only bit set, no leading bar is added because
                // bModeSet is still false.
                if ((mData.RAMmode & 0x80) > 0)
                {
                    if (bModeSet)
                        strMode += "|";

                    strMode += "ALL";
                    strSeg = ZenraRo.XCPConfigurator.Properties.Resources.StrDevSegment + ": ALL";
                }
            }

            return strRP + " " + strMode + " " + strSeg;
        }
    }
}
