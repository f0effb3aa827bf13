using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    class RawDataGrid : System.Windows.Forms.DataGridView
    {
        #region Construction/Destruction
        public RawDataGrid()
        {
            InitializeComponent();
        }
        #endregion //Construction/Destruction

        #region Public Methods

        public void Initialize(GUIManager guiManagerInstance, DataGridView csDataGrid)
        {
            // The manager is used for every formatting call and event, so it is required; the
            // checksum grid may be null, in which case Tab is never forwarded.
            if (guiManagerInstance == null) throw new ArgumentNullException("GUIManager cannot be null");


            mGUIManager = guiManagerInstance;
            mCsDataGrid = csDataGrid;
            
            // Columns must exist before weights are set and before the row is added, since the row
            // takes its cells from the columns.
            AddTemplateColumns();        
            SetColumnsWeights();            
            AddTemplateRow();
           
            //set grid height to match one row exactly            
            this.Height = this.ColumnHeadersHeight + this.Rows[0].Height;
        }
        #endregion // Public Methods

        #region Private Methods

        private void AddTemplateColumns()
        {
            // Clearing and adding columns raises grid events; the flag keeps the edit handlers
            // from acting on them.
            mIsDataLoading = true;
            this.Columns.Clear();

            //create columns in grid, one per maximum possible data byte at transport layer
            for (int nHexText = 1; nHexText <= FrameData.kMaxFrameLengthTrans; nHexText++)
            {
                // One column per byte the transport layer can carry, named D1..Dn, so column index
                // equals byte index in the frame.
                int nColIndex = this.Columns.Add("colD" + nHexText.ToString(), "D" + nHexText.ToString());
                this.Columns[nColIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[nColIndex].Resizable = DataGridViewTriState.False;                
            }
            
            if (FrameData.kMaxFrameLengthTrans != this.Columns.Count)
                throw new ApplicationException("Internal problem. Cannot initialize columns in data view");

            mIsDataLoading = false;
        }

        private void AddTemplateRow()
        {
            mIsDataLoading = true;
            this.Rows.Add();
            DataGridViewRow row = this.RowCount>0? this.Rows[this.RowCount-1] : null;
            if(row == null) throw new ApplicationException("Internal problem. Cannot create new row");
            mIsDataLoading = false;

            //make it invisible
            row.Visible = false;
        }

        private void SetColumnsWeights()
        {
            //align data view width to parent form width
            for (int i = 0; i < this.Columns.Count; i++)
            {
                // Integer division happens before the cast, so with 64 columns each weight is 1
                // and with 3 columns each is 33.
                this.Columns[i].FillWeight = (float)(100 / this.Columns.Count);
            }
        }

        
        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            base.OnCellParsing(e);

            // Programmatic fills set this flag so that only user edits are parsed and written back
            // to the frame.
            if (mIsDataLoading)
                return;

            try
            {
                //Performed when data is entered by the user and before its is stored in cell
                if (e == null || e.Value == null || e.ParsingApplied) return;

                StressEntryData entryData = this.Tag as StressEntryData;
                if (entryData == null)
                    throw new ApplicationException("Inconsistent state. Raw Data Grid has invalid data connection");

                if (e.ColumnIndex >= 0 && e.ColumnIndex < this.Columns.Count)
                {
                    // Checking is left to the frame's raw settings for this byte position; a
                    // rejected value throws and is shown in the message box below.
                    int newByteValue = entryData.Frame.RawSettings.GetByteValueFromText(e.ColumnIndex, e.Value.ToString());                    
                    // The stored text is rebuilt in the application's hex or decimal format, so
                    // "10" typed in one format is shown the same way as every other byte.
                    e.Value = mGUIManager.AppData.GetHexDecNumberAsText((uint)newByteValue);                     
                    // Marking parsing as applied keeps the grid from converting the value again
                    // with its default rules.
                    e.ParsingApplied = true;
                }
            }
            catch (Exception ex)
            {
                e.Value = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                e.ParsingApplied = true;
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);

            if (mIsDataLoading)
                return;

            try
            {
                //Performed when data has been modified in the cell
                if (e == null || e.RowIndex < 0 || e.RowIndex >= this.Rows.Count) return;

                StressEntryData entryData = this.Tag as StressEntryData;
                if (entryData == null)
                    throw new ApplicationException("Inconsistent state. Raw Data Grid has invalid data connection");

                if (e.ColumnIndex >= 0 && e.ColumnIndex < this.Columns.Count)
                {
                    // get the new byte value from the cell                      
                    int newByteValue = mGUIManager.AppData.GetHexDecNumberFromText(Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());

                    //try to store the byte value in the underlying raw message
                    entryData.Frame.RawSettings.ModifyDatabyteValue(e.ColumnIndex, (byte)newByteValue);                    

                    //and notify manager that frame has been modified raw
                    mGUIManager.OnDatabyteModified();
                    // Only bytes that hold the diagnostic command type need the extra
                    // notification, because other views depend on that value.
                    if (entryData.Frame.RawSettings.IsByteConainingDiagnosticCommandType(e.ColumnIndex))
                        mGUIManager.OnDiagCommandTypeModified();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Clearing the current cell ends editing and removes the highlight when focus moves
            // elsewhere.
            CurrentCell = null; //this will remove the text focus and selection
            base.OnLeave(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            CurrentCell = null; // this will remove any focusing
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {      
            if (CurrentCell != null && e.KeyCode == Keys.Return)
            {
                // Overriding the reaction to the enter key, whether it is used to move the cellfocus
                // to the next line or the beginning of the next line.
                DataGridViewCell lastCell = CurrentCell;
                // Enter moves one cell right, or left from the last column, and the current cell
                // is then set back so the focus stays on the cell just edited.
                bool bResult = (CurrentCell.ColumnIndex < this.Columns.Count - 1) ? ProcessRightKey(e.KeyData) : ProcessLeftKey(e.KeyData);
                CurrentCell = lastCell; // stay in the line

                return bResult;
            }

            if (mCsDataGrid != null && CurrentCell != null && e.KeyCode == Keys.Tab) // tab leaves the data grid - just forward to the next GUI element            
            {
                // Tab leaves the grid only from the last column, going to the checksum grid; from
                // every other column it keeps moving through the cells.
                if (CurrentCell.ColumnIndex == this.Columns.Count - 1)
                {
                    // switches to the checksum 
                    mCsDataGrid.Focus();
                    return true;
                }
            }

            return base.ProcessDataGridViewKey(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys the grid did not use go to the manager so that shortcuts keep working while the
            // grid has focus.
            if (!e.Handled)
            {
                mGUIManager.OnUnhandledKeyDown(this, e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled)
            {
                mGUIManager.OnUnhandledKeyUp(this, e);
            }
        }

        DataGridViewRow GetActiveRow()
        {
            // Every row access assumes the single template row added during Initialize.
            if (Rows.Count != 1)
                throw new ApplicationException("Inconsistent state. This grid has to contain always exactly one row!");

            return Rows[0];
        }


        #endregion // Private Methods

        #region Public Methods
        /// <summary>
        /// This function is called from other parts of the GUI manager to display appropritaly initialized data
        /// </summary>
        public void InvalidateData()
        {
            // With no entry selected the row is hidden instead of cleared, so the columns stay in
            // place for the next entry.
            StressEntryData entryData = mGUIManager.EntryData;
            if (entryData == null)
            {
                //hide the data row of this grid
                MakeRowsVisible(false);
                this.Invalidate();
                return;
            }
            MakeRowsVisible(true);
            FillData(entryData);
            this.Invalidate();
        }

        void MakeRowsVisible(bool isVisible)
        {
            foreach (DataGridViewRow row in Rows)
            {
                row.Visible = isVisible;
            }
        }
        #endregion // Public Methods

        #region Data Binding
        void FillData(StressEntryData entryData)
        {
            if (entryData == null)
                throw new ArgumentNullException("StressEntryData cannot be null here");

            // Each frame byte needs its own column, so fewer columns would lose bytes.
            if (Columns.Count < FrameData.kMaxFrameLengthTrans)
                throw new ApplicationException("Not all required columns defined in raw data view");

            mIsDataLoading = true;

            //the grid can have only one row
            DataGridViewRow row = GetActiveRow();

            //connect entry data to this grid
            this.Tag = entryData;

            for(int dataColIndex = 0; dataColIndex < Columns.Count; dataColIndex++)
            {
                // Bytes past the frame length are blanked and locked, so only bytes that exist in
                // the frame can be edited.
                if (dataColIndex < entryData.Frame.LengthTrans)
                {
                    row.Cells[dataColIndex].Value = mGUIManager.AppData.GetHexDecNumberAsText(entryData.Frame.RawSettings.DataBytes[dataColIndex]);                    
                    row.Cells[dataColIndex].ReadOnly = false;
                    row.Cells[dataColIndex].Style.BackColor = StressIG.kBckColorEdiatble;
                }
                else
                {
                    row.Cells[dataColIndex].Value = "";
                    row.Cells[dataColIndex].ReadOnly = true;
                    row.Cells[dataColIndex].Style.BackColor = StressIG.kBckColorReadOnly;
                }
            }

            mIsDataLoading = false;            
        }
        #endregion //Data Binding

        #region Overrides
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
        #endregion //Overrides

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion //Component Designer generated code

        #region Members

        GUIManager mGUIManager;
        DataGridView mCsDataGrid;

        bool mIsDataLoading;

        private System.ComponentModel.IContainer components; // required for visual studio designer

        #endregion // Members
    }
}
