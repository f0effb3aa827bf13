namespace JaldaNex.IP.NetworkStack
{
	partial class NetworkStackSelectPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkStackSelectPage));
            this.mWindowStackButton = new System.Windows.Forms.RadioButton();
            this.mCANoeStackButton = new System.Windows.Forms.RadioButton();
            this.mStackGroupCANoe = new Vector.Common.Forms.TitledGroup();
            this.mCANoeStackSelectOS_btn = new System.Windows.Forms.RadioButton();
            this.mCANoeStackSelectCANoe_btn = new System.Windows.Forms.RadioButton();
            this.mStackGroup = new Vector.Common.Forms.TitledGroup();
            this.mNodeStackButton = new System.Windows.Forms.RadioButton();
            this.mInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mStackGroupCANoe.SuspendLayout();
            this.mStackGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mWindowStackButton
            // 
            resources.ApplyResources(this.mWindowStackButton, "mWindowStackButton");
            this.mInfoProvider.SetError(this.mWindowStackButton, resources.GetString("mWindowStackButton.Error"));
            this.mInfoProvider.SetIconAlignment(this.mWindowStackButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mWindowStackButton.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mWindowStackButton, ((int)(resources.GetObject("mWindowStackButton.IconPadding"))));
            this.mWindowStackButton.Name = "mWindowStackButton";
            this.mWindowStackButton.TabStop = true;
            this.mWindowStackButton.UseVisualStyleBackColor = true;
            this.mWindowStackButton.CheckedChanged += new System.EventHandler(this.OnWindowsStackChecked);
            // 
            // mCANoeStackButton
            // 
            resources.ApplyResources(this.mCANoeStackButton, "mCANoeStackButton");
            this.mInfoProvider.SetError(this.mCANoeStackButton, resources.GetString("mCANoeStackButton.Error"));
            this.mInfoProvider.SetIconAlignment(this.mCANoeStackButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCANoeStackButton.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mCANoeStackButton, ((int)(resources.GetObject("mCANoeStackButton.IconPadding"))));
            this.mCANoeStackButton.Name = "mCANoeStackButton";
            this.mCANoeStackButton.TabStop = true;
            this.mCANoeStackButton.UseVisualStyleBackColor = true;
            this.mCANoeStackButton.CheckedChanged += new System.EventHandler(this.OnCANwinStackChecked);
            // 
            // mStackGroupCANoe
            // 
            resources.ApplyResources(this.mStackGroupCANoe, "mStackGroupCANoe");
            this.mStackGroupCANoe.AllowDrop = true;
            this.mStackGroupCANoe.AutoSizeGroup = true;
            this.mStackGroupCANoe.BackColor = System.Drawing.SystemColors.Window;
            this.mStackGroupCANoe.Controls.Add(this.mCANoeStackSelectOS_btn);
            this.mStackGroupCANoe.Controls.Add(this.mCANoeStackSelectCANoe_btn);
            this.mInfoProvider.SetError(this.mStackGroupCANoe, resources.GetString("mStackGroupCANoe.Error"));
            this.mInfoProvider.SetIconAlignment(this.mStackGroupCANoe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mStackGroupCANoe.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mStackGroupCANoe, ((int)(resources.GetObject("mStackGroupCANoe.IconPadding"))));
            this.mStackGroupCANoe.Image = null;
            this.mStackGroupCANoe.Name = "mStackGroupCANoe";
            // 
            // mCANoeStackSelectOS_btn
            // 
            resources.ApplyResources(this.mCANoeStackSelectOS_btn, "mCANoeStackSelectOS_btn");
            this.mInfoProvider.SetError(this.mCANoeStackSelectOS_btn, resources.GetString("mCANoeStackSelectOS_btn.Error"));
            this.mInfoProvider.SetIconAlignment(this.mCANoeStackSelectOS_btn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCANoeStackSelectOS_btn.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mCANoeStackSelectOS_btn, ((int)(resources.GetObject("mCANoeStackSelectOS_btn.IconPadding"))));
            this.mCANoeStackSelectOS_btn.Name = "mCANoeStackSelectOS_btn";
            this.mCANoeStackSelectOS_btn.TabStop = true;
            this.mCANoeStackSelectOS_btn.UseVisualStyleBackColor = true;
            this.mCANoeStackSelectOS_btn.CheckedChanged += new System.EventHandler(this.mCANoeStackSelectOS_btn_CheckedChanged);
            // 
            // mCANoeStackSelectCANoe_btn
            // 
            resources.ApplyResources(this.mCANoeStackSelectCANoe_btn, "mCANoeStackSelectCANoe_btn");
            this.mInfoProvider.SetError(this.mCANoeStackSelectCANoe_btn, resources.GetString("mCANoeStackSelectCANoe_btn.Error"));
            this.mInfoProvider.SetIconAlignment(this.mCANoeStackSelectCANoe_btn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCANoeStackSelectCANoe_btn.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mCANoeStackSelectCANoe_btn, ((int)(resources.GetObject("mCANoeStackSelectCANoe_btn.IconPadding"))));
            this.mCANoeStackSelectCANoe_btn.Name = "mCANoeStackSelectCANoe_btn";
            this.mCANoeStackSelectCANoe_btn.TabStop = true;
            this.mCANoeStackSelectCANoe_btn.UseVisualStyleBackColor = true;
            this.mCANoeStackSelectCANoe_btn.CheckedChanged += new System.EventHandler(this.mCANoeStackSelectCANoe_btn_CheckedChanged);
            // 
            // mStackGroup
            // 
            resources.ApplyResources(this.mStackGroup, "mStackGroup");
            this.mStackGroup.AllowDrop = true;
            this.mStackGroup.AutoSizeGroup = true;
            this.mStackGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mStackGroup.Controls.Add(this.mNodeStackButton);
            this.mStackGroup.Controls.Add(this.mCANoeStackButton);
            this.mStackGroup.Controls.Add(this.mWindowStackButton);
            this.mInfoProvider.SetError(this.mStackGroup, resources.GetString("mStackGroup.Error"));
            this.mInfoProvider.SetIconAlignment(this.mStackGroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mStackGroup.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mStackGroup, ((int)(resources.GetObject("mStackGroup.IconPadding"))));
            this.mStackGroup.Image = null;
            this.mStackGroup.Name = "mStackGroup";
            // 
            // mNodeStackButton
            // 
            resources.ApplyResources(this.mNodeStackButton, "mNodeStackButton");
            this.mInfoProvider.SetError(this.mNodeStackButton, resources.GetString("mNodeStackButton.Error"));
            this.mInfoProvider.SetIconAlignment(this.mNodeStackButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mNodeStackButton.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this.mNodeStackButton, ((int)(resources.GetObject("mNodeStackButton.IconPadding"))));
            this.mNodeStackButton.Name = "mNodeStackButton";
            this.mNodeStackButton.TabStop = true;
            this.mNodeStackButton.UseVisualStyleBackColor = true;
            this.mNodeStackButton.CheckedChanged += new System.EventHandler(this.OnNodeStackChecked);
            // 
            // mInfoProvider
            // 
            this.mInfoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mInfoProvider.ContainerControl = this;
            resources.ApplyResources(this.mInfoProvider, "mInfoProvider");
            // 
            // NetworkStackSelectPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mStackGroupCANoe);
            this.Controls.Add(this.mStackGroup);
            this.mInfoProvider.SetError(this, resources.GetString("$this.Error"));
            this.mInfoProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.mInfoProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "NetworkStackSelectPage";
            this.mStackGroupCANoe.ResumeLayout(false);
            this.mStackGroupCANoe.PerformLayout();
            this.mStackGroup.ResumeLayout(false);
            this.mStackGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion


        private Vector.Common.Forms.TitledGroup mStackGroupCANoe;
        private Vector.Common.Forms.TitledGroup mStackGroup;
		private System.Windows.Forms.RadioButton mWindowStackButton;
		private System.Windows.Forms.RadioButton mCANoeStackButton;
		private System.Windows.Forms.RadioButton mNodeStackButton;
		private System.Windows.Forms.RadioButton mCANoeStackSelectOS_btn;
        private System.Windows.Forms.RadioButton mCANoeStackSelectCANoe_btn;
        private System.Windows.Forms.ErrorProvider mInfoProvider;




	}
}
