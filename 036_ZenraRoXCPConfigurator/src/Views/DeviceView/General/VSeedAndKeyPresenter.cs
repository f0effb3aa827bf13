/*
 * Lets the user pick a seed and key DLL for a device through a property-grid button that opens a
 * file dialog, and shows the chosen path shortened to fit the row. The abstract base owns the
 * button editor, the dialog and the display text, and it reaches the stored path only through
 * GetDllPath and SetDllPath. The CAL subclass maps these to SeedAndKeyDllCalibration and the DAQ
 * subclass to SeedAndKeyDll. Paths are stored and shown lowercased, and IsDefault compares them
 * case-insensitively. For an XCP device, a DAQ selection or reset is also copied into the
 * calibration path.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    abstract class VSeedAndKeyPresenter : Views.CustomControls.PropertyGrid.IEditorHolder, IDisposable
    {
        #region Members

        /// <summary>
        /// Protected so subclasses can read and write the device's seed and key fields; it is set
        /// to null on Dispose.
        /// </summary>
        protected VDevice mDevice = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mButtonEditor = null;

        #endregion


        public VSeedAndKeyPresenter(VDevice device)
        {
            mDevice = device;

            mButtonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            mButtonEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            mButtonEditor.Buttons[0].Enabled = true;
            mButtonEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(mButtonEditor_ButtonClick);
            // CustomDisplayText replaces the row text with a shortened path so that long paths fit
            // the visible width.
            mButtonEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(mButtonEditor_CustomDisplayText);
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
                mButtonEditor.ButtonClick -= new ButtonPressedEventHandler(mButtonEditor_ButtonClick);
                mButtonEditor.CustomDisplayText -= new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(mButtonEditor_CustomDisplayText);
                mButtonEditor.Dispose();
                mButtonEditor = null;
            }
        }

        /// <summary>
        /// The width comes from the value area of the grid's first row when the editor sits in a
        /// grid with laid-out rows, and otherwise from the editor control's own display width. In
        /// both cases the ToString path is shortened to that width with the grid's or the control's
        /// font. If the sender is not a control, or the first row's view info is null, the text is
        /// left unchanged.
        /// </summary>
        private void mButtonEditor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                int displayWidth = 0;

                DevExpress.XtraVerticalGrid.VGridControlBase gridControl = VGridControlHelper.Instance.GetGridControlFromControl(control);

                if (gridControl != null && gridControl.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // Row 0 is taken as the row to measure; its ValuesRect width is the space
                    // available for the value text.
                    DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo infoCAL = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)gridControl.ViewInfo.RowsViewInfo[0];

                    if (infoCAL != null)
                    {
                        displayWidth = infoCAL.ValuesRect.Width;
                        e.DisplayText = Vector.Common.PathUtil.GetShortenedPath(this.ToString(), gridControl.Font, displayWidth, false, 30);
                    }
                }
                else
                {
                    displayWidth = control.DisplayRectangle.Width;
                    e.DisplayText = Vector.Common.PathUtil.GetShortenedPath(this.ToString(), control.Font, displayWidth, false, 30);
                }
            }
        }

        private void mButtonEditor_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Asks for a single existing file, with the DLL filter's first entry preselected.
            Vector.Common.Forms.VectorOpenFileDialog ofdSelectDLL = new Vector.Common.Forms.VectorOpenFileDialog();
            ofdSelectDLL.Filter = ZenraRo.XCPConfigurator.Properties.Resources.StrDllFileFilter;
            ofdSelectDLL.FilterIndex = 1;
            ofdSelectDLL.RestoreDirectory = true;
            ofdSelectDLL.CheckFileExists = true;
            ofdSelectDLL.CheckPathExists = true;
            ofdSelectDLL.Multiselect = false;
            DialogResult dlgResult = ofdSelectDLL.ShowDialog();

            // FileNames is checked as well as OK, so an empty selection writes nothing. Otherwise
            // the first name goes to SetDllPath before the grid closes its editor and refreshes.
            if ((dlgResult == DialogResult.OK) && (ofdSelectDLL.FileNames.Length > 0))
            {
                SetDllPath(ofdSelectDLL.FileNames[0]);

                DevExpress.XtraVerticalGrid.VGridControlBase gridControl = Utilities.VGridControlHelper.Instance.GetGridControlFromControl(sender as Control);

                if (gridControl != null)
                {
                    gridControl.CloseEditor();
                    gridControl.Refresh();
                }
            }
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
        /// This path is the text that mButtonEditor_CustomDisplayText shortens for display.
        /// </summary>
        public override string ToString()
        {
            return GetDllPath();
        }

        #region Abstract
        abstract protected string GetDllPath();
        abstract protected void SetDllPath(string path);
        #endregion
    }

    class VSeedAndKeyCALPresenter : VSeedAndKeyPresenter
    {
        public VSeedAndKeyCALPresenter(VDevice device) : base(device)
        { 
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Compares lowercased strings, so C:\Keys\A.dll and c:\keys\a.dll count as equal.
        /// </summary>
        public bool IsDefault()
        {
            return mDevice.Data.SeedAndKeyDllCalibration.ToLower() == mDevice.Data.DefaultSeedAndKeyDllCalibration.ToLower();
        }

        #region Abstract implementation

        /// <summary>
        /// Restores the default path as stored, without lowercasing it and without changing
        /// SeedAndKeyCalibrationActive.
        /// </summary>
        public void Reset()
        {
            mDevice.Data.SeedAndKeyDllCalibration = mDevice.Data.DefaultSeedAndKeyDllCalibration;

            // force redraw
            VCallbackProvider.Instance.SetDirty();
        }

        protected override string GetDllPath()
        {
            return mDevice.Data.SeedAndKeyDllCalibration.ToLower();
        }

        /// <summary>
        /// Stores the lowercased path and marks calibration seed and key as active, so choosing a
        /// file also switches the feature on.
        /// </summary>
        protected override void SetDllPath(string path)
        {
            mDevice.Data.SeedAndKeyDllCalibration = path.ToLower();
            mDevice.Data.SeedAndKeyCalibrationActive = true;

            // force redraw
            VCallbackProvider.Instance.SetDirty();
        }
        #endregion
    }

    class VSeedAndKeyDAQPresenter : VSeedAndKeyPresenter
    {
        public VSeedAndKeyDAQPresenter(VDevice device) : base(device)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public bool IsDefault()
        {
            return mDevice.Data.SeedAndKeyDll.ToLower() == mDevice.Data.DefaultSeedAndKeyDll.ToLower();
        }

        #region Abstract implementation

        /// <summary>
        /// For XCP, the calibration path follows the restored DAQ path so that both use the same
        /// DLL; other protocol types keep their calibration path.
        /// </summary>
        public void Reset()
        {
            mDevice.Data.SeedAndKeyDll = mDevice.Data.DefaultSeedAndKeyDll;

            if (mDevice.ProtocolType == ProtocolType.XCP)
                mDevice.Data.SeedAndKeyDllCalibration = mDevice.Data.SeedAndKeyDll;

            // force redraw
            VCallbackProvider.Instance.SetDirty();
        }

        protected override string GetDllPath()
        {
            return mDevice.Data.SeedAndKeyDll.ToLower();
        }

        /// <summary>
        /// Lowercases and stores the path and sets SeedAndKeyActive. For XCP, the same path and
        /// active flag are also written to the calibration fields, so both roles share one DLL.
        /// </summary>
        protected override void SetDllPath(string path)
        {
            mDevice.Data.SeedAndKeyDll = path.ToLower();
            mDevice.Data.SeedAndKeyActive = true;

            if (mDevice.ProtocolType == ProtocolType.XCP)
            {
                mDevice.Data.SeedAndKeyDllCalibration = path.ToLower();
                mDevice.Data.SeedAndKeyCalibrationActive = true;
            }

            // force redraw
            VCallbackProvider.Instance.SetDirty();
        }
        #endregion
    }
}
