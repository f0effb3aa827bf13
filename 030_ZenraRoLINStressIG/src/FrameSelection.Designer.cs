namespace ZenraRo.LIN.StressIG
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using JaldaNex;
    using JaldaNex.LIN;
    using JaldaNex.DatabaseUtils;
    using COMdbLib;

    internal class FrameSelection : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TreeView treeViewFrame;
        private System.Windows.Forms.CheckBox checkBoxOverride;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        // added members
        private DiagnosticDataGrid mDiagGrid;
        private StressEntryData mHostEntry;
        private ReconfCommandType mReconfType = ReconfCommandType.UnknownCommand;

        private System.Windows.Forms.TreeNode mCurrentNode;
        private Vector.COMdbLib.ILINSlaveNode mSlaveNode;
        private NodeProtocolVersion mNodeProtoVersion;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FrameSelection(DiagnosticDataGrid diagGrid)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        
            mDiagGrid = diagGrid;

            // additional changes in the dialog: signalize new NAD, frame ID, or message ID
            mHostEntry = diagGrid.Tag as StressEntryData;
            if (mHostEntry == null)
            {
                throw new System.ApplicationException("Inconsistent state. Entry data is obligatory");
            }
            mReconfType = mDiagGrid.GetReconfCommandType();

            this.Icon = ZenraRo.LIN.StressIG.ResourcesIG.IconWindow;
            this.FillTreeView();

            // enable "set new ID" always
            checkBoxOverride.Checked = true;

            // make initially disabled, since no frame is selected
            buttonOK.Enabled = false;
        }

        private void FillTreeView()
        {
            // create the image list
            this.treeViewFrame.ImageList = new System.Windows.Forms.ImageList();
            this.treeViewFrame.ImageList.Images.Add(ZenraRo.LIN.StressIG.ResourcesIG.IconNode);
            this.treeViewFrame.ImageList.Images.Add(ZenraRo.LIN.StressIG.ResourcesIG.IconFrameMsg);
            this.treeViewFrame.ImageList.Images.Add(ZenraRo.LIN.StressIG.ResourcesIG.IconFrameEventTrig);

            string hostNodeName = mDiagGrid.NAD2String(mHostEntry.Frame.RawSettings.DataBytes[0], false);
            this.treeViewFrame.Nodes.Add(hostNodeName);
            System.Windows.Forms.TreeNode rootNode = treeViewFrame.Nodes[0];

            // receive the node protocol version for the current id
            mNodeProtoVersion = mDiagGrid.GetNodeProtocolVersionForConfiguredNAD(mHostEntry.Frame.RawSettings.DataBytes[0]);

            ChannelData hChannelData = mHostEntry.GetChannelData();
            if (hChannelData != null)
            {
                Vector.COMdbLib.ILINBus hLINBus = hChannelData.LINBus;
                if (hLINBus != null)
                {
                    // search for the configured NAD
                    Vector.COMdbLib.ILINSlaveNode hSlaveNode = hLINBus.LINSlaveNodes.GetLINSlaveNodeByName(hostNodeName);
                    if (hSlaveNode != null)
                    {
                        this.mSlaveNode = hSlaveNode;
                        foreach (Vector.COMdbLib.IConfigurableFrame cfgFrame in hSlaveNode.ConfigurableFrames)
                        {
                            // add the frames
                            AddFrame(rootNode, cfgFrame, mNodeProtoVersion);
                        }
                    }
                }
            }

            this.treeViewFrame.ExpandAll();
        }

        private void AddFrame(System.Windows.Forms.TreeNode parentNode, Vector.COMdbLib.IConfigurableFrame cfgFrame, NodeProtocolVersion version)
        {
            string displayText = cfgFrame.LINFrame.Name;
            if (version == NodeProtocolVersion.LIN_2_0)
            {
                uint msgId = 0xFFFF;
                cfgFrame.GetMessageID(ref msgId);
                displayText += " (" + Strings.STR_DIAG_DIALOG_FRAME_ID + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(cfgFrame.LINFrame.ID) + ", " +
                               Strings.STR_DIAG_DIALOG_MSG_ID   + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText((ushort)msgId)      + ")";
            }
            else if (version == NodeProtocolVersion.LIN_2_1_And_Higher)
            {
                displayText += " (" + Strings.STR_DIAG_DIALOG_FRAME_ID + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(cfgFrame.LINFrame.ID) + ", " +
                               Strings.STR_DIAG_DIALOG_POSITION_INDEX          + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(cfgFrame.PositionIndex)           + ")";
            }

            parentNode.Nodes.Add(displayText);
            parentNode.Nodes[parentNode.Nodes.Count-1].ImageIndex         = (cfgFrame.LINFrame.FrameType == Vector.COMdbLib.LINFrameType.linFrameTypeEvent) ? 2 : 1;
            parentNode.Nodes[parentNode.Nodes.Count-1].SelectedImageIndex = (cfgFrame.LINFrame.FrameType == Vector.COMdbLib.LINFrameType.linFrameTypeEvent) ? 2 : 1;
            parentNode.Nodes[parentNode.Nodes.Count-1].Tag                = cfgFrame;
        }

        private bool ApplySelection()
        {
            Vector.COMdbLib.IConfigurableFrame selCfgFrame = null;
            RawData raw = mHostEntry.Frame.RawSettings;

            if (mSlaveNode == null || mCurrentNode == null || mCurrentNode.Tag == null || 
               (selCfgFrame = (mCurrentNode.Tag as Vector.COMdbLib.IConfigurableFrame)) == null)
            {
                return false;
            }

            bool OnlyCorrectPID = (checkBoxOverride.Enabled == false || (checkBoxOverride.Enabled && !checkBoxOverride.Checked));

            // distinguish between message ID and position index
            uint msgIdOrPosIdx = 0xFFFF;
            if (mNodeProtoVersion == NodeProtocolVersion.LIN_2_0)
            {
                selCfgFrame.GetMessageID(ref msgIdOrPosIdx);

            }
            else
            {
                msgIdOrPosIdx  = selCfgFrame.PositionIndex;
            }

            // split short value
            ushort newmidpi = (ushort)msgIdOrPosIdx; 
            byte midpi1 = 0;
            byte midpi2 = 0;
            DiagnosticDataGrid.Short2Bytes(newmidpi, out midpi1, out midpi2);

            switch (mReconfType)
            {
            case ReconfCommandType.AssignFrameID:
                raw.ModifyDatabyteValue(5, midpi1);
                raw.ModifyDatabyteValue(6, midpi2);

                if (!OnlyCorrectPID)
                {
                    raw.ModifyDatabyteValue(7, HeaderData.FrameId2PID((int)selCfgFrame.LINFrame.ID));
                }
                break;

            case ReconfCommandType.AssignFrameIDRange:
                raw.ModifyDatabyteValue(3, midpi1);
                if (!OnlyCorrectPID)
                {
                    foreach (Vector.COMdbLib.IConfigurableFrame crFrame in mSlaveNode.ConfigurableFrames)
                    {
                        if (crFrame.PositionIndex >= selCfgFrame.PositionIndex && crFrame.PositionIndex <= selCfgFrame.PositionIndex+3)
                        {
                            // take over the config
                            raw.ModifyDatabyteValue((int)(crFrame.PositionIndex - selCfgFrame.PositionIndex) + 4, HeaderData.FrameId2PID((int)crFrame.LINFrame.ID));
                        }
                    }
                }
                break;

            case ReconfCommandType.ReadByID_16_31_Pos:
                raw.ModifyDatabyteValue(3, midpi1);
                raw.ModifyDatabyteValue(4, midpi2);

                if (!OnlyCorrectPID)
                {
                    raw.ModifyDatabyteValue(5, HeaderData.FrameId2PID((int)selCfgFrame.LINFrame.ID));
                }
                break;

            default:
                return false;
            }

            return true;
        }

        private void OnOK()
        {
            if (ApplySelection())
            {
                this.DialogResult = DialogResult.OK;
                mDiagGrid.InvalidateData();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            OnOK();
        }

        private void treeViewFrame_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.buttonOK.Enabled)
            {
                OnOK();
            }
        }

        private void treeViewFrame_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e == null || e.Node == null)
            {
                return;
            }
            mCurrentNode = e.Node;

            // only enable in case of a valid frame instance is selected
            buttonOK.Enabled = (e.Node.Tag != null && e.Node.Tag is Vector.COMdbLib.IConfigurableFrame);
        }

        /// <summary>
        ///  Shows the online-help.
        /// </summary>
        private void FrameSelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagFrameSelection);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameSelection));
            this.treeViewFrame = new System.Windows.Forms.TreeView();
            this.checkBoxOverride = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeViewFrame
            // 
            resources.ApplyResources(this.treeViewFrame, "treeViewFrame");
            this.treeViewFrame.Name = "treeViewFrame";
            this.treeViewFrame.DoubleClick += new System.EventHandler(this.treeViewFrame_DoubleClick);
            this.treeViewFrame.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFrame_AfterSelect);
            // 
            // checkBoxOverride
            // 
            resources.ApplyResources(this.checkBoxOverride, "checkBoxOverride");
            this.checkBoxOverride.Checked = true;
            this.checkBoxOverride.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverride.Name = "checkBoxOverride";
            this.checkBoxOverride.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FrameSelection
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxOverride);
            this.Controls.Add(this.treeViewFrame);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrameSelection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrameSelection_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
