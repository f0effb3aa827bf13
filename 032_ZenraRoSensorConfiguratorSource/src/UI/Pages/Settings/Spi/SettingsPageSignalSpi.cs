/*
 * A WinForms settings page that edits one SPI signal's configuration: bit layout (length, bit
 * offset, bit order, signedness), scaling (factor, offset, unit), the constant flag and the
 * initial value. Each control is tied to a getter/setter pair on the config through a shared
 * binding manager. Every change the bindings report recomputes the allowed range of the initial
 * value and rebuilds the frame preview. A lock flag keeps changes caused by that recomputation
 * from being handled again.
 */
using System;
using Vector.Common.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    internal class SettingsPageSignalSpi : SettingsPageBase
    {
        /// <summary>
        /// Owns every control-to-config binding; its SettingChanged event drives range
        /// recomputation and preview redraws.
        /// </summary>
        private readonly DataBindingManager mBindings;
        private readonly SpiSignalConfig mCfg;
        private SpiFrameDrawing mDrawing;
        /// <summary>
        /// True only while RecomputeDefaultValueRange runs; OnBindingsSettingChanged returns early
        /// while it is set.
        /// </summary>
        private bool mUpdateLock;

        private System.ComponentModel.IContainer components;
        private TitledGroup mTitledGroupTop;
        private System.Windows.Forms.GroupBox mGroupPreview;
        private VectorCanvas mVectorCanvas;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox mCbxBitOrder;
        private System.Windows.Forms.CheckBox mChkSigned;
        private System.Windows.Forms.Label mLblBits2;
        private System.Windows.Forms.Label mLblBits1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown mNumLayoutLength;
        private System.Windows.Forms.NumericUpDown mNumLayoutOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblFactor;
        private System.Windows.Forms.NumericUpDown mNumFactor;
        private System.Windows.Forms.TextBox mTxtUnit;
        private System.Windows.Forms.NumericUpDown mNumOffset;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.CheckBox mChkConst;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown mNumInitValue;


        public SettingsPageSignalSpi( SpiSignalConfig cfg )
        {
            InitializeComponent();

            mBindings = new DataBindingManager();
            mCfg = cfg;
            HelpPage = HelpPages.SpiSignal;

            // Filled before the bit-order binding is created and before the first
            // RefreshGuiSettings, so the list already has entries when the configured bit order is
            // shown.
            mCbxBitOrder.Items.Add(LocalizedStrings.BitOrderLsb0);
            mCbxBitOrder.Items.Add(LocalizedStrings.BitOrderMsb0);
            // Runs before any binding pushes config values into controls: the designer caps
            // mNumInitValue at 31, and setting a NumericUpDown Value outside Minimum..Maximum
            // throws, so a configured initial value of 100 would fail without the recomputed
            // bounds.
            RecomputeDefaultValueRange();

            mBindings.AddDataBinding(new DataBinding<double>(mNumFactor, value => mCfg.Scaling.Factor = value, () => mCfg.Scaling.Factor));
            mBindings.AddDataBinding(new DataBinding<double>(mNumOffset, value => mCfg.Scaling.Offset = value, () => mCfg.Scaling.Offset));
            mBindings.AddDataBinding(new DataBinding<string>(mTxtUnit, value => mCfg.Scaling.Unit = value, () => mCfg.Scaling.Unit));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutLength, value => mCfg.LengthBits = value, () => mCfg.LengthBits));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutOffset, value => mCfg.OffsetBits = value, () => mCfg.OffsetBits));
            mBindings.AddDataBinding(new DataBinding<bool>(mChkSigned, value => mCfg.IsSigned = value, () => mCfg.IsSigned));
            mBindings.AddDataBinding(new DataBinding<bool>(mChkConst, value => mCfg.IsConstant = value, () => mCfg.IsConstant));
            mBindings.AddDataBinding(new DataBinding<double>(mNumInitValue, value => mCfg.InitialValue = value, () => mCfg.InitialValue));
            mBindings.AddDataBinding(new DataBinding<BitOrders>(mCbxBitOrder, value => mCfg.BitOrder = value, () => mCfg.BitOrder));

            // Subscribed only after all bindings exist, so adding them cannot trigger the handler.
            mBindings.SettingChanged += OnBindingsSettingChanged;

            // Initialize tooltips
            ToolTipManager.CreateToolTip(mNumFactor, Strings.Tooltips.SettingsPageSignalSent_mNumFactor, Strings.Tooltips.SettingsPageSignalSent_mNumFactor_title, null);
            ToolTipManager.CreateToolTip(mNumOffset, Strings.Tooltips.SettingsPageSignalSent_mNumOffset, Strings.Tooltips.SettingsPageSignalSent_mNumOffset_title, null);
            ToolTipManager.CreateToolTip(mTxtUnit, Strings.Tooltips.SettingsPageSignalSent_mTxtUnit, Strings.Tooltips.SettingsPageSignalSent_mTxtUnit_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutLength, Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutLength, Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutLength_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutOffset, Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutOffset, Strings.Tooltips.SettingsPageSignalSpi_mNumLayoutOffset_title, null);
            ToolTipManager.CreateToolTip(mChkSigned, Strings.Tooltips.SettingsPageSignalSent_mChkSigned, Strings.Tooltips.SettingsPageSignalSent_mChkSigned_title, null);
            ToolTipManager.CreateToolTip(mChkConst, Strings.Tooltips.SettingsPageSignalSpi_mChkConst, Strings.Tooltips.SettingsPageSignalSpi_mChkConst_title, null);
            ToolTipManager.CreateToolTip(mNumInitValue, Strings.Tooltips.SettingsPageSignalSpi_mNumInitValue, Strings.Tooltips.SettingsPageSignalSpi_mNumInitValue_title, null);
            ToolTipManager.CreateToolTip(mCbxBitOrder, Strings.Tooltips.SettingsPageSignalSpi_mCbxBitOrder, Strings.Tooltips.SettingsPageSignalSpi_mCbxBitOrder_title, null);

            // Copies the config into the controls, then draws the first preview.
            RefreshGuiSettings();
            RefreshImage();
        }

        /// <summary>
        /// Length, signedness, factor and offset all feed the initial-value range, so every
        /// reported change recomputes it before redrawing.
        /// </summary>
        private void OnBindingsSettingChanged( System.Windows.Forms.Control _control )
        {
            if ( mUpdateLock )
                return;

            RecomputeDefaultValueRange();
            RefreshImage();
        }


        /// <summary>
        /// The drawing is built for a canvas width derived from the control width, so a resize
        /// needs a new drawing.
        /// </summary>
        private void OnMVectorCanvasSizeChanged( object sender, EventArgs e )
        {
            RefreshImage();
        }


        /// <summary>
        /// Gets the physical min and max from bit length, signedness, factor and offset, applies
        /// them as the control bounds, then clamps the config's InitialValue into that range; for
        /// example, with min 0, max 255 and InitialValue 300, InitialValue becomes 255.
        /// </summary>
        private void RecomputeDefaultValueRange( )
        {
            // Changing Minimum/Maximum makes the NumericUpDown pull its own Value into range,
            // which can raise a change; the lock stops that from re-entering this method through
            // the handler.
            mUpdateLock = true;

            Utils.ComputeMinAndMaxValues((int)mCfg.LengthBits, mCfg.IsSigned, mCfg.Scaling.Factor, mCfg.Scaling.Offset, out var min, out var max);

            mNumInitValue.Maximum = (Decimal)max;
            mNumInitValue.Minimum = (Decimal)min;

            // Only the config is clamped here; the control's displayed value follows from its new
            // bounds.
            if ( mCfg.InitialValue > max )
                mCfg.InitialValue = max;

            if ( mCfg.InitialValue < min )
                mCfg.InitialValue = min;

            mUpdateLock = false;
        }


        /// <summary>
        /// Sealed, so derived pages cannot skip the range recomputation that must precede
        /// refreshing the bound controls.
        /// </summary>
        public sealed override void RefreshGuiSettings( )
        {
            // The initial value's range follows the config, which may have changed since the
            // page was built.
            RecomputeDefaultValueRange();
            mBindings.RefreshGuiSettings();
        }


        /// <summary>
        /// Recreates the signal layout image.
        /// </summary>
        private void RefreshImage( )
        {
            if ( mCfg == null )
                return;

            // The drawing surface is twice the control's pixel width; a 600-pixel-wide canvas
            // gives 1200, matching the designer default.
            mVectorCanvas.CanvasWidth = mVectorCanvas.Width * 2;

            // A new drawing is built on every call and assigned as the canvas data source before
            // the canvas repaints.
            mDrawing = new SpiFrameDrawing(mCfg.Parent.Parent, mVectorCanvas.CanvasWidth, mCfg);

            mVectorCanvas.DrawingDataSource = mDrawing;

            mVectorCanvas.Refresh();
        }


        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout; initial limits are length 1–32 bits, bit offset 0–63, factor and offset
        /// ±100000 with 8 decimals, and initial value 0–31 until recomputed; the canvas ignores its
        /// own resize events, and its SizeChanged event goes to OnMVectorCanvasSizeChanged.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSignalSpi));
            this.mTitledGroupTop = new TitledGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mChkConst = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mNumInitValue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.mCbxBitOrder = new System.Windows.Forms.ComboBox();
            this.mChkSigned = new System.Windows.Forms.CheckBox();
            this.mLblBits2 = new System.Windows.Forms.Label();
            this.mLblBits1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mNumLayoutLength = new System.Windows.Forms.NumericUpDown();
            this.mNumLayoutOffset = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblFactor = new System.Windows.Forms.Label();
            this.mNumFactor = new System.Windows.Forms.NumericUpDown();
            this.mTxtUnit = new System.Windows.Forms.TextBox();
            this.mNumOffset = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.mGroupPreview = new System.Windows.Forms.GroupBox();
            this.mVectorCanvas = new VectorCanvas();
            this.mTitledGroupTop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).BeginInit();
            this.mGroupPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroupTop
            // 
            this.mTitledGroupTop.AutoSizeGroup = true;
            this.mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupTop.Controls.Add(this.tableLayoutPanel1);
            this.mTitledGroupTop.Controls.Add(this.mGroupPreview);
            resources.ApplyResources(this.mTitledGroupTop, "mTitledGroupTop");
            this.mTitledGroupTop.Image = null;
            this.mTitledGroupTop.Name = "mTitledGroupTop";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mChkConst);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.mNumInitValue);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.mCbxBitOrder);
            this.groupBox1.Controls.Add(this.mChkSigned);
            this.groupBox1.Controls.Add(this.mLblBits2);
            this.groupBox1.Controls.Add(this.mLblBits1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mNumLayoutLength);
            this.groupBox1.Controls.Add(this.mNumLayoutOffset);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mChkConst
            // 
            resources.ApplyResources(this.mChkConst, "mChkConst");
            this.mChkConst.Name = "mChkConst";
            this.mChkConst.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // mNumInitValue
            // 
            resources.ApplyResources(this.mNumInitValue, "mNumInitValue");
            this.mNumInitValue.DecimalPlaces = 3;
            this.mNumInitValue.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.mNumInitValue.Name = "mNumInitValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mCbxBitOrder
            // 
            resources.ApplyResources(this.mCbxBitOrder, "mCbxBitOrder");
            this.mCbxBitOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxBitOrder.FormattingEnabled = true;
            this.mCbxBitOrder.Name = "mCbxBitOrder";
            // 
            // mChkSigned
            // 
            resources.ApplyResources(this.mChkSigned, "mChkSigned");
            this.mChkSigned.Name = "mChkSigned";
            this.mChkSigned.UseVisualStyleBackColor = true;
            // 
            // mLblBits2
            // 
            resources.ApplyResources(this.mLblBits2, "mLblBits2");
            this.mLblBits2.Name = "mLblBits2";
            // 
            // mLblBits1
            // 
            resources.ApplyResources(this.mLblBits1, "mLblBits1");
            this.mLblBits1.Name = "mLblBits1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mNumLayoutLength
            // 
            resources.ApplyResources(this.mNumLayoutLength, "mNumLayoutLength");
            this.mNumLayoutLength.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.mNumLayoutLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumLayoutLength.Name = "mNumLayoutLength";
            this.mNumLayoutLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // mNumLayoutOffset
            // 
            resources.ApplyResources(this.mNumLayoutOffset, "mNumLayoutOffset");
            this.mNumLayoutOffset.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.mNumLayoutOffset.Name = "mNumLayoutOffset";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblFactor);
            this.groupBox2.Controls.Add(this.mNumFactor);
            this.groupBox2.Controls.Add(this.mTxtUnit);
            this.groupBox2.Controls.Add(this.mNumOffset);
            this.groupBox2.Controls.Add(this.lblUnit);
            this.groupBox2.Controls.Add(this.lblOffset);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblFactor
            // 
            resources.ApplyResources(this.lblFactor, "lblFactor");
            this.lblFactor.Name = "lblFactor";
            // 
            // mNumFactor
            // 
            resources.ApplyResources(this.mNumFactor, "mNumFactor");
            this.mNumFactor.DecimalPlaces = 8;
            this.mNumFactor.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumFactor.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.mNumFactor.Name = "mNumFactor";
            // 
            // mTxtUnit
            // 
            resources.ApplyResources(this.mTxtUnit, "mTxtUnit");
            this.mTxtUnit.Name = "mTxtUnit";
            // 
            // mNumOffset
            // 
            resources.ApplyResources(this.mNumOffset, "mNumOffset");
            this.mNumOffset.DecimalPlaces = 8;
            this.mNumOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumOffset.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.mNumOffset.Name = "mNumOffset";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // lblOffset
            // 
            resources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // mGroupPreview
            // 
            resources.ApplyResources(this.mGroupPreview, "mGroupPreview");
            this.mGroupPreview.Controls.Add(this.mVectorCanvas);
            this.mGroupPreview.Name = "mGroupPreview";
            this.mGroupPreview.TabStop = false;
            // 
            // mVectorCanvas
            // 
            resources.ApplyResources(this.mVectorCanvas, "mVectorCanvas");
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 240F;
            this.mVectorCanvas.CanvasWidth = 1200F;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.IgnoreResizeEvents = true;
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.SizeChanged += new System.EventHandler(this.OnMVectorCanvasSizeChanged);
            // 
            // SettingsPageSignalSpi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupTop);
            this.Name = "SettingsPageSignalSpi";
            this.mTitledGroupTop.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).EndInit();
            this.mGroupPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
