/*
 * Shows a modal list of supplier IDs taken from the host's LINSupplierIDs and lets the user pick
 * one for the frame of the StressEntryData attached to the diagnostic grid. The constructor fills
 * the list and preselects the supplier passed in. A selection change stores the chosen ID and
 * turns OK on or off. On OK the ID is split into two bytes and written into data byte positions
 * that depend on the grid's reconfiguration command type; the grid is then redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// This from implements the modal dlg SupplierSelection
    /// It provides the possibility to select a supplier ID to be written into the diagnosis grid.
    /// </summary>
    class SupplierSelection : Form
    {
        private DiagnosticDataGrid mDiagGrid = null;

        /// <summary>
        /// Holds -1 while no valid row is selected; the selection handler sets it and
        /// ApplySelection reads it.
        /// </summary>
        private int mCurrentSUpplierID = -1;
        private StressEntryData mHostEntry = null;
        private ReconfCommandType mReconfType = ReconfCommandType.UnknownCommand;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ListView listViewSupplier;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        public SupplierSelection(DiagnosticDataGrid diagGrid, ushort crnSupplierId)
        {
            InitializeComponent();

            mDiagGrid = diagGrid;
            // The grid's Tag must carry the entry whose frame is edited, otherwise construction
            // fails.
            mHostEntry = diagGrid.Tag as StressEntryData;
            if (null == mHostEntry)
            {
                throw new ApplicationException("Inconsistent state. Entry data is obligatory");
            }

            mReconfType = mDiagGrid.GetReconfCommandType();

            this.Icon = global::ZenraRo.LIN.StressIG.ResourcesIG.IconWindow;

            // Stays disabled until the selection handler sees a valid supplier.
            buttonOK.Enabled = false;

            FillListView(crnSupplierId);
        }

        private void FillListView(ushort crnSupplierId)
        {
            ApplicationData appData = mHostEntry.HostIG.AppData;
            SortedList<ushort, string> mLINSupplierIDs = mHostEntry.HostIG.LINSupplierIDs;
            if (null != mLINSupplierIDs)
            {
                ListViewItem lvItem;
                foreach (KeyValuePair<ushort, string> keyValue in mLINSupplierIDs)
                {
                    // Entries with a null name are not listed; the first column shows the key as
                    // formatted by GetHexDecNumberAsText.
                    if (null != keyValue.Value)
                    {
                        lvItem = new ListViewItem(new string[] { appData.GetHexDecNumberAsText(keyValue.Key), keyValue.Value });
                        listViewSupplier.Items.Add(lvItem);
                    }
                }
            }
            
            listViewSupplier.SelectedIndices.Clear();
            if (0 < listViewSupplier.Items.Count)
            {
                // Preselects the row for the current supplier; if its index is outside the list,
                // the first row is selected instead.
                int index = mHostEntry.HostIG.LINSupplierID2Index(crnSupplierId);
                if(0 <= index && ushort.MaxValue >= index && index < listViewSupplier.Items.Count)
                {
                    listViewSupplier.SelectedIndices.Add(index);
                    listViewSupplier.EnsureVisible(index);
                }
                else
                {
                    listViewSupplier.SelectedIndices.Add(0);
                }
            }
        }

        private bool ApplySelection()
        {
            ushort lins = 0;
            // Rejects the -1 "no selection" marker and zero; any value from 1 to 65535 passes the
            // parse.
            if ((0 >= mCurrentSUpplierID) || (ushort.MaxValue < mCurrentSUpplierID) || !ushort.TryParse(mCurrentSUpplierID.ToString(), out lins))
            {
                return false;
            }

            byte byte1 = 0;
            byte byte2 = 0;
            DiagnosticDataGrid.Short2Bytes(lins, out byte1, out byte2);

            // These command types take the supplier ID in data bytes 3 and 4, ReadByID takes it in
            // bytes 4 and 5, and other types write nothing but still report success.
            if (ReconfCommandType.UnknownCommand == mReconfType || ReconfCommandType.AssignFrameID == mReconfType
                || ReconfCommandType.ReadByID_0_Pos == mReconfType
                || ReconfCommandType.TargetedReset_Pos == mReconfType || ReconfCommandType.TargetedReset_Neg == mReconfType)
            {
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(3, byte1);
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(4, byte2);
            }
            else if (ReconfCommandType.ReadByID == mReconfType)
            {
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(4, byte1);
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(5, byte2);
            }
            return true;
        }
        
        private void OnOK()
        {
            // Setting DialogResult to OK closes the modal dialog, while None keeps it open after a
            // rejected selection.
            if (ApplySelection())
            {
                DialogResult = DialogResult.OK;
                mDiagGrid.InvalidateData();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void listViewSupplier_DoubleClick(object sender, EventArgs e)
        {
            // Double-click acts only when a valid supplier is selected.
            if (buttonOK.Enabled)
            {
                OnOK();
            }
        }

        private void listViewSupplier_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ushort supplierID = 0;
            // The row index is mapped back to an ID through the host; a deselection, a failed
            // lookup or an ID of zero clears the stored ID and disables OK.
            if (null != e && null != e.Item
                && e.IsSelected
                && mHostEntry.HostIG.LINSupplierIDIndex2ID(e.ItemIndex, out supplierID)
                 && 0 < supplierID)
            {
                mCurrentSUpplierID = supplierID;
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
                mCurrentSUpplierID = -1;
            }            
        }

        #region Online help handling

        private void SupplierSelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help page for this dialog when help is requested, for example with F1.
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagSupplierIdSelection);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Online help handling

        /// <summary>
        /// Builds the controls from resources; Enter triggers the OK button and Esc closes through
        /// the Cancel button, whose DialogResult is Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplierSelection));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listViewSupplier = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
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
            // listViewSupplier
            // 
            resources.ApplyResources(this.listViewSupplier, "listViewSupplier");
            this.listViewSupplier.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSupplier.FullRowSelect = true;
            this.listViewSupplier.GridLines = true;
            this.listViewSupplier.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSupplier.MultiSelect = false;
            this.listViewSupplier.Name = "listViewSupplier";
            this.listViewSupplier.ShowItemToolTips = true;
            this.listViewSupplier.UseCompatibleStateImageBehavior = false;
            this.listViewSupplier.View = System.Windows.Forms.View.Details;
            this.listViewSupplier.DoubleClick += new System.EventHandler(this.listViewSupplier_DoubleClick);
            this.listViewSupplier.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewSupplier_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // SupplierSelection
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.listViewSupplier);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SupplierSelection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SupplierSelection_HelpRequested);
            this.ResumeLayout(false);
        }
    }
}
