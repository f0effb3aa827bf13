using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vector.Common.Forms;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Rs485
{
    internal partial class SettingsPageChannelRs485
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private TitledGroup mTitledGroup;
        private BetterComboBox mCbxChannels;
        private Label label13;
        private Label label4;
        private Label label3;
        private Label label5;
        private Label label1;
        private BetterComboBox mCbxBaudrate;
        private Label label6;
        private BetterComboBox mCbxParity;
        private Label label2;
        private BetterComboBox mCbxStopBits;
        private Label label8;
        private BetterComboBox mCbxDataBits;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private VectorCanvas mVectorCanvas;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageChannelRs485));
            this.mTitledGroup = new TitledGroup();
            this.groupBox2 = new GroupBox();
            this.mVectorCanvas = new VectorCanvas();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.mCbxStopBits = new BetterComboBox();
            this.label8 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.mCbxDataBits = new BetterComboBox();
            this.label5 = new Label();
            this.mCbxParity = new BetterComboBox();
            this.label6 = new Label();
            this.label1 = new Label();
            this.mCbxBaudrate = new BetterComboBox();
            this.mCbxChannels = new BetterComboBox();
            this.label13 = new Label();
            this.mTitledGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.groupBox2);
            this.mTitledGroup.Controls.Add(this.groupBox1);
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label13);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.mVectorCanvas);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // mVectorCanvas
            // 
            resources.ApplyResources(this.mVectorCanvas, "mVectorCanvas");
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 160F;
            this.mVectorCanvas.CanvasWidth = 900F;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.IgnoreResizeEvents = true;
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.SizeChanged += new System.EventHandler(this.OnMVectorCanvasSizeChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.mCbxStopBits);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.mCbxDataBits);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.mCbxParity);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mCbxBaudrate);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mCbxStopBits
            // 
            this.mCbxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxStopBits.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxStopBits, "mCbxStopBits");
            this.mCbxStopBits.MaximumValue = 0L;
            this.mCbxStopBits.MinimumValue = 0L;
            this.mCbxStopBits.Name = "mCbxStopBits";
            this.mCbxStopBits.SelectedIndexChanged += new System.EventHandler(this.OnMCbxStopBitsSelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mCbxDataBits
            // 
            this.mCbxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxDataBits.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxDataBits, "mCbxDataBits");
            this.mCbxDataBits.MaximumValue = 0L;
            this.mCbxDataBits.MinimumValue = 0L;
            this.mCbxDataBits.Name = "mCbxDataBits";
            this.mCbxDataBits.SelectedIndexChanged += new System.EventHandler(this.OnCbxDataBitsSelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mCbxParity
            // 
            this.mCbxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxParity.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxParity, "mCbxParity");
            this.mCbxParity.MaximumValue = 0L;
            this.mCbxParity.MinimumValue = 0L;
            this.mCbxParity.Name = "mCbxParity";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mCbxBaudrate
            // 
            this.mCbxBaudrate.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxBaudrate, "mCbxBaudrate");
            this.mCbxBaudrate.MaximumValue = 1000000L;
            this.mCbxBaudrate.MinimumValue = 50L;
            this.mCbxBaudrate.Name = "mCbxBaudrate";
            this.mCbxBaudrate.TextChanged += new System.EventHandler(this.OnCbxBaudrateTextChanged);
            // 
            // mCbxChannels
            // 
            this.mCbxChannels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.MaximumValue = 0L;
            this.mCbxChannels.MinimumValue = 0L;
            this.mCbxChannels.Name = "mCbxChannels";
            this.mCbxChannels.SelectedIndexChanged += new System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // SettingsPageChannelRs485
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelRs485";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
