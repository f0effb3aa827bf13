namespace JaldaNex.LIN.InteractiveScheduler.View
{
    partial class DebugForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNetworks = new System.Windows.Forms.Label();
            this.cbNetworks = new System.Windows.Forms.ComboBox();
            this.mNetworksBinding = new System.Windows.Forms.BindingSource(this.components);
            this.btnAddNetwork = new System.Windows.Forms.Button();
            this.btnRemoveNetwork = new System.Windows.Forms.Button();
            this.btnRemoveTable = new System.Windows.Forms.Button();
            this.btnAddTable = new System.Windows.Forms.Button();
            this.cbScheduleTables = new System.Windows.Forms.ComboBox();
            this.mTablesBinding = new System.Windows.Forms.BindingSource(this.components);
            this.lblScheduleTables = new System.Windows.Forms.Label();
            this.btnRemoveSlot = new System.Windows.Forms.Button();
            this.btnAddSlot = new System.Windows.Forms.Button();
            this.cbSlots = new System.Windows.Forms.ComboBox();
            this.mSlotsBinding = new System.Windows.Forms.BindingSource(this.components);
            this.lblScheduleSlots = new System.Windows.Forms.Label();
            this.btnRemoveNode = new System.Windows.Forms.Button();
            this.btnAddNode = new System.Windows.Forms.Button();
            this.cbNodes = new System.Windows.Forms.ComboBox();
            this.mNodesBinding = new System.Windows.Forms.BindingSource(this.components);
            this.lblNodes = new System.Windows.Forms.Label();
            this.btnRemoveFrame = new System.Windows.Forms.Button();
            this.btnAddFrame = new System.Windows.Forms.Button();
            this.cbFrames = new System.Windows.Forms.ComboBox();
            this.lblFrames = new System.Windows.Forms.Label();
            this.mFramesBinding = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mNetworksBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTablesBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSlotsBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNodesBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFramesBinding)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNetworks
            // 
            this.lblNetworks.AutoSize = true;
            this.lblNetworks.Location = new System.Drawing.Point(12, 16);
            this.lblNetworks.Name = "lblNetworks";
            this.lblNetworks.Size = new System.Drawing.Size(55, 13);
            this.lblNetworks.TabIndex = 4;
            this.lblNetworks.Text = "Networks:";
            // 
            // cbNetworks
            // 
            this.cbNetworks.DataSource = this.mNetworksBinding;
            this.cbNetworks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNetworks.FormattingEnabled = true;
            this.cbNetworks.Location = new System.Drawing.Point(104, 13);
            this.cbNetworks.Name = "cbNetworks";
            this.cbNetworks.Size = new System.Drawing.Size(300, 21);
            this.cbNetworks.TabIndex = 5;
            this.cbNetworks.SelectedValueChanged += new System.EventHandler(this.cbNetworks_SelectedValueChanged);
            // 
            // btnAddNetwork
            // 
            this.btnAddNetwork.Location = new System.Drawing.Point(410, 11);
            this.btnAddNetwork.Name = "btnAddNetwork";
            this.btnAddNetwork.Size = new System.Drawing.Size(85, 23);
            this.btnAddNetwork.TabIndex = 6;
            this.btnAddNetwork.Text = "Add network";
            this.btnAddNetwork.UseVisualStyleBackColor = true;
            this.btnAddNetwork.Click += new System.EventHandler(this.btnAddNetwork_Click);
            // 
            // btnRemoveNetwork
            // 
            this.btnRemoveNetwork.Location = new System.Drawing.Point(501, 11);
            this.btnRemoveNetwork.Name = "btnRemoveNetwork";
            this.btnRemoveNetwork.Size = new System.Drawing.Size(99, 23);
            this.btnRemoveNetwork.TabIndex = 7;
            this.btnRemoveNetwork.Text = "Remove network";
            this.btnRemoveNetwork.UseVisualStyleBackColor = true;
            this.btnRemoveNetwork.Click += new System.EventHandler(this.btnRemoveNetwork_Click);
            // 
            // btnRemoveTable
            // 
            this.btnRemoveTable.Location = new System.Drawing.Point(501, 94);
            this.btnRemoveTable.Name = "btnRemoveTable";
            this.btnRemoveTable.Size = new System.Drawing.Size(99, 23);
            this.btnRemoveTable.TabIndex = 11;
            this.btnRemoveTable.Text = "Remove table";
            this.btnRemoveTable.UseVisualStyleBackColor = true;
            this.btnRemoveTable.Click += new System.EventHandler(this.btnRemoveTable_Click);
            // 
            // btnAddTable
            // 
            this.btnAddTable.Location = new System.Drawing.Point(410, 94);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Size = new System.Drawing.Size(85, 23);
            this.btnAddTable.TabIndex = 10;
            this.btnAddTable.Text = "Add table";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // cbScheduleTables
            // 
            this.cbScheduleTables.DataSource = this.mTablesBinding;
            this.cbScheduleTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScheduleTables.FormattingEnabled = true;
            this.cbScheduleTables.Location = new System.Drawing.Point(144, 94);
            this.cbScheduleTables.Name = "cbScheduleTables";
            this.cbScheduleTables.Size = new System.Drawing.Size(260, 21);
            this.cbScheduleTables.TabIndex = 9;
            this.cbScheduleTables.SelectedValueChanged += new System.EventHandler(this.cbScheduleTables_SelectedValueChanged);
            // 
            // lblScheduleTables
            // 
            this.lblScheduleTables.AutoSize = true;
            this.lblScheduleTables.Location = new System.Drawing.Point(12, 99);
            this.lblScheduleTables.Name = "lblScheduleTables";
            this.lblScheduleTables.Size = new System.Drawing.Size(86, 13);
            this.lblScheduleTables.TabIndex = 8;
            this.lblScheduleTables.Text = "Schedule tables:";
            // 
            // btnRemoveSlot
            // 
            this.btnRemoveSlot.Location = new System.Drawing.Point(501, 121);
            this.btnRemoveSlot.Name = "btnRemoveSlot";
            this.btnRemoveSlot.Size = new System.Drawing.Size(99, 23);
            this.btnRemoveSlot.TabIndex = 15;
            this.btnRemoveSlot.Text = "Remove slot";
            this.btnRemoveSlot.UseVisualStyleBackColor = true;
            this.btnRemoveSlot.Click += new System.EventHandler(this.btnRemoveSlot_Click);
            // 
            // btnAddSlot
            // 
            this.btnAddSlot.Location = new System.Drawing.Point(410, 121);
            this.btnAddSlot.Name = "btnAddSlot";
            this.btnAddSlot.Size = new System.Drawing.Size(85, 23);
            this.btnAddSlot.TabIndex = 14;
            this.btnAddSlot.Text = "Add slot";
            this.btnAddSlot.UseVisualStyleBackColor = true;
            this.btnAddSlot.Click += new System.EventHandler(this.btnAddSlot_Click);
            // 
            // cbSlots
            // 
            this.cbSlots.DataSource = this.mSlotsBinding;
            this.cbSlots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSlots.FormattingEnabled = true;
            this.cbSlots.Location = new System.Drawing.Point(184, 121);
            this.cbSlots.Name = "cbSlots";
            this.cbSlots.Size = new System.Drawing.Size(220, 21);
            this.cbSlots.TabIndex = 13;
            this.cbSlots.SelectedValueChanged += new System.EventHandler(this.cbSlots_SelectedValueChanged);
            // 
            // lblScheduleSlots
            // 
            this.lblScheduleSlots.AutoSize = true;
            this.lblScheduleSlots.Location = new System.Drawing.Point(12, 126);
            this.lblScheduleSlots.Name = "lblScheduleSlots";
            this.lblScheduleSlots.Size = new System.Drawing.Size(79, 13);
            this.lblScheduleSlots.TabIndex = 12;
            this.lblScheduleSlots.Text = "Schedule slots:";
            // 
            // btnRemoveNode
            // 
            this.btnRemoveNode.Location = new System.Drawing.Point(501, 40);
            this.btnRemoveNode.Name = "btnRemoveNode";
            this.btnRemoveNode.Size = new System.Drawing.Size(99, 23);
            this.btnRemoveNode.TabIndex = 19;
            this.btnRemoveNode.Text = "Remove node";
            this.btnRemoveNode.UseVisualStyleBackColor = true;
            this.btnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
            // 
            // btnAddNode
            // 
            this.btnAddNode.Location = new System.Drawing.Point(410, 40);
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.Size = new System.Drawing.Size(85, 23);
            this.btnAddNode.TabIndex = 18;
            this.btnAddNode.Text = "Add node";
            this.btnAddNode.UseVisualStyleBackColor = true;
            this.btnAddNode.Click += new System.EventHandler(this.btnAddNode_Click);
            // 
            // cbNodes
            // 
            this.cbNodes.DataSource = this.mNodesBinding;
            this.cbNodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNodes.FormattingEnabled = true;
            this.cbNodes.Location = new System.Drawing.Point(144, 40);
            this.cbNodes.Name = "cbNodes";
            this.cbNodes.Size = new System.Drawing.Size(260, 21);
            this.cbNodes.TabIndex = 17;
            this.cbNodes.SelectedValueChanged += new System.EventHandler(this.cbNodes_SelectedValueChanged);
            // 
            // lblNodes
            // 
            this.lblNodes.AutoSize = true;
            this.lblNodes.Location = new System.Drawing.Point(12, 45);
            this.lblNodes.Name = "lblNodes";
            this.lblNodes.Size = new System.Drawing.Size(41, 13);
            this.lblNodes.TabIndex = 16;
            this.lblNodes.Text = "Nodes:";
            // 
            // btnRemoveFrame
            // 
            this.btnRemoveFrame.Location = new System.Drawing.Point(501, 67);
            this.btnRemoveFrame.Name = "btnRemoveFrame";
            this.btnRemoveFrame.Size = new System.Drawing.Size(99, 23);
            this.btnRemoveFrame.TabIndex = 23;
            this.btnRemoveFrame.Text = "Remove frame";
            this.btnRemoveFrame.UseVisualStyleBackColor = true;
            this.btnRemoveFrame.Click += new System.EventHandler(this.btnRemoveFrame_Click);
            // 
            // btnAddFrame
            // 
            this.btnAddFrame.Location = new System.Drawing.Point(410, 67);
            this.btnAddFrame.Name = "btnAddFrame";
            this.btnAddFrame.Size = new System.Drawing.Size(85, 23);
            this.btnAddFrame.TabIndex = 22;
            this.btnAddFrame.Text = "Add frame";
            this.btnAddFrame.UseVisualStyleBackColor = true;
            this.btnAddFrame.Click += new System.EventHandler(this.btnAddFrame_Click);
            // 
            // cbFrames
            // 
            this.cbFrames.DataSource = this.mFramesBinding;
            this.cbFrames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrames.FormattingEnabled = true;
            this.cbFrames.Location = new System.Drawing.Point(184, 67);
            this.cbFrames.Name = "cbFrames";
            this.cbFrames.Size = new System.Drawing.Size(220, 21);
            this.cbFrames.TabIndex = 21;
            this.cbFrames.SelectedValueChanged += new System.EventHandler(this.cbFrames_SelectedValueChanged);
            // 
            // lblFrames
            // 
            this.lblFrames.AutoSize = true;
            this.lblFrames.Location = new System.Drawing.Point(12, 72);
            this.lblFrames.Name = "lblFrames";
            this.lblFrames.Size = new System.Drawing.Size(44, 13);
            this.lblFrames.TabIndex = 20;
            this.lblFrames.Text = "Frames:";
            // 
            // DebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 149);
            this.Controls.Add(this.btnRemoveFrame);
            this.Controls.Add(this.btnAddFrame);
            this.Controls.Add(this.cbFrames);
            this.Controls.Add(this.lblFrames);
            this.Controls.Add(this.btnRemoveNode);
            this.Controls.Add(this.btnAddNode);
            this.Controls.Add(this.cbNodes);
            this.Controls.Add(this.lblNodes);
            this.Controls.Add(this.btnRemoveSlot);
            this.Controls.Add(this.btnAddSlot);
            this.Controls.Add(this.cbSlots);
            this.Controls.Add(this.lblScheduleSlots);
            this.Controls.Add(this.btnRemoveTable);
            this.Controls.Add(this.btnAddTable);
            this.Controls.Add(this.cbScheduleTables);
            this.Controls.Add(this.lblScheduleTables);
            this.Controls.Add(this.btnRemoveNetwork);
            this.Controls.Add(this.btnAddNetwork);
            this.Controls.Add(this.cbNetworks);
            this.Controls.Add(this.lblNetworks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DebugForm";
            this.Text = "DebugForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mNetworksBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTablesBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSlotsBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNodesBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFramesBinding)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblNetworks;
        private System.Windows.Forms.ComboBox cbNetworks;
        private System.Windows.Forms.Button btnAddNetwork;
        private System.Windows.Forms.Button btnRemoveNetwork;
        private System.Windows.Forms.Button btnRemoveTable;
        private System.Windows.Forms.Button btnAddTable;
        private System.Windows.Forms.ComboBox cbScheduleTables;
        private System.Windows.Forms.Label lblScheduleTables;
        private System.Windows.Forms.Button btnRemoveSlot;
        private System.Windows.Forms.Button btnAddSlot;
        private System.Windows.Forms.ComboBox cbSlots;
        private System.Windows.Forms.Label lblScheduleSlots;
        private System.Windows.Forms.BindingSource mNetworksBinding;
        private System.Windows.Forms.BindingSource mTablesBinding;
        private System.Windows.Forms.BindingSource mSlotsBinding;
        private System.Windows.Forms.Button btnRemoveNode;
        private System.Windows.Forms.Button btnAddNode;
        private System.Windows.Forms.ComboBox cbNodes;
        private System.Windows.Forms.Label lblNodes;
        private System.Windows.Forms.BindingSource mNodesBinding;

        private System.Windows.Forms.Button btnRemoveFrame;
        private System.Windows.Forms.Button btnAddFrame;
        private System.Windows.Forms.ComboBox cbFrames;
        private System.Windows.Forms.Label lblFrames;
        private System.Windows.Forms.BindingSource mFramesBinding;
    }
}
