using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldaNex.IP.NetworkStack
{
    partial class NetworkStackDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button mCancel_btn;
        private System.Windows.Forms.Button mHelp_btn;
        private System.Windows.Forms.Button mOK_btn;
        private System.Windows.Forms.Panel mConfig_Panel;
        private TreeView mNode_tree;
        private System.Windows.Forms.ImageList TreeView_imageList;
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkStackDialog));
            this.mCancel_btn = new System.Windows.Forms.Button();
            this.mHelp_btn = new System.Windows.Forms.Button();
            this.mOK_btn = new System.Windows.Forms.Button();
            this.mConfig_Panel = new System.Windows.Forms.Panel();
            this.mNode_tree = new System.Windows.Forms.TreeView();
            this.TreeView_imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // mCancel_btn
            // 
            resources.ApplyResources(this.mCancel_btn, "mCancel_btn");
            this.mCancel_btn.CausesValidation = false;
            this.mCancel_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel_btn.Name = "mCancel_btn";
            this.mCancel_btn.UseVisualStyleBackColor = true;
            this.mCancel_btn.Click += new System.EventHandler(this.mCancel_btn_Click);
            // 
            // mHelp_btn
            // 
            resources.ApplyResources(this.mHelp_btn, "mHelp_btn");
            this.mHelp_btn.CausesValidation = false;
            this.mHelp_btn.Name = "mHelp_btn";
            this.mHelp_btn.UseVisualStyleBackColor = true;
            this.mHelp_btn.Click += new System.EventHandler(this.mHelp_Click);
            // 
            // mOK_btn
            // 
            resources.ApplyResources(this.mOK_btn, "mOK_btn");
            this.mOK_btn.CausesValidation = false;
            this.mOK_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK_btn.Name = "mOK_btn";
            this.mOK_btn.UseVisualStyleBackColor = true;
            this.mOK_btn.Click += new System.EventHandler(this.mOK_btn_Click);
            // 
            // mConfig_Panel
            // 
            resources.ApplyResources(this.mConfig_Panel, "mConfig_Panel");
            this.mConfig_Panel.BackColor = System.Drawing.SystemColors.Window;
            this.mConfig_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mConfig_Panel.Name = "mConfig_Panel";
            // 
            // mNode_tree
            // 
            resources.ApplyResources(this.mNode_tree, "mNode_tree");
            this.mNode_tree.CausesValidation = false;
            this.mNode_tree.HideSelection = false;
            this.mNode_tree.ImageList = this.TreeView_imageList;
            this.mNode_tree.Name = "mNode_tree";
            this.mNode_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mNode_tree_AfterSelect);
            // 
            // TreeView_imageList
            // 
            this.TreeView_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeView_imageList.ImageStream")));
            this.TreeView_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeView_imageList.Images.SetKeyName(0, "nodeEthernet.ico");
            this.TreeView_imageList.Images.SetKeyName(1, "networkEthernet.ico");
            this.TreeView_imageList.Images.SetKeyName(2, "gatewayEthernet.ico");
            this.TreeView_imageList.Images.SetKeyName(3, "ECUEthernet.ico");
            this.TreeView_imageList.Images.SetKeyName(4, "IPNetworkStacks.ico");
            // 
            // NetworkStackDialog
            // 
            this.AcceptButton = this.mOK_btn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mCancel_btn;
            this.Controls.Add(this.mNode_tree);
            this.Controls.Add(this.mConfig_Panel);
            this.Controls.Add(this.mOK_btn);
            this.Controls.Add(this.mHelp_btn);
            this.Controls.Add(this.mCancel_btn);
            this.Name = "NetworkStackDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NetworkStackDialog_HelpRequested);
            this.ResumeLayout(false);
        }

        public static bool IsCANalyzer { get; private set; }

    }
}
