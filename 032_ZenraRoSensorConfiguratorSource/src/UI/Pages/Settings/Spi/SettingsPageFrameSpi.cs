/*
 * Edits one SPI frame's settings, its length in bits and a mapped decoder value, and shows the
 * frame as a vector drawing. The constructor binds two numeric controls to the SpiFrameConfig
 * through a DataBindingManager. It then narrows their ranges using the parent configuration's
 * operation mode, decoder mask and decoder length. Each change reported by the bindings redraws
 * the preview, and a change of the mapped value also rebuilds the navigation tree. The preview is
 * rebuilt from scratch on every refresh and whenever the canvas is resized.
 */
using System;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
  internal class SettingsPageFrameSpi : SettingsPageBase
  {
    //-----------------------------------------------------------------
    #region Data
    //-----------------------------------------------------------------

    private readonly DataBindingManager mBindings;
    private readonly SpiFrameConfig mCfg;
    /// <summary>
    /// Replaced with a new drawing on every RefreshImage call.
    /// </summary>
    private SpiFrameDrawing mDrawing;

    //-----------------------------------------------------------------
    #endregion Data

    //-----------------------------------------------------------------
    #region Construction 
    //-----------------------------------------------------------------

    public SettingsPageFrameSpi(SpiFrameConfig cfg)
    {
      InitializeComponent();

      mBindings = new DataBindingManager();

      mCfg = cfg;

      HelpPage = Source.Common.HelpPages.SpiFrame;

      mBindings.AddDataBinding(new DataBinding<uint>(mNumFrameLength, value => mCfg.LengthBits = value, () => mCfg.LengthBits));
      mBindings.AddDataBinding(new DataBinding<uint>(mNumMappedAddress, value => mCfg.MappedDecoderValue = value, () => mCfg.MappedDecoderValue));
      mBindings.SettingChanged += OnBindingsSettingChanged;

      // Range limitations
      mNumMappedAddress.Maximum = (1 << BitAnalyzer.CountBits(mCfg.Parent.DecoderMask)) - 1;
      // The line above caps the mapped value at the largest number the decoder mask's set bits can
      // hold: a mask with three set bits gives (1 << 3) - 1 = 7. The control can be edited only in
      // Decoder mode.
      mNumMappedAddress.Enabled = (mCfg.Parent.OperationMode == SpiOperationModes.Decoder);
      
      var simpleMode = (mCfg.Parent.OperationMode == SpiOperationModes.Simple);
      // In Simple mode a frame may be as short as 2 bits; otherwise it must also hold the decoder
      // bits, so a DecoderLength of 8 raises the minimum to 8. This replaces the designer's
      // minimum of 4.
      mNumFrameLength.Minimum = simpleMode ? 2u : Math.Max(2u, mCfg.Parent.DecoderLength);
      // A stored length below the new minimum is raised to it here, before RefreshGuiSettings
      // copies the config into the controls.
      if (mCfg.LengthBits < mNumFrameLength.Minimum)
        mCfg.LengthBits = (uint) mNumFrameLength.Minimum;

      // Tooltips
      ToolTipManager.CreateToolTip(mNumFrameLength, Tooltips.SettingsPageFrameSpi_mNumFrameLength, Tooltips.SettingsPageSlaveSpi_mNumFrameLength_title, null);
      ToolTipManager.CreateToolTip(mNumMappedAddress, Tooltips.SettingsPageFrameSpi_mNumMappedAddress, Tooltips.SettingsPageFrameSpi_mNumMappedAddress_title, null);
      
      // Refresh
      RefreshGuiSettings();
      RefreshImage();

      // Hardly ever (never) used case
      label3.Hide();
      // The mapped-address control is hidden but stays bound and range-limited.
      mNumMappedAddress.Hide();
    }

    //-----------------------------------------------------------------

    private void OnBindingsSettingChanged(Control control)
    {
      if (control == mNumFrameLength || control == mNumMappedAddress)
        RefreshImage();

      // Only the mapped value affects the navigation tree, so only it triggers a rebuild.
      if (control == mNumMappedAddress)
        SettingsPageService.RefreshNavigationTree();
    }

    //-----------------------------------------------------------------
    #endregion Construction

    //-----------------------------------------------------------------
    #region GUI event handling
    //-----------------------------------------------------------------

    private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
    {
      RefreshImage();
    }

    //-----------------------------------------------------------------
    #endregion
    
    //-----------------------------------------------------------------
    #region Public methods
    //-----------------------------------------------------------------

    public sealed override void RefreshGuiSettings()
    {
      mBindings.RefreshGuiSettings();
    }

    //-----------------------------------------------------------------
    #endregion Public methods 

    //-----------------------------------------------------------------
    #region Private methods
    //-----------------------------------------------------------------

    private void RefreshImage()
    {
      // SizeChanged is hooked inside InitializeComponent, which runs before mCfg is assigned, so a
      // resize that early must not draw.
      if (mCfg == null)
        return;

      // The drawing is laid out at twice the control's pixel width. For example, a 600-pixel
      // canvas gets a drawing 1200 units wide.
      mVectorCanvas.CanvasWidth = mVectorCanvas.Width * 2;

      mDrawing = new SpiFrameDrawing(mCfg, mVectorCanvas.CanvasWidth, null);
      mVectorCanvas.DrawingDataSource = mDrawing;
      mVectorCanvas.Refresh();
    }

    //-----------------------------------------------------------------
    #endregion Private methods

    //-----------------------------------------------------------------
    #region Designer
    //-----------------------------------------------------------------

    private System.ComponentModel.IContainer components;
    private TitledGroup mTitledGroupTop;
    private GroupBox mGroupPreview;
    private VectorCanvas mVectorCanvas;
    private GroupBox groupBox1;
    private Label label5;
    private Label label4;
    private NumericUpDown mNumFrameLength;
    private Label label3;
    private HexNumericUpDown mNumMappedAddress;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageFrameSpi));
      mTitledGroupTop = new TitledGroup();
      groupBox1 = new GroupBox();
      label5 = new Label();
      label4 = new Label();
      mNumFrameLength = new NumericUpDown();
      label3 = new Label();
      mNumMappedAddress = new HexNumericUpDown();
      mGroupPreview = new GroupBox();
      mVectorCanvas = new VectorCanvas();
      mTitledGroupTop.SuspendLayout();
      groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) mNumFrameLength).BeginInit();
      ((System.ComponentModel.ISupportInitialize) mNumMappedAddress).BeginInit();
      mGroupPreview.SuspendLayout();
      SuspendLayout();
      // 
      // mTitledGroupTop
      // 
      mTitledGroupTop.AutoSizeGroup = true;
      mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
      mTitledGroupTop.Controls.Add(groupBox1);
      mTitledGroupTop.Controls.Add(mGroupPreview);
      resources.ApplyResources(mTitledGroupTop, "mTitledGroupTop");
      mTitledGroupTop.Image = null;
      mTitledGroupTop.Name = "mTitledGroupTop";
      // 
      // groupBox1
      // 
      resources.ApplyResources(groupBox1, "groupBox1");
      groupBox1.Controls.Add(label5);
      groupBox1.Controls.Add(label4);
      groupBox1.Controls.Add(mNumFrameLength);
      groupBox1.Controls.Add(label3);
      groupBox1.Controls.Add(mNumMappedAddress);
      groupBox1.Name = "groupBox1";
      groupBox1.TabStop = false;
      // 
      // label5
      // 
      resources.ApplyResources(label5, "label5");
      label5.Name = "label5";
      // 
      // label4
      // 
      resources.ApplyResources(label4, "label4");
      label4.Name = "label4";
      // 
      // mNumFrameLength
      // 
      resources.ApplyResources(mNumFrameLength, "mNumFrameLength");
      mNumFrameLength.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
      mNumFrameLength.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
      mNumFrameLength.Name = "mNumFrameLength";
      mNumFrameLength.Value = new decimal(new int[] { 16, 0, 0, 0 });
      // 
      // label3
      // 
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      // 
      // mNumMappedAddress
      // 
      mNumMappedAddress.Hexadecimal = true;
      mNumMappedAddress.HexDigitCount = 2;
      resources.ApplyResources(mNumMappedAddress, "mNumMappedAddress");
      mNumMappedAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      mNumMappedAddress.Name = "mNumMappedAddress";
      // 
      // mGroupPreview
      // 
      resources.ApplyResources(mGroupPreview, "mGroupPreview");
      mGroupPreview.Controls.Add(mVectorCanvas);
      mGroupPreview.Name = "mGroupPreview";
      mGroupPreview.TabStop = false;
      // 
      // mVectorCanvas
      // 
      resources.ApplyResources(mVectorCanvas, "mVectorCanvas");
      mVectorCanvas.CanvasBorder = 0f;
      mVectorCanvas.CanvasHeight = 240f;
      mVectorCanvas.CanvasWidth = 1200f;
      mVectorCanvas.DrawingDataSource = null;
      mVectorCanvas.IgnoreResizeEvents = true;
      mVectorCanvas.Name = "mVectorCanvas";
      mVectorCanvas.SizeChanged += OnMVectorCanvasSizeChanged;
      // 
      // SettingsPageFrameSpi
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Window;
      Controls.Add(mTitledGroupTop);
      Name = "SettingsPageFrameSpi";
      mTitledGroupTop.ResumeLayout(false);
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) mNumFrameLength).EndInit();
      ((System.ComponentModel.ISupportInitialize) mNumMappedAddress).EndInit();
      mGroupPreview.ResumeLayout(false);
      ResumeLayout(false);
    }

    //-----------------------------------------------------------------
    #endregion Designer
  }
}
