/*
 * Holds the layout settings of a column-based view: a grouping number, plus a visibility flag, a
 * display position and a width for each of twelve columns. Nothing here reads or writes storage,
 * and no property checks its value; the class only carries what a caller stores in it. A new
 * instance describes every column as hidden, unpositioned and zero-wide. The column set and
 * defaults are the same as in VSignalViewPersistency; only the order of declarations differs.
 */
namespace ZenraRo.NodeSignalPanel
{
  class VRxNodeViewPersistency
  {
    /// <summary>
    /// Starts at -1 and is stored unchecked; what each number selects is decided by the code that
    /// reads it.
    /// </summary>
    private int mGrouping;
    /// <summary>
    /// One flag per column, all starting false, so an untouched instance reports every column
    /// hidden.
    /// </summary>
    private bool mRxNodeColumnVisible;
    private bool mSignalColumnVisible;
    private bool mMuxColumnVisible;
    private bool mSubframeColumnVisible;
    private bool mPhysColumnVisible;
    private bool mRawColumnVisible;
    private bool mUnitColumnVisible;
    private bool mMessageColumnVisible;
    private bool mTxNodeColumnVisible;
    private bool mSymbolicValueColumnVisible;
    private bool mTxAckColumnVisible;
    private bool mSigLenColumnVisible;

    /// <summary>
    /// Display position per column. The initial -1 equals no zero-based position, so it tells a
    /// never-assigned column apart from one placed first.
    /// </summary>
    private int mRxNodeColumnVisibleIndex;
    private int mSignalColumnVisibleIndex;
    private int mMuxColumnVisibleIndex;
    private int mSubframeColumnVisibleIndex;
    private int mPhysColumnVisibleIndex;
    private int mRawColumnVisibleIndex;
    private int mUnitColumnVisibleIndex;
    private int mMessageColumnVisibleIndex;
    private int mTxNodeColumnVisibleIndex;
    private int mSymbolicValueColumnVisibleIndex;
    private int mTxAckColumnVisibleIndex;
    private int mSigLenColumnVisibleIndex;

    /// <summary>
    /// Width per column, 0 until assigned. The setters accept any int, including 0 or negatives, so
    /// code applying widths must decide how to treat them.
    /// </summary>
    private int mRxNodeColumnWidth;
    private int mSignalColumnWidth;
    private int mMuxColumnWidth;
    private int mSubframeColumnWidth;
    private int mPhysColumnWidth;
    private int mRawColumnWidth;
    private int mUnitColumnWidth;
    private int mMessageColumnWidth;
    private int mTxNodeColumnWidth;
    private int mSymbolicValueColumnWidth;
    private int mTxAckColumnWidth;
    private int mSigLenColumnWidth;

    /// <summary>
    /// Every field is set explicitly, even where it equals the runtime default. The -1 assignments
    /// for the grouping and the positions are the ones that differ from default(int) and must be
    /// kept if this constructor is edited.
    /// </summary>
    public VRxNodeViewPersistency()
    {
      mGrouping = -1;
      mRxNodeColumnVisible = false;
      mSignalColumnVisible = false;
      mMuxColumnVisible = false;
      mSubframeColumnVisible = false;
      mPhysColumnVisible = false;
      mRawColumnVisible = false;
      mUnitColumnVisible = false;
      mMessageColumnVisible = false;
      mTxNodeColumnVisible = false;
      mSymbolicValueColumnVisible = false;
      mTxAckColumnVisible = false;
      mSigLenColumnVisible = false;

      // Positions for all twelve columns begin at -1.
      mRxNodeColumnVisibleIndex = -1;
      mSignalColumnVisibleIndex = -1;
      mMuxColumnVisibleIndex = -1;
      mSubframeColumnVisibleIndex = -1;
      mPhysColumnVisibleIndex = -1;
      mRawColumnVisibleIndex = -1;
      mUnitColumnVisibleIndex = -1;
      mMessageColumnVisibleIndex = -1;
      mTxNodeColumnVisibleIndex = -1;
      mSymbolicValueColumnVisibleIndex = -1;
      mTxAckColumnVisibleIndex = -1;
      mSigLenColumnVisibleIndex = -1;

      // Widths begin at 0, the same as an unassigned int.
      mRxNodeColumnWidth = 0;
      mSignalColumnWidth = 0;
      mMuxColumnWidth = 0;
      mSubframeColumnWidth = 0;
      mPhysColumnWidth = 0;
      mRawColumnWidth = 0;
      mUnitColumnWidth = 0;
      mMessageColumnWidth = 0;
      mTxNodeColumnWidth = 0;
      mSymbolicValueColumnWidth = 0;
      mTxAckColumnWidth = 0;
      mSigLenColumnWidth = 0;
    }

    /// <summary>
    /// Every property below is a plain pass-through to its field, with no validation, change
    /// notification or side effect.
    /// </summary>
    public int Grouping { get { return mGrouping; } set { mGrouping = value; } }

    /// <summary>
    /// Visibility flags are independent of the matching position, so a hidden column can still
    /// carry an index.
    /// </summary>
    public bool RxNodeColumnVisible { get { return mRxNodeColumnVisible; } set { mRxNodeColumnVisible = value; } }

    public bool TxNodeColumnVisible { get { return mTxNodeColumnVisible; } set { mTxNodeColumnVisible = value; } }

    public bool SignalColumnVisible { get { return mSignalColumnVisible; } set { mSignalColumnVisible = value; } }

    public bool MuxColumnVisible { get { return mMuxColumnVisible; } set { mMuxColumnVisible = value; } }

    public bool SubframeColumnVisible { get { return mSubframeColumnVisible; } set { mSubframeColumnVisible = value; } }

    public bool PhysColumnVisible { get { return mPhysColumnVisible; } set { mPhysColumnVisible = value; } }

    public bool RawColumnVisible { get { return mRawColumnVisible; } set { mRawColumnVisible = value; } }

    public bool UnitColumnVisible { get { return mUnitColumnVisible; } set { mUnitColumnVisible = value; } }

    public bool MessageColumnVisible { get { return mMessageColumnVisible; } set { mMessageColumnVisible = value; } }

    public bool SymbolicValueColumnVisible { get { return mSymbolicValueColumnVisible; } set { mSymbolicValueColumnVisible = value; } }

    public bool TxAckColumnVisible { get { return mTxAckColumnVisible; } set { mTxAckColumnVisible = value; } }

    public bool SigLenColumnVisible { get { return mSigLenColumnVisible; } set { mSigLenColumnVisible = value; } }

    /// <summary>
    /// Positions are not checked for uniqueness or range; two columns may be given the same index.
    /// </summary>
    public int RxNodeColumnVisibleIndex { get { return mRxNodeColumnVisibleIndex; } set { mRxNodeColumnVisibleIndex = value; } }

    public int TxNodeColumnVisibleIndex { get { return mTxNodeColumnVisibleIndex; } set { mTxNodeColumnVisibleIndex = value; } }

    public int SignalColumnVisibleIndex { get { return mSignalColumnVisibleIndex; } set { mSignalColumnVisibleIndex = value; } }

    public int MuxColumnVisibleIndex { get { return mMuxColumnVisibleIndex; } set { mMuxColumnVisibleIndex = value; } }

    public int SubframeColumnVisibleIndex { get { return mSubframeColumnVisibleIndex; } set { mSubframeColumnVisibleIndex = value; } }

    public int PhysColumnVisibleIndex { get { return mPhysColumnVisibleIndex; } set { mPhysColumnVisibleIndex = value; } }

    public int RawColumnVisibleIndex { get { return mRawColumnVisibleIndex; } set { mRawColumnVisibleIndex = value; } }

    public int UnitColumnVisibleIndex { get { return mUnitColumnVisibleIndex; } set { mUnitColumnVisibleIndex = value; } }

    public int MessageColumnVisibleIndex { get { return mMessageColumnVisibleIndex; } set { mMessageColumnVisibleIndex = value; } }

    public int SymbolicValueColumnVisibleIndex { get { return mSymbolicValueColumnVisibleIndex; } set { mSymbolicValueColumnVisibleIndex = value; } }

    public int TxAckColumnVisibleIndex { get { return mTxAckColumnVisibleIndex; } set { mTxAckColumnVisibleIndex = value; } }

    public int SigLenColumnVisibleIndex { get { return mSigLenColumnVisibleIndex; } set { mSigLenColumnVisibleIndex = value; } }

    /// <summary>
    /// Widths, one per column, in whatever unit the caller stores.
    /// </summary>
    public int RxNodeColumnWidth { get { return mRxNodeColumnWidth; } set { mRxNodeColumnWidth = value; } }

    public int TxNodeColumnWidth { get { return mTxNodeColumnWidth; } set { mTxNodeColumnWidth = value; } }

    public int SignalColumnWidth { get { return mSignalColumnWidth; } set { mSignalColumnWidth = value; } }

    public int MuxColumnWidth { get { return mMuxColumnWidth; } set { mMuxColumnWidth = value; } }

    public int SubframeColumnWidth { get { return mSubframeColumnWidth; } set { mSubframeColumnWidth = value; } }

    public int PhysColumnWidth { get { return mPhysColumnWidth; } set { mPhysColumnWidth = value; } }

    public int RawColumnWidth { get { return mRawColumnWidth; } set { mRawColumnWidth = value; } }

    public int UnitColumnWidth { get { return mUnitColumnWidth; } set { mUnitColumnWidth = value; } }

    public int MessageColumnWidth { get { return mMessageColumnWidth; } set { mMessageColumnWidth = value; } }

    public int SymbolicValueColumnWidth { get { return mSymbolicValueColumnWidth; } set { mSymbolicValueColumnWidth = value; } }

    public int TxAckColumnWidth { get { return mTxAckColumnWidth; } set { mTxAckColumnWidth = value; } }

    /// <summary>
    /// Adding a column here takes a field and constructor default for each of flag, position and
    /// width, plus three properties.
    /// </summary>
    public int SigLenColumnWidth { get { return mSigLenColumnWidth; } set { mSigLenColumnWidth = value; } }
  }
}
