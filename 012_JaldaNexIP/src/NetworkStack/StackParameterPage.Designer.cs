namespace JaldaNex.IP.NetworkStack
{
    partial class StackParameterPage
    {
    	/// <summary> 
    	/// Required designer variable.
    	/// </summary>
    	private System.ComponentModel.IContainer components = null;

    	/// <summary> 
    	/// Clean up any resources being used.
    	/// </summary>
    	protected override void Dispose(bool disposing)
    	{
    		if (disposing && (components != null))
    		{
    			components.Dispose();
    		}
    		base.Dispose(disposing);
    	}

		/// <summary>
		/// Die InitializeComponents-Methode ist für Design Time-Support erforderlich.
		/// Verwenden Sie nicht den Code-Editor, um den Inhalt der 
		/// Methode zu ändern.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StackParameterPage));
            this.tcpParameterGroup = new Vector.Common.Forms.TitledGroup();
            this.mTcpDelayedAck = new System.Windows.Forms.CheckBox();
            this.mRoutingGroup = new Vector.Common.Forms.TitledGroup();
            this.mRoutingCheckBox = new System.Windows.Forms.CheckBox();
            this.tcpParameterGroup.SuspendLayout();
            this.mRoutingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcpParameterGroup
            // 
            resources.ApplyResources(this.tcpParameterGroup, "tcpParameterGroup");
            this.tcpParameterGroup.AutoSizeGroup = true;
            this.tcpParameterGroup.BackColor = System.Drawing.SystemColors.Window;
            this.tcpParameterGroup.Controls.Add(this.mTcpDelayedAck);
            this.tcpParameterGroup.Image = null;
            this.tcpParameterGroup.Name = "tcpParameterGroup";
            // 
            // mTcpDelayedAck
            // 
            resources.ApplyResources(this.mTcpDelayedAck, "mTcpDelayedAck");
            this.mTcpDelayedAck.Name = "mTcpDelayedAck";
            this.mTcpDelayedAck.UseVisualStyleBackColor = true;
            // 
            // mRoutingGroup
            // 
            resources.ApplyResources(this.mRoutingGroup, "mRoutingGroup");
            this.mRoutingGroup.AllowDrop = true;
            this.mRoutingGroup.AutoSizeGroup = true;
            this.mRoutingGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mRoutingGroup.Controls.Add(this.mRoutingCheckBox);
            this.mRoutingGroup.Image = null;
            this.mRoutingGroup.Name = "mRoutingGroup";
            // 
            // mRoutingCheckBox
            // 
            resources.ApplyResources(this.mRoutingCheckBox, "mRoutingCheckBox");
            this.mRoutingCheckBox.Name = "mRoutingCheckBox";
            this.mRoutingCheckBox.UseVisualStyleBackColor = true;
            // 
            // StackParameterPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mRoutingGroup);
            this.Controls.Add(this.tcpParameterGroup);
            this.Name = "StackParameterPage";
            this.tcpParameterGroup.ResumeLayout(false);
            this.tcpParameterGroup.PerformLayout();
            this.mRoutingGroup.ResumeLayout(false);
            this.mRoutingGroup.PerformLayout();
            this.ResumeLayout(false);

		}

        private Vector.Common.Forms.TitledGroup tcpParameterGroup;
        private System.Windows.Forms.CheckBox mTcpDelayedAck;
        private Vector.Common.Forms.TitledGroup mRoutingGroup;
        private System.Windows.Forms.CheckBox mRoutingCheckBox;
    }
}
