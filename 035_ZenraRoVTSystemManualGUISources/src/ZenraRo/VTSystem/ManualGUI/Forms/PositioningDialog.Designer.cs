namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    partial class PositioningDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog.RackView mRackView;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblUnassignedModules;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.PictureBox pbWarning;
        private DevComponents.DotNetBar.ButtonX btnAddRack;
        private DevComponents.DotNetBar.ButtonItem btnAddRack6;
        private DevComponents.DotNetBar.ButtonItem btnAddRack12;
        private System.Windows.Forms.Button btnAddModule;
        private System.Windows.Forms.CheckBox chkFlipRacks;
        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.General.BorderPanel borderPanel1;
        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.General.Headline headline1;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositioningDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAddRack = new DevComponents.DotNetBar.ButtonX();
            this.btnAddRack6 = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddRack12 = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddModule = new System.Windows.Forms.Button();
            this.borderPanel1 = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.General.BorderPanel();
            this.lblUnassignedModules = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.chkFlipRacks = new System.Windows.Forms.CheckBox();
            this.headline1 = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.General.Headline();
            this.mRackView = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog.RackView();
            this.borderPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRackView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAddRack
            // 
            resources.ApplyResources(this.btnAddRack, "btnAddRack");
            this.btnAddRack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddRack.AutoExpandOnClick = true;
            this.btnAddRack.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAddRack.Name = "btnAddRack";
            this.btnAddRack.SplitButton = true;
            this.btnAddRack.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnAddRack.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAddRack6,
            this.btnAddRack12});
            this.btnAddRack.ThemeAware = true;
            // 
            // btnAddRack6
            // 
            resources.ApplyResources(this.btnAddRack6, "btnAddRack6");
            this.btnAddRack6.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAddRack6.ForeColor = System.Drawing.Color.Black;
            this.btnAddRack6.Name = "btnAddRack6";
            this.btnAddRack6.ThemeAware = true;
            this.btnAddRack6.Click += new System.EventHandler(this.btnAddRack6_Click);
            // 
            // btnAddRack12
            // 
            resources.ApplyResources(this.btnAddRack12, "btnAddRack12");
            this.btnAddRack12.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAddRack12.ForeColor = System.Drawing.Color.Black;
            this.btnAddRack12.Name = "btnAddRack12";
            this.btnAddRack12.ThemeAware = true;
            this.btnAddRack12.Click += new System.EventHandler(this.btnAddRack12_Click);
            // 
            // btnAddModule
            // 
            resources.ApplyResources(this.btnAddModule, "btnAddModule");
            this.btnAddModule.Name = "btnAddModule";
            this.btnAddModule.UseVisualStyleBackColor = true;
            this.btnAddModule.Click += new System.EventHandler(this.btnAddModule_Click);
            // 
            // borderPanel1
            // 
            resources.ApplyResources(this.borderPanel1, "borderPanel1");
            this.borderPanel1.BackColor = System.Drawing.Color.White;
            this.borderPanel1.Controls.Add(this.lblUnassignedModules);
            this.borderPanel1.Controls.Add(this.pbWarning);
            this.borderPanel1.Controls.Add(this.chkFlipRacks);
            this.borderPanel1.Controls.Add(this.headline1);
            this.borderPanel1.Controls.Add(this.mRackView);
            this.borderPanel1.Name = "borderPanel1";
            // 
            // lblUnassignedModules
            // 
            resources.ApplyResources(this.lblUnassignedModules, "lblUnassignedModules");
            this.lblUnassignedModules.Name = "lblUnassignedModules";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconWarning;
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // chkFlipRacks
            // 
            resources.ApplyResources(this.chkFlipRacks, "chkFlipRacks");
            this.chkFlipRacks.Name = "chkFlipRacks";
            this.chkFlipRacks.UseVisualStyleBackColor = true;
            // 
            // headline1
            // 
            resources.ApplyResources(this.headline1, "headline1");
            this.headline1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.headline1.Name = "headline1";
            // 
            // mRackView
            // 
            resources.ApplyResources(this.mRackView, "mRackView");
            this.mRackView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mRackView.Name = "mRackView";
            this.mRackView.TabStop = false;
            // 
            // PositioningDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.borderPanel1);
            this.Controls.Add(this.btnAddModule);
            this.Controls.Add(this.btnAddRack);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "PositioningDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Shown += new System.EventHandler(this.PositioningDialog_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PositioningDialog_HelpRequested);
            this.borderPanel1.ResumeLayout(false);
            this.borderPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRackView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
