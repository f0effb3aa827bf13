/*
 * Shows a modal dialog where the user picks a predefined diagnostic reconfiguration command, then
 * writes that command's PCI and SID bytes into the raw data of the frame attached to a diagnostic
 * grid. The constructor reads the entry data from the grid's Tag. It then fills a tree with
 * commands, filtered by the frame kind (master request or slave response) and by what the grid
 * supports. Selecting a command node stores it and enables OK. OK or a double-click applies the
 * selection and refreshes the grid, or keeps the dialog open if nothing was applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenraRo.Diagnostic;

namespace ZenraRo.LIN.StressIG
{
    internal class CommandSelection : Form
    {
        DiagnosticDataGrid mDiagGrid;
        TreeNode mCurrentNode;
        StressEntryData mHostEntry;

        private IContainer components;
        private TreeView treeViewReconf;
        private Button buttonOK;
        private Button buttonCancel;

        public CommandSelection(DiagnosticDataGrid diagGrid)
        {
            InitializeComponent();
            this.mDiagGrid = diagGrid;

            // The grid's Tag must hold a StressEntryData; otherwise construction throws
            // ApplicationException before the tree is built.
            mHostEntry = diagGrid.Tag as StressEntryData;
            if (mHostEntry == null)
            {
                throw new System.ApplicationException("Inconsistent state. Entry data is obligatory");
            }
            
            FillTreeView();
            // OK stays disabled until a node carrying a command tag is selected.
            this.buttonOK.Enabled = false;
        }
        private void FillTreeView()
        {
            this.Icon = ResourcesIG.IconWindow;
            this.treeViewReconf.ImageList = new ImageList();
            this.treeViewReconf.ImageList.Images.Add(ResourcesIG.IconPredfCmd);

            // A single untagged root holds every command node.
            this.treeViewReconf.Nodes.Add(Strings.STR_DIAG_DIALOG_COMMANDS);
            TreeNode rootNode = this.treeViewReconf.Nodes[0];

            // Frames with any other id get an empty root, so nothing can be chosen.
            if (mHostEntry.Frame.Id == (int)FrameID.MsterReq)
            {
                // Tries every enum value below UnknownCommand, which relies on the command values
                // running from zero up to UnknownCommand.
                for (int i = 0; i < (int)ReconfCommandType.UnknownCommand; ++i)
                {
                    if (DiagAuxData.IsConfigRequest((ReconfCommandType)i))
                    {
                        AddPredefinedCommand((ReconfCommandType)i);
                    }
                }
            }
            else if (mHostEntry.Frame.Id == (int)FrameID.SlaveResp)
            {
                for (int i = 0; i < (int)ReconfCommandType.UnknownCommand; ++i)
                {
                    if (DiagAuxData.IsConfigResponse((ReconfCommandType)i))
                    {
                        AddPredefinedCommand((ReconfCommandType)i);
                    }
                }
            }

            this.treeViewReconf.ExpandAll();
        }

        private void AddPredefinedCommand(ReconfCommandType type)
        {
            TreeNode rootNode = this.treeViewReconf.Nodes[0];
            if (type != ReconfCommandType.UnknownCommand)
            {
                if (mDiagGrid.IsReconfCommandTypeSupported(type))
                {
                    rootNode.Nodes.Add(DiagAuxData.ReconfCommandType2String(type));
                    // The command is stored as a boxed int; AfterSelect and ApplySelection cast it
                    // back to ReconfCommandType.
                    rootNode.Nodes[rootNode.Nodes.Count - 1].Tag = (int)type;
                }
            }
        }
        private bool ApplySelection()
        {
            // Set before validation; OnOK replaces it with None when nothing is applied.
            this.DialogResult = DialogResult.OK;

            ReconfCommandType ctype = ReconfCommandType.UnknownCommand;

            // The assignment inside the condition reads the command type only when a node is
            // selected.
            if (mCurrentNode == null || (ctype = (ReconfCommandType)mCurrentNode.Tag) == ReconfCommandType.UnknownCommand)
            {
                return false;
            }

            byte pci, sid;
            bool fTranslated = DiagAuxData.ReconfCommandType2PCIAndSID(ctype, out pci, out sid);

            if (fTranslated)
            {
                // Requests and positive responses take the PCI at byte 1 and the SID at byte 2.
                if ( DiagAuxData.IsConfigRequest(ctype) || DiagAuxData.IsConfigResponse_Positive(ctype) )
                {
                    mHostEntry.Frame.RawSettings.ModifyDatabyteValue(1, pci); // 1 - PCI Databyte number
                    mHostEntry.Frame.RawSettings.ModifyDatabyteValue(2, sid); // 2 - SID Databyte number
                }
                else
                {
                    mHostEntry.Frame.RawSettings.ModifyDatabyteValue(1, pci); // 1 - PCI Databyte number

                    // Negative responses other than TargetedReset_Neg put a fixed NAD value at
                    // byte 2 and move the SID to byte 3; TargetedReset_Neg keeps its SID at byte
                    // 2.
                    if (ctype != ReconfCommandType.TargetedReset_Neg)
                    {
                        mHostEntry.Frame.RawSettings.ModifyDatabyteValue(2, (int)RawDataValues.NegativeFrameNAD); // 2 - RSID Databyte number
                        mHostEntry.Frame.RawSettings.ModifyDatabyteValue(3, sid); // 3 - RSID Databyte number
                    }
                    else
                    {
                        mHostEntry.Frame.RawSettings.ModifyDatabyteValue(2, sid); // 2 - RSID Databyte number
                    }
                }

                return true;
            }

            // The type has no PCI/SID translation, so the frame is left unchanged.
            return false;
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
                // None keeps the modal dialog open after the click.
                this.DialogResult = DialogResult.None;
            }
        }
        
        private void buttonOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }
        
        private void treeViewReconf_DoubleClick(object sender, EventArgs e)
        {
            // Acts only when a command node has already enabled OK.
            if (this.buttonOK.Enabled)
            {
                OnOK();
            }            
        }

        private void treeViewReconf_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Untagged nodes such as the root are ignored, so the previous selection and OK state
            // remain.
            if (e != null && e.Node != null && e.Node.Tag != null)
            {
                mCurrentNode = e.Node;
                ReconfCommandType ctype = (ReconfCommandType)mCurrentNode.Tag;
                this.buttonOK.Enabled = (ctype != ReconfCommandType.UnknownCommand);
            }
        }

        private void ReconfigurationCommands_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the command-selection help page through the host's application data.
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagCmdSelection);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal and only when the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Enter triggers OK through AcceptButton, and Escape or Cancel closes the
        /// dialog with DialogResult.Cancel without touching the frame.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandSelection));
            this.treeViewReconf = new TreeView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // treeViewReconf
            // 
            resources.ApplyResources(this.treeViewReconf, "treeViewReconf");
            this.treeViewReconf.Name = "treeViewReconf";
            this.treeViewReconf.DoubleClick += new EventHandler(this.treeViewReconf_DoubleClick);
            this.treeViewReconf.AfterSelect += new TreeViewEventHandler(this.treeViewReconf_AfterSelect);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CommandSelection
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeViewReconf);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandSelection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.HelpRequested += new HelpEventHandler(this.ReconfigurationCommands_HelpRequested);
            this.ResumeLayout(false);
        }
    }
}
