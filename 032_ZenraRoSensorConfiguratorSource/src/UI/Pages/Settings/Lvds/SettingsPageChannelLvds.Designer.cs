namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Lvds
{
    partial class SettingsPageChannelLvds
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageChannelLvds));
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mCbxStopBits = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mCbxDataBits = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mCbxParity = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.mCbxBaudrate = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mVectorCanvas = new ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas();
            this.mCbxChannels = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.mTitledGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.groupBox1);
            this.mTitledGroup.Controls.Add(this.groupBox2);
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label13);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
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
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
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
            this.mCbxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxStopBits.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxStopBits, "mCbxStopBits");
            this.mCbxStopBits.MaximumValue = ((long)(0));
            this.mCbxStopBits.MinimumValue = ((long)(0));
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
            this.mCbxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxDataBits.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxDataBits, "mCbxDataBits");
            this.mCbxDataBits.MaximumValue = ((long)(0));
            this.mCbxDataBits.MinimumValue = ((long)(0));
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
            this.mCbxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxParity.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxParity, "mCbxParity");
            this.mCbxParity.MaximumValue = ((long)(0));
            this.mCbxParity.MinimumValue = ((long)(0));
            this.mCbxParity.Name = "mCbxParity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // mCbxBaudrate
            // 
            this.mCbxBaudrate.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxBaudrate, "mCbxBaudrate");
            this.mCbxBaudrate.MaximumValue = ((long)(1000000));
            this.mCbxBaudrate.MinimumValue = ((long)(50));
            this.mCbxBaudrate.Name = "mCbxBaudrate";
            this.mCbxBaudrate.TextChanged += new System.EventHandler(this.OnCbxBaudrateTextChanged);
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
            // mCbxChannels
            // 
            this.mCbxChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.MaximumValue = ((long)(0));
            this.mCbxChannels.MinimumValue = ((long)(0));
            this.mCbxChannels.Name = "mCbxChannels";
            this.mCbxChannels.SelectedIndexChanged += new System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // SettingsPageChannelLvds
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelLvds";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private UserControls.BetterComboBox mCbxChannels;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private UserControls.BetterComboBox mCbxBaudrate;
        private System.Windows.Forms.Label label6;
        private UserControls.BetterComboBox mCbxParity;
        private System.Windows.Forms.Label label2;
        private UserControls.BetterComboBox mCbxStopBits;
        private System.Windows.Forms.Label label8;
        private UserControls.BetterComboBox mCbxDataBits;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private VectorGraphics.Common.VectorCanvas mVectorCanvas;
    }
}
