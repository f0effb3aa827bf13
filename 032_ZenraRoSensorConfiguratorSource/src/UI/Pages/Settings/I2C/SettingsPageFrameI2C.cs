/*
 * Edits an I2C frame's write and read byte counts through two data bindings and previews the frame
 * on two vector canvases. A change to either count refreshes the navigation tree and redraws the
 * preview, and resizing the top canvas also redraws it. The constructor draws once after loading
 * the settings. The bottom canvas is shown only when the frame both writes and reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
  internal class SettingsPageFrameI2C : SettingsPageBase
  {
    private readonly DataBindingManager mBindings;
    private readonly I2CFrameConfig mCfg;

    private I2CFrameDrawing mDrawingTop;
    private I2CFrameDrawing mDrawingBottom;
    private System.ComponentModel.IContainer components;


    public SettingsPageFrameI2C(I2CFrameConfig cfg)
    {
      InitializeComponent();
      mBindings = new DataBindingManager();

      mCfg = cfg;
      HelpPage = HelpPages.I2CFrame;

      mBindings.AddDataBinding(new DataBinding<uint>(mNumReadLength,
        (value) => this.mCfg.NumReadBytes = value,
        () => this.mCfg.NumReadBytes));

      mBindings.AddDataBinding(new DataBinding<uint>(mNumWriteLength,
        (value) => this.mCfg.NumWriteBytes = value,
        () => this.mCfg.NumWriteBytes));

      // Subscribed after both bindings exist; the handler acts only for the two length fields.
      mBindings.SettingChanged += OnBindingsSettingChanged;

      // Register tool tips
      ToolTipManager.CreateToolTip(this.mNumWriteLength, Tooltips.SettingsPageChannelI2C_mNumWriteLength,
        Tooltips.SettingsPageChannelI2C_mNumWriteLength_title);

      ToolTipManager.CreateToolTip(this.mNumReadLength, Tooltips.SettingsPageChannelI2C_mNumReadLength,
        Tooltips.SettingsPageChannelI2C_mNumReadLength_title);

      RefreshGuiSettings();
      // RefreshGuiSettings only updates the bound fields, so the preview is drawn separately here.
      RefreshImage();
    }

    #region Drawings

    /// <summary>
    /// Visibility of controls might have changed, refresh the image
    /// </summary>
    private void OnBindingsSettingChanged(Control control)
    {
      if ((control == mNumWriteLength) || (control == mNumReadLength))
      {
        if (SettingsPageService != null) // at design time, this is null
        {
          SettingsPageService.RefreshNavigationTree();
        }
        RefreshImage();
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Resizing changes the canvas width the drawings are built for, so they are rebuilt.
    /// </summary>
    private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
    {
      RefreshImage();
    }

    #endregion

    #region Public Methods

    public sealed override void RefreshGuiSettings()
    {
      mBindings.RefreshGuiSettings();

    }

    #endregion

    #region Private methods

    private void RefreshImage()
    {
      // The size-change handler can fire while InitializeComponent is still laying out the page,
      // before mCfg is assigned.
      if (mCfg == null)
      {
        return;
      }

      // Both canvases get the same width so the two drawings line up; a 600-pixel top canvas gives
      // 1200 units, the designer default.
      var width = mVectorCanvasTop.Width * 2;

      mVectorCanvasTop.CanvasWidth = width;
      mVectorCanvasBottom.CanvasWidth = width;

      // Write 2, read 2 gives a top drawing flagged true and a visible bottom drawing flagged
      // false. Write 3, read 0 or write 0, read 4 hides the bottom canvas, with the top flag true
      // or false respectively. A hidden bottom canvas keeps its previous drawing.
      mDrawingTop = new I2CFrameDrawing(mCfg, width, (mCfg.NumWriteBytes != 0));
      mVectorCanvasTop.DrawingDataSource = mDrawingTop;
      if (mCfg.NumWriteBytes > 0 && mCfg.NumReadBytes > 0)
      {
        mDrawingBottom = new I2CFrameDrawing(mCfg, width, false);
        mVectorCanvasBottom.DrawingDataSource = mDrawingBottom;
      }
      mVectorCanvasBottom.Visible = mCfg.NumWriteBytes > 0 && mCfg.NumReadBytes != 0;


      mVectorCanvasTop.Refresh();
      mVectorCanvasBottom.Refresh();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the two length fields, limited to 0 through 8 bytes, and the preview table with the
    /// top canvas in row 0 and the bottom one in row 1; only the top canvas has a SizeChanged
    /// handler.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageFrameI2C));
      this.mTitledGroupTop = new Vector.Common.Forms.TitledGroup();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.mNumReadLength = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.mNumWriteLength = new System.Windows.Forms.NumericUpDown();
      this.mGroupPreview = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.mVectorCanvasBottom = new ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas();
      this.mVectorCanvasTop = new ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas();
      this.mTitledGroupTop.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumReadLength)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumWriteLength)).BeginInit();
      this.mGroupPreview.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // mTitledGroupTop
      // 
      this.mTitledGroupTop.AutoSizeGroup = true;
      this.mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroupTop.Controls.Add(this.groupBox1);
      this.mTitledGroupTop.Controls.Add(this.mGroupPreview);
      resources.ApplyResources(this.mTitledGroupTop, "mTitledGroupTop");
      this.mTitledGroupTop.Image = null;
      this.mTitledGroupTop.Name = "mTitledGroupTop";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.mNumReadLength);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.mNumWriteLength);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mNumReadLength
      // 
      resources.ApplyResources(this.mNumReadLength, "mNumReadLength");
      this.mNumReadLength.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.mNumReadLength.Name = "mNumReadLength";
      this.mNumReadLength.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // mNumWriteLength
      // 
      resources.ApplyResources(this.mNumWriteLength, "mNumWriteLength");
      this.mNumWriteLength.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.mNumWriteLength.Name = "mNumWriteLength";
      this.mNumWriteLength.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
      // 
      // mGroupPreview
      // 
      resources.ApplyResources(this.mGroupPreview, "mGroupPreview");
      this.mGroupPreview.Controls.Add(this.tableLayoutPanel1);
      this.mGroupPreview.Name = "mGroupPreview";
      this.mGroupPreview.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.mVectorCanvasBottom, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.mVectorCanvasTop, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // mVectorCanvasBottom
      // 
      this.mVectorCanvasBottom.CanvasBorder = 0F;
      this.mVectorCanvasBottom.CanvasHeight = 140F;
      this.mVectorCanvasBottom.CanvasWidth = 1200F;
      resources.ApplyResources(this.mVectorCanvasBottom, "mVectorCanvasBottom");
      this.mVectorCanvasBottom.DrawingDataSource = null;
      this.mVectorCanvasBottom.IgnoreResizeEvents = true;
      this.mVectorCanvasBottom.Name = "mVectorCanvasBottom";
      // 
      // mVectorCanvasTop
      // 
      this.mVectorCanvasTop.CanvasBorder = 0F;
      this.mVectorCanvasTop.CanvasHeight = 140F;
      this.mVectorCanvasTop.CanvasWidth = 1200F;
      resources.ApplyResources(this.mVectorCanvasTop, "mVectorCanvasTop");
      this.mVectorCanvasTop.DrawingDataSource = null;
      this.mVectorCanvasTop.IgnoreResizeEvents = true;
      this.mVectorCanvasTop.Name = "mVectorCanvasTop";
      this.mVectorCanvasTop.SizeChanged += new System.EventHandler(this.OnMVectorCanvasSizeChanged);
      // 
      // SettingsPageFrameI2C
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.mTitledGroupTop);
      this.Name = "SettingsPageFrameI2C";
      this.mTitledGroupTop.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumReadLength)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumWriteLength)).EndInit();
      this.mGroupPreview.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private Vector.Common.Forms.TitledGroup mTitledGroupTop;
    private System.Windows.Forms.GroupBox mGroupPreview;
    private ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas mVectorCanvasTop;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown mNumWriteLength;
    private System.Windows.Forms.NumericUpDown mNumReadLength;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private VectorGraphics.Common.VectorCanvas mVectorCanvasBottom;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
  }
}
