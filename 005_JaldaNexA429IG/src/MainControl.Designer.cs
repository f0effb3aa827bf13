namespace JaldaNex.A429.IG
{
    public partial class MainControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            this.UpperToolbar = new System.Windows.Forms.ToolStrip();
            this.AddDatabaseFrameToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AddRawCANFrameToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UndoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RedoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SendItemColumnConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.SignalViewColumnConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.SuspendPayloadUpdatesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.WatchTimerSysVarChange = new System.Windows.Forms.Timer(this.components);
            this.UpperToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpperToolbar
            // 
            this.UpperToolbar.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.UpperToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddDatabaseFrameToolStripButton,
            this.AddRawCANFrameToolStripButton,
            this.DeleteToolStripButton,
            this.UndoToolStripButton,
            this.RedoToolStripButton,
            this.SendItemColumnConfigurationButton,
            this.SignalViewColumnConfigurationButton,
            this.SuspendPayloadUpdatesToolStripButton,
            this.toolStripDropDownButton1});
            resources.ApplyResources(this.UpperToolbar, "UpperToolbar");
            this.UpperToolbar.Name = "UpperToolbar";
            // 
            // AddDatabaseFrameToolStripButton
            // 
            this.AddDatabaseFrameToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddDatabaseFrameToolStripButton.Image = global::JaldaNex.A429.IG.Properties.Resources.SymbolicMessage;
            resources.ApplyResources(this.AddDatabaseFrameToolStripButton, "AddDatabaseFrameToolStripButton");
            this.AddDatabaseFrameToolStripButton.Name = "AddDatabaseFrameToolStripButton";
            this.AddDatabaseFrameToolStripButton.Click += new System.EventHandler(this.AddDatabaseFrameToolStripButton_Click);
            // 
            // AddRawCANFrameToolStripButton
            // 
            this.AddRawCANFrameToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddRawCANFrameToolStripButton.Image = global::JaldaNex.A429.IG.Properties.Resources.IDMessage;
            resources.ApplyResources(this.AddRawCANFrameToolStripButton, "AddRawCANFrameToolStripButton");
            this.AddRawCANFrameToolStripButton.Name = "AddRawCANFrameToolStripButton";
            this.AddRawCANFrameToolStripButton.Click += new System.EventHandler(this.AddRawCANFrameButton_Click);
            // 
            // DeleteToolStripButton
            // 
            this.DeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.DeleteToolStripButton, "DeleteToolStripButton");
            this.DeleteToolStripButton.Name = "DeleteToolStripButton";
            this.DeleteToolStripButton.Click += new System.EventHandler(this.DeleteToolStripButton_Click);
            // 
            // UndoToolStripButton
            // 
            this.UndoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndoToolStripButton.Image = global::JaldaNex.A429.IG.Properties.Resources.Undo;
            resources.ApplyResources(this.UndoToolStripButton, "UndoToolStripButton");
            this.UndoToolStripButton.Name = "UndoToolStripButton";
            this.UndoToolStripButton.Click += new System.EventHandler(this.UndoToolStripButton_Click);
            // 
            // RedoToolStripButton
            // 
            this.RedoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RedoToolStripButton.Image = global::JaldaNex.A429.IG.Properties.Resources.Redo;
            resources.ApplyResources(this.RedoToolStripButton, "RedoToolStripButton");
            this.RedoToolStripButton.Name = "RedoToolStripButton";
            this.RedoToolStripButton.Click += new System.EventHandler(this.RedoToolStripButton_Click);
            // 
            // SendItemColumnConfigurationButton
            // 
            this.SendItemColumnConfigurationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SendItemColumnConfigurationButton.Image = global::JaldaNex.A429.IG.Properties.Resources.ColumnViewMessage;
            this.SendItemColumnConfigurationButton.Name = "SendItemColumnConfigurationButton";
            resources.ApplyResources(this.SendItemColumnConfigurationButton, "SendItemColumnConfigurationButton");
            this.SendItemColumnConfigurationButton.Click += new System.EventHandler(this.ColumnConfigurationButton_Click);
            // 
            // SignalViewColumnConfigurationButton
            // 
            this.SignalViewColumnConfigurationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SignalViewColumnConfigurationButton.Image = global::JaldaNex.A429.IG.Properties.Resources.ColumnViewSignal;
            resources.ApplyResources(this.SignalViewColumnConfigurationButton, "SignalViewColumnConfigurationButton");
            this.SignalViewColumnConfigurationButton.Name = "SignalViewColumnConfigurationButton";
            this.SignalViewColumnConfigurationButton.Click += new System.EventHandler(this.SignalViewColumnConfigurationButton_Click);
            // 
            // SuspendPayloadUpdatesToolStripButton
            // 
            this.SuspendPayloadUpdatesToolStripButton.CheckOnClick = true;
            this.SuspendPayloadUpdatesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SuspendPayloadUpdatesToolStripButton.Image = global::JaldaNex.A429.IG.Properties.Resources.UpdateHalt;
            this.SuspendPayloadUpdatesToolStripButton.Name = "SuspendPayloadUpdatesToolStripButton";
            resources.ApplyResources(this.SuspendPayloadUpdatesToolStripButton, "SuspendPayloadUpdatesToolStripButton");
            this.SuspendPayloadUpdatesToolStripButton.Click += new System.EventHandler(this.SuspendPayloadUpdatesToolStripButton_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripMenuItem,
            this.exportSelectionToolStripMenuItem,
            this.exportAllToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::JaldaNex.A429.IG.Properties.Resources.arrowImportExport_16;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.DropDownOpening += new System.EventHandler(this.toolStripDropDownButton1_DropDownOpening);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportSelectionToolStripMenuItem
            // 
            this.exportSelectionToolStripMenuItem.Name = "exportSelectionToolStripMenuItem";
            resources.ApplyResources(this.exportSelectionToolStripMenuItem, "exportSelectionToolStripMenuItem");
            this.exportSelectionToolStripMenuItem.Click += new System.EventHandler(this.exportSelectionToolStripMenuItem_Click);
            // 
            // exportAllToolStripMenuItem
            // 
            this.exportAllToolStripMenuItem.Name = "exportAllToolStripMenuItem";
            resources.ApplyResources(this.exportAllToolStripMenuItem, "exportAllToolStripMenuItem");
            this.exportAllToolStripMenuItem.Click += new System.EventHandler(this.exportAllToolStripMenuItem_Click);
            // 
            // MainPanel
            // 
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // WatchTimerSysVarChange
            // 
            this.WatchTimerSysVarChange.Enabled = true;
            this.WatchTimerSysVarChange.Interval = 500;
            this.WatchTimerSysVarChange.Tick += new System.EventHandler(this.WatchTimerSysVarChange_Tick);
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.UpperToolbar);
            this.DoubleBuffered = true;
            this.Name = "MainControl";
            this.Enter += new System.EventHandler(this.MainControl_Enter);
            this.UpperToolbar.ResumeLayout(false);
            this.UpperToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip UpperToolbar;
        private System.Windows.Forms.ToolStripButton DeleteToolStripButton;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.ToolStripButton UndoToolStripButton;
        private System.Windows.Forms.ToolStripButton RedoToolStripButton;
        private System.Windows.Forms.ToolStripButton SendItemColumnConfigurationButton;
        private System.Windows.Forms.ToolStripButton AddDatabaseFrameToolStripButton;
        private System.Windows.Forms.ToolStripButton AddRawCANFrameToolStripButton;
        private System.Windows.Forms.ToolStripButton SignalViewColumnConfigurationButton;
        private System.Windows.Forms.ToolStripButton SuspendPayloadUpdatesToolStripButton;
        private System.Windows.Forms.Timer WatchTimerSysVarChange;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportAllToolStripMenuItem;
    }
}
