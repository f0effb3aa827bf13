/*
 * Holds the saved layout state of a grid view. It stores one int grouping plus three values for
 * each of thirteen columns: whether the column is visible, its visible position and its width.
 * Every value sits behind a plain get/set property with no checks, so whatever a caller stores is
 * what it reads back. Nothing here reads or writes a grid itself. The constructor supplies the
 * starting values.
 */
namespace ZenraRo.NodeSignalPanel
{
    class VMessageViewPersistency
    {
        /// <summary>
        /// Stored as an int, not an enum, so any number is accepted; it holds -1 from the
        /// constructor until a caller sets it.
        /// </summary>
        private int mGrouping;

        #region -- Fields to store bool values of GridColumn.Visible ------------
        /// <summary>
        /// One flag per column. Each column named here recurs in the index and width groups below,
        /// giving three values per column.
        /// </summary>
        private bool mMessageColumnVisible;
        private bool mRxNodeColumnVisible;
        private bool mTxNodeColumnVisible;
        private bool mButtonColumnVisible;
        private bool mSignalColumnVisible;
        private bool mMuxColumnVisible;
        private bool mSubframeColumnVisible;
        private bool mPhysColumnVisible;
        private bool mRawColumnVisible;
        private bool mUnitColumnVisible;
        private bool mSymbolicValueColumnVisible;
        private bool mTxAckColumnVisible;
        private bool mSigLenColumnVisible;
        #endregion

        #region -- Fields to store int values of GridColumn.VisibleIndex --------
        /// <summary>
        /// Position of each column among the visible ones. All start at -1, which a DevExpress grid
        /// uses as the visible index of a hidden column, matching the false visibility defaults.
        /// </summary>
        private int mMessageColumnVisibleIndex;
        private int mRxNodeColumnVisibleIndex;
        private int mTxNodeColumnVisibleIndex;
        private int mButtonColumnVisibleIndex;
        private int mSignalColumnVisibleIndex;
        private int mMuxColumnVisibleIndex;
        private int mSubframeColumnVisibleIndex;
        private int mPhysColumnVisibleIndex;
        private int mRawColumnVisibleIndex;
        private int mUnitColumnVisibleIndex;
        private int mSymbolicValueColumnVisibleIndex;
        private int mTxAckColumnVisibleIndex;
        private int mSigLenColumnVisibleIndex;
        #endregion

        #region -- Fields to store int values of GridColumn.Width ---------------
        /// <summary>
        /// All widths start at 0, and any int is stored as given, including zero or negative
        /// values.
        /// </summary>
        private int mMessageColumnWidth;
        private int mRxNodeColumnWidth;
        private int mTxNodeColumnWidth;
        private int mButtonColumnWidth;
        private int mSignalColumnWidth;
        private int mMuxColumnWidth;
        private int mSubframeColumnWidth;
        private int mPhysColumnWidth;
        private int mRawColumnWidth;
        private int mUnitColumnWidth;
        private int mSymbolicValueColumnWidth;
        private int mTxAckColumnWidth;
        private int mSigLenColumnWidth;
        #endregion
        #region Constructor
        /// <summary>
        /// Starts every column hidden, with visible index -1 and width 0, and sets grouping to -1,
        /// so a fresh instance describes no visible column. The false and 0 assignments equal the
        /// C# field defaults; only the -1 values differ from what an unset field would hold.
        /// </summary>
        public VMessageViewPersistency()
        {
            this.mGrouping = -1;
            this.mMessageColumnVisible = false;
            this.mRxNodeColumnVisible = false;
            this.mTxNodeColumnVisible = false;
            this.mButtonColumnVisible = false;
            this.mSignalColumnVisible = false;
            this.mMuxColumnVisible = false;
            this.mSubframeColumnVisible = false;
            this.mPhysColumnVisible = false;
            this.mRawColumnVisible = false;
            this.mUnitColumnVisible = false;
            this.mSymbolicValueColumnVisible = false;
            this.mTxAckColumnVisible = false;
            this.mSigLenColumnVisible = false;

            this.mMessageColumnVisibleIndex = -1;
            this.mRxNodeColumnVisibleIndex = -1;
            this.mTxNodeColumnVisibleIndex = -1;
            this.mButtonColumnVisibleIndex = -1;
            this.mSignalColumnVisibleIndex =-1;
            this.mMuxColumnVisibleIndex = -1;
            this.mSubframeColumnVisibleIndex = -1;
            this.mPhysColumnVisibleIndex = -1;
            this.mRawColumnVisibleIndex = -1;
            this.mUnitColumnVisibleIndex = -1;
            this.mSymbolicValueColumnVisibleIndex = -1;
            this.mTxAckColumnVisibleIndex = -1;
            this.mSigLenColumnVisibleIndex = -1;

            this.mMessageColumnWidth = 0;
            this.mRxNodeColumnWidth = 0;
            this.mTxNodeColumnWidth = 0;
            this.mButtonColumnWidth = 0;
            this.mSignalColumnWidth = 0;
            this.mMuxColumnWidth = 0;
            this.mSubframeColumnWidth = 0;
            this.mPhysColumnWidth = 0;
            this.mRawColumnWidth = 0;
            this.mUnitColumnWidth = 0;
            this.mSymbolicValueColumnWidth = 0;
            this.mTxAckColumnWidth= 0;
            this.mSigLenColumnWidth = 0;
        }
        #endregion

        #region Property for one-to-one mapping of Model proprty
        /// <summary>
        /// Each property maps one-to-one onto the field of the same name without the m prefix, so
        /// state can be copied in or out pair by pair by name.
        /// </summary>
        public int Grouping
        {
            get { return this.mGrouping; }
            set { this.mGrouping = value; }
        }
        /// <summary>
        /// Visibility setters touch no other field, so a column stored as hidden still carries
        /// whatever index and width were stored for it earlier.
        /// </summary>
        public bool MessageColumnVisible
        {
            get { return this.mMessageColumnVisible; }
            set { this.mMessageColumnVisible = value; }
        }
        public bool RxNodeColumnVisible
        {
            get { return this.mRxNodeColumnVisible; }
            set { this.mRxNodeColumnVisible = value; }
        }
        public bool TxNodeColumnVisible
        {
            get { return this.mTxNodeColumnVisible; }
            set { this.mTxNodeColumnVisible = value; }
        }
        public bool ButtonColumnVisible
        {
            get { return this.mButtonColumnVisible; }
            set { this.mButtonColumnVisible = value; }
        }
        public bool SignalColumnVisible
        {
            get { return this.mSignalColumnVisible; }
            set { this.mSignalColumnVisible = value; }
        }
        public bool MuxColumnVisible
        {
            get { return this.mMuxColumnVisible; }
            set { this.mMuxColumnVisible = value; }
        }
        public bool SubframeColumnVisible
        {
            get { return this.mSubframeColumnVisible; }
            set { this.mSubframeColumnVisible = value; }
        }
        public bool PhysColumnVisible
        {
            get { return this.mPhysColumnVisible; }
            set { this.mPhysColumnVisible = value; }
        }
        public bool RawColumnVisible
        {
            get { return this.mRawColumnVisible; }
            set { this.mRawColumnVisible = value; }
        }
        public bool UnitColumnVisible
        {
            get { return this.mUnitColumnVisible; }
            set { this.mUnitColumnVisible = value; }
        }
        public bool SymbolicValueColumnVisible
        {
            get { return this.mSymbolicValueColumnVisible; }
            set { this.mSymbolicValueColumnVisible = value; }
        }
        public bool TxAckColumnVisible
        {
            get { return this.mTxAckColumnVisible; }
            set { this.mTxAckColumnVisible = value; }
        }
        public bool SigLenColumnVisible
        {
            get { return this.mSigLenColumnVisible; }
            set { this.mSigLenColumnVisible = value; }
        }
        /// <summary>
        /// Visible index setters accept any int. Keeping indices distinct and in line with the
        /// visibility flags is up to the caller.
        /// </summary>
        public int MessageColumnVisibleIndex
        {
            get { return this.mMessageColumnVisibleIndex; }
            set { this.mMessageColumnVisibleIndex = value; }
        }
        public int RxNodeColumnVisibleIndex
        {
            get { return this.mRxNodeColumnVisibleIndex; }
            set { this.mRxNodeColumnVisibleIndex = value; }
        }
        public int TxNodeColumnVisibleIndex
        {
            get { return this.mTxNodeColumnVisibleIndex; }
            set { this.mTxNodeColumnVisibleIndex = value; }
        }
        public int ButtonColumnVisibleIndex
        {
            get { return this.mButtonColumnVisibleIndex; }
            set { this.mButtonColumnVisibleIndex = value; }
        }
        public int SignalColumnVisibleIndex
        {
            get { return this.mSignalColumnVisibleIndex; }
            set { this.mSignalColumnVisibleIndex = value; }
        }
        public int MuxColumnVisibleIndex
        {
            get { return this.mMuxColumnVisibleIndex; }
            set { this.mMuxColumnVisibleIndex = value; }
        }
        public int SubframeColumnVisibleIndex
        {
            get { return this.mSubframeColumnVisibleIndex; }
            set { this.mSubframeColumnVisibleIndex = value; }
        }
        public int PhysColumnVisibleIndex
        {
            get { return this.mPhysColumnVisibleIndex; }
            set { this.mPhysColumnVisibleIndex = value; }
        }
        public int RawColumnVisibleIndex
        {
            get { return this.mRawColumnVisibleIndex; }
            set { this.mRawColumnVisibleIndex = value; }
        }
        public int UnitColumnVisibleIndex
        {
            get { return this.mUnitColumnVisibleIndex; }
            set { this.mUnitColumnVisibleIndex = value; }
        }
        public int SymbolicValueColumnVisibleIndex
        {
            get { return this.mSymbolicValueColumnVisibleIndex; }
            set { this.mSymbolicValueColumnVisibleIndex = value; }
        }
        public int TxAckColumnVisibleIndex
        {
            get { return this.mTxAckColumnVisibleIndex; }
            set { this.mTxAckColumnVisibleIndex = value; }
        }
        public int SigLenColumnVisibleIndex
        {
            get { return this.mSigLenColumnVisibleIndex; }
            set { this.mSigLenColumnVisibleIndex = value; }
        }
        /// <summary>
        /// Width setters likewise store the value unchecked; a width left at 0 is indistinguishable
        /// from one explicitly set to 0.
        /// </summary>
        public int MessageColumnWidth
        {
            get { return this.mMessageColumnWidth; }
            set { this.mMessageColumnWidth = value; }
        }
        public int RxNodeColumnWidth
        {
            get { return this.mRxNodeColumnWidth; }
            set { this.mRxNodeColumnWidth = value; }
        }
        public int TxNodeColumnWidth
        {
            get { return this.mTxNodeColumnWidth; }
            set { this.mTxNodeColumnWidth = value; }
        }
        public int ButtonColumnWidth
        {
            get { return this.mButtonColumnWidth; }
            set { this.mButtonColumnWidth = value; }
        }
        public int SignalColumnWidth
        {
            get { return this.mSignalColumnWidth; }
            set { this.mSignalColumnWidth = value; }
        }
        public int MuxColumnWidth
        {
            get { return this.mMuxColumnWidth; }
            set { this.mMuxColumnWidth = value; }
        }
        public int SubframeColumnWidth
        {
            get { return this.mSubframeColumnWidth; }
            set { this.mSubframeColumnWidth = value; }
        }
        public int PhysColumnWidth
        {
            get { return this.mPhysColumnWidth; }
            set { this.mPhysColumnWidth = value; }
        }
        public int RawColumnWidth
        {
            get { return this.mRawColumnWidth; }
            set { this.mRawColumnWidth = value; }
        }
        public int UnitColumnWidth
        {
            get { return this.mUnitColumnWidth; }
            set { this.mUnitColumnWidth = value; }
        }
        public int SymbolicValueColumnWidth
        {
            get { return this.mSymbolicValueColumnWidth; }
            set { this.mSymbolicValueColumnWidth = value; }
        }
        public int TxAckColumnWidth
        {
            get { return this.mTxAckColumnWidth; }
            set { this.mTxAckColumnWidth = value; }
        }
        public int SigLenColumnWidth
        {
            get { return this.mSigLenColumnWidth; }
            set { this.mSigLenColumnWidth = value; }
        }
        #endregion
    }
}
