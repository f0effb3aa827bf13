using System;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Settings page for I2C signal configuration.
    /// </summary>
    internal partial class SettingsPageSignalI2C : SettingsPageBase
    {
        #region Attributes (private)

        /// <summary>
        /// Controller for setting/getting the binding values.
        /// </summary>
        private readonly DataBindingManager mBindings;

        /// <summary>
        /// The configuration data binding to the page.
        /// </summary>
        private readonly I2CSignalConfig mCfg;

        /// <summary>
        /// The drawing for the I2C-visualization.
        /// </summary>
        private I2CFrameDrawing mDrawing;

        /// <summary>
        /// Signal if no signal/parameter changes should be processed.
        /// </summary>
        private bool mUpdateLock;

        #endregion


        /// <summary>
        /// Creates a new settings page for I2C signal configuration.
        /// </summary>
        /// <param name="cfg">The data binding to the page.</param>
        public SettingsPageSignalI2C(I2CSignalConfig cfg)
        {
            InitializeComponent();

            mBindings = new DataBindingManager();
            mCfg = cfg;
            HelpPage = HelpPages.I2CSignal;

            // Items are added before the bindings, so the combo box already has its entries when
            // the GUI settings are loaded.
            mCbxBitOrder.Items.Add(LocalizedStrings.BitOrderLsb0);
            mCbxBitOrder.Items.Add(LocalizedStrings.BitOrderMsb0);

            // Runs before the GUI is loaded from mCfg at the end of the constructor, so the range
            // already covers the stored initial value. NumericUpDown rejects a Value outside
            // Minimum and Maximum, and the designer range is only 0 to 31.
            RecomputeDefaultValueRange();

            mBindings.AddDataBinding(new DataBinding<double>(mNumFactor,
                value => mCfg.Scaling.Factor = value,
                () => mCfg.Scaling.Factor));

            mBindings.AddDataBinding(new DataBinding<double>(mNumOffset,
                value => mCfg.Scaling.Offset = value,
                () => mCfg.Scaling.Offset));

            mBindings.AddDataBinding(new DataBinding<string>(mTxtUnit,
                value => mCfg.Scaling.Unit = value,
                () => mCfg.Scaling.Unit));

            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutLength,
                value => mCfg.LengthBits = value,
                () => mCfg.LengthBits));

            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutOffset,
                value => mCfg.OffsetBits = value,
                () => mCfg.OffsetBits));

            mBindings.AddDataBinding(new DataBinding<bool>(mChkSigned,
                value => mCfg.IsSigned = value,
                () => mCfg.IsSigned));

            mBindings.AddDataBinding(new DataBinding<bool>(mChkConst,
                value => mCfg.IsConstant = value,
                () => mCfg.IsConstant));

            mBindings.AddDataBinding(new DataBinding<double>(mNumInitValue,
                value => mCfg.InitialValue = value,
                () => mCfg.InitialValue));

            mBindings.AddDataBinding(new DataBinding<BitOrders>(mCbxBitOrder,
                value => mCfg.BitOrder = value,
                () => mCfg.BitOrder));

            mBindings.SettingChanged += OnBindingsSettingChanged;

            // Control tooltips
            ToolTipManager.CreateToolTip(mNumFactor, Resources.Strings.Tooltips.SettingsPageSignalSent_mNumFactor, Resources.Strings.Tooltips.SettingsPageSignalSent_mNumFactor_title, null);
            ToolTipManager.CreateToolTip(mNumOffset, Resources.Strings.Tooltips.SettingsPageSignalSent_mNumOffset, Resources.Strings.Tooltips.SettingsPageSignalSent_mNumOffset_title, null);
            ToolTipManager.CreateToolTip(mTxtUnit, Resources.Strings.Tooltips.SettingsPageSignalSent_mTxtUnit, Resources.Strings.Tooltips.SettingsPageSignalSent_mTxtUnit_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutLength, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutLength, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutLength_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutOffset, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutOffset, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutOffset_title, null);
            ToolTipManager.CreateToolTip(mChkSigned, Resources.Strings.Tooltips.SettingsPageSignalSent_mChkSigned, Resources.Strings.Tooltips.SettingsPageSignalSent_mChkSigned_title, null);
            ToolTipManager.CreateToolTip(mChkConst, Resources.Strings.Tooltips.SettingsPageSignalSpi_mChkConst, Resources.Strings.Tooltips.SettingsPageSignalSpi_mChkConst_title, null);
            ToolTipManager.CreateToolTip(mNumInitValue, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumInitValue, Resources.Strings.Tooltips.SettingsPageSignalSpi_mNumInitValue_title, null);
            ToolTipManager.CreateToolTip(mCbxBitOrder, Resources.Strings.Tooltips.SettingsPageSignalSpi_mCbxBitOrder, Resources.Strings.Tooltips.SettingsPageSignalSpi_mCbxBitOrder_title, null);


            // GUI values are loaded first, then the preview is drawn from the same configuration.
            RefreshGuiSettings();
            RefreshImage();
        }

        #region Methods (private)

        /// <summary>
        /// Event handler for binding setting changed event.
        /// </summary>
        /// <param name="control">The control the change came from.</param>
        private void OnBindingsSettingChanged(Control control)
        {
            if (mUpdateLock)
            {
                return;
            }

            // Length, sign and scaling all move the allowed range. The range is recomputed before
            // the preview is redrawn, so the drawing uses the clamped initial value.
            RecomputeDefaultValueRange();
            RefreshImage();
        }


        /// <summary>
        /// SizeChanged event handler for mVectorCanvas.
        /// <para>
        /// Updates the image to be drawn onto the mVectorCanvas.
        /// </para>
        /// </summary>
        /// <param name="sender">The values sender.</param>
        /// <param name="e">The values parameter.</param>
        private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
        {
            // The drawing width follows the canvas width, so a resize needs a new drawing.
            RefreshImage();
        }


        /// <summary>
        /// Updates the default value range.
        /// </summary>
        private void RecomputeDefaultValueRange()
        {
            // Changing Minimum or Maximum can make NumericUpDown adjust its own Value.
            // OnBindingsSettingChanged ignores any change raised while the lock is set, so this
            // method does not re-enter itself.
            mUpdateLock = true;

            // UI configurator value range
            double valueMin, valueMax;
            Source.Common.Utils.ComputeMinAndMaxValues(
                (int)mCfg.LengthBits, mCfg.IsSigned, mCfg.Scaling.Factor, mCfg.Scaling.Offset,
                out valueMin, out valueMax);

            // With the control limits of 1 to 32 bits and ±100000 for factor and offset, these
            // bounds stay far inside the decimal range. A cast from double to decimal throws on
            // overflow.
            mNumInitValue.Maximum = (decimal)valueMax;
            mNumInitValue.Minimum = (decimal)valueMin;

            // The stored value is clamped as well as the control. After a shorter length, a sign
            // change or new scaling, mCfg.InitialValue stays inside the new range.
            if (mCfg.InitialValue > valueMax)
            {
                mCfg.InitialValue = valueMax;
            }

            if (mCfg.InitialValue < valueMin)
            {
                mCfg.InitialValue = valueMin;
            }

            mUpdateLock = false;
        }


        /// <summary>
        /// Updates the image to be drawn onto the mVectorCanvas.
        /// </summary>
        private void RefreshImage()
        {
            // SizeChanged is wired up in InitializeComponent, so this can run before the
            // constructor has assigned mCfg. The preview is skipped until then.
            if (mCfg == null)
            {
                return;
            }

            // The drawing is laid out at twice the control width; a 600 pixel wide canvas gives a
            // drawing 1200 wide.
            mVectorCanvas.CanvasWidth = mVectorCanvas.Width * 2;

            // The preview differs for a signal listed among the write frame signals of
            // mCfg.Parent.Parent.
            bool isWrite = mCfg.Parent.Parent.WriteFrameMembers.Signals.Contains(mCfg);

            // A new drawing is built each time, so it reflects the current settings and canvas
            // width.
            mDrawing = new I2CFrameDrawing(mCfg.Parent.Parent, mVectorCanvas.CanvasWidth, isWrite, mCfg);
            mVectorCanvas.DrawingDataSource = mDrawing;
            mVectorCanvas.Refresh();
        }

        #endregion


        #region Methods (protected)

        /// <summary>
        /// Dispose any resources by this instance.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Overrides of SettingsPageBase

        /// <summary>
        /// This method is overriden by subcontrols to reload the GUI settings from their parameters.
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            // The initial value's range follows the config, which may have changed since the
            // page was built.
            RecomputeDefaultValueRange();
            mBindings.RefreshGuiSettings();
        }

        #endregion
    }
}
