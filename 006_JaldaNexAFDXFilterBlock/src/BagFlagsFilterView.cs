/*
 * Edits the single FlagsCondition of a filter block: two grids list frame-status and error-type
 * flags, each row set to one of three activation states, and two check boxes with text boxes bound
 * a minimum and maximum BAG value. Every edit is turned into that condition's Mask, Flags, MinBAG
 * and MaxBAG. AddOrRemoveCondition creates the condition and adds it to the configuration when
 * something is set, and disposes and removes it when nothing is. After each change the block's
 * hints are refreshed and the configuration is marked dirty. Init must run before anything else,
 * because the block reference and the loaded condition are only set there. While LoadConditions
 * copies stored values into the controls, mSuspended makes the check-box and text-box handlers
 * return at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using JaldaNex;
using JaldaNex.AFDX.FilterBlock.Properties;

using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JaldaNex.AFDX.FilterBlock
{
    public partial class BagFlagsFilterView : UserControl, IFilterView
    {
        //-------------------------------------------------------
        // constants
        //-------------------------------------------------------
        private const uint KInterfaceIsB = 0x00000001;
        /// <summary>
        /// Each flag constant is one distinct bit. The five frame-status bits and the six
        /// error-type bits never overlap, so SetMaskAndFlags can OR both lists into one mask and
        /// one flags word without ambiguity. For example, 0x400 sits above the highest error bit,
        /// 0x200.
        /// </summary>
        private const uint KFrameIsRedundant = 0x00000002;
        private const uint KFrameIsFragmented = 0x00000004;
        private const uint KReassembledPacket = 0x00000400;
        private const uint KPacketIsSAP = 0x00000008;
        private const uint KWrongInterface = 0x00000010;
        private const uint KInvalidFrame = 0x00000020;

        /// <summary>
        /// Error-type bits. They share the same Mask/Flags words as the frame-status bits above.
        /// </summary>
        private const uint KIntegrityError = 0x00000040;
        private const uint KRedundancyError = 0x00000080;
        private const uint KFragmentationError = 0x00000100;
        private const uint KProtocolError = 0x00000200;

        //-------------------------------------------------------
        // constructor
        //-------------------------------------------------------
        public BagFlagsFilterView()
        {
            // Must come first: it creates the text boxes, error providers and tool tips that the
            // following lines configure.
            InitializeComponent();

            // Bind each error provider to its text box's Text, so SetError messages in the
            // value-changed handlers show next to the right box.
            mMinBAGError.BindToDataAndErrors(mBAGMinValue, "Text");
            mMinBAGToolTip.SetToolTip(mBAGMinValue, Resources.BagMinToolTip);
            mMaxBAGError.BindToDataAndErrors(mBAGMaxValue, "Text");
            mMaxBAGToolTip.SetToolTip(mBAGMaxValue, Resources.BagMaxToolTip);

            // The row order here is the display order in the grid and the order in which hint text
            // lists the flags. Each FlagInfo pairs a display name with its bit.
            mFrameStatus = new BindingList<FlagInfo>();
            mFrameStatus.Add(new FlagInfo(Resources.FSInterfaceIsB, KInterfaceIsB));
            mFrameStatus.Add(new FlagInfo(Resources.FSFrameIsRedundant, KFrameIsRedundant));
            mFrameStatus.Add(new FlagInfo(Resources.FSFrameIsFragmented, KFrameIsFragmented));
            mFrameStatus.Add(new FlagInfo(Resources.FSReassembledPacket, KReassembledPacket));
            mFrameStatus.Add(new FlagInfo(Resources.FSPacketIsSAP, KPacketIsSAP));

            // Error-type rows, built the same way as the frame-status list and shown in the second
            // grid.
            mErrorTypes = new BindingList<FlagInfo>();
            mErrorTypes.Add(new FlagInfo(Resources.ETWrongInterface, KWrongInterface));
            mErrorTypes.Add(new FlagInfo(Resources.ETInvalidFrame, KInvalidFrame));
            mErrorTypes.Add(new FlagInfo(Resources.ETIntegrityError, KIntegrityError));
            mErrorTypes.Add(new FlagInfo(Resources.ETRedundancyError, KRedundancyError));
            mErrorTypes.Add(new FlagInfo(Resources.ETFragmentationError, KFragmentationError));
            mErrorTypes.Add(new FlagInfo(Resources.ETProtocolError, KProtocolError));
        }

        //-------------------------------------------------------
        // public / internal properties
        //-------------------------------------------------------
        public BindingList<FlagInfo> FrameStatus
        {
            get
            {
                return mFrameStatus;
            }
        }

        public BindingList<FlagInfo> ErrorTypes
        {
            get
            {
                return mErrorTypes;
            }
        }

        //-------------------------------------------------------
        // IFilterView implementation
        //-------------------------------------------------------
        public virtual string Title
        {
            get
            {
                return Resources.BagFlagsFilterTitle;
            }
        }

        /// <summary>
        /// Returns empty when the control's first-condition value is 3 or more, or when this view
        /// has no hint text. Otherwise it returns the pass or stop label that matches the
        /// configuration's operation mode.
        /// </summary>
        public virtual string PassStopInfo
        {
            get
            {
                if (mControl.GetFirstCondition() >= 3)
                {
                    return string.Empty;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConditionHintText))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        if (FilterBlock.Configuration.OperationMode == OperationMode.PassFilter)
                        {
                            return TextResources.TEXT_FILTER_PASS;
                        }
                        else
                        {
                            return TextResources.TEXT_FILTER_STOP;
                        }
                    }
                }
            }
        }

        public ContextMenuStrip GetContextMenuPacketGrid()
        {
            return null;
        }

        /// <summary>
        /// Joins up to three parts, the BAG range and the two flag lists, inside "channel (...)".
        /// Empty parts are skipped, and AppendOperator is added only between parts that are
        /// present. For example, a BAG range plus error flags with the frame-status list empty
        /// gives "channel (BAG-part &lt;op&gt; error-part)". It returns empty when all three parts
        /// are empty.
        /// </summary>
        public string ConditionHintText
        {
            get
            {
                string bagText = BuildHintTextBAG();
                string flagsText = BuildHintTextFlags(FrameStatus);
                string errorText = BuildHintTextFlags(ErrorTypes);
                if (string.IsNullOrEmpty(bagText) && string.IsNullOrEmpty(flagsText) && string.IsNullOrEmpty(errorText))
                {
                    return string.Empty;
                }

                StringBuilder builder = new StringBuilder();
                // The channel prefix is read from the current condition; the three parts above are
                // empty unless a condition is loaded or has been created.
                builder.Append(mCondition.AppChannel.ToString());
                builder.Append(" (");
                if (!string.IsNullOrEmpty(bagText))
                {
                    builder.Append(bagText);
                }
                if (!string.IsNullOrEmpty(flagsText))
                {
                    if (!string.IsNullOrEmpty(bagText))
                    {
                        AppendOperator(builder);
                    }
                    builder.Append(flagsText);
                }
                if (!string.IsNullOrEmpty(errorText))
                {
                    if (!string.IsNullOrEmpty(bagText) || !string.IsNullOrEmpty(flagsText))
                    {
                        AppendOperator(builder);
                    }
                    builder.Append(errorText);
                }
                builder.Append(")");
                return builder.ToString();
            }
        }

        //-------------------------------------------------------
        // private properties
        //-------------------------------------------------------
        private FilterBlock FilterBlock
        {
            get
            {
                return mFilterBlock;
            }
        }

        /// <summary>
        /// Mask reads 0 when there is no condition, and writes are dropped until one exists. That
        /// is why callers run AddOrRemoveCondition before assigning.
        /// </summary>
        private uint Mask
        {
            get
            {
                return mCondition == null ? 0u : mCondition.Mask;
            }

            set
            {
                if (mCondition != null)
                {
                    mCondition.Mask = value;
                }
            }
        }

        private uint Flags
        {
            get
            {
                return mCondition == null ? 0u : mCondition.Flags;
            }

            set
            {
                if (mCondition != null)
                {
                    mCondition.Flags = value;
                }
            }
        }

        /// <summary>
        /// 0 is the "no minimum" value: LoadConditions leaves the minimum box unchecked and
        /// BuildHintTextBAG omits the lower bound when MinBAG is 0.
        /// </summary>
        private uint MinBAG
        {
            get
            {
                return mCondition == null ? 0u : mCondition.MinBAG;
            }

            set
            {
                if (mCondition != null)
                {
                    mCondition.MinBAG = value;
                }
            }
        }

        /// <summary>
        /// uint.MaxValue is the "no maximum" value, and it is also returned when there is no
        /// condition. A typed maximum of 4294967295 is therefore treated as no maximum.
        /// </summary>
        private uint MaxBAG
        {
            get
            {
                return mCondition == null ? uint.MaxValue : mCondition.MaxBAG;
            }

            set
            {
                if (mCondition != null)
                {
                    mCondition.MaxBAG = value;
                }
            }
        }

        private GridView FrameStatusGrid
        {
            get
            {
                return mFrameStatusGridView;
            }
        }

        private GridView ErrorTypesGrid
        {
            get
            {
                return mErrorTypeGridView;
            }
        }

        //-------------------------------------------------------
        // IFilterView implementation
        //-------------------------------------------------------
        public void Init(FilterBlockControl control, FilterBlock block)
        {
            // Store the block before LoadConditions, which reads the block's configuration through
            // the FilterBlock property.
            mControl = control;
            mFilterBlock = block;
            LoadConditions();

            // Binding comes after LoadConditions so the grids show the activation states that
            // SetActivation just wrote into the lists.
            mFrameStatusGridControl.DataSource = FrameStatus;
            mFrameStatusGridControl.RefreshDataSource();

            mErrorTypeGridControl.DataSource = ErrorTypes;
            mErrorTypeGridControl.RefreshDataSource();
        }

        public void PostEditors()
        {
        }

        public void EnableAll(bool enable)
        {
        }

        /// <summary>
        /// Index 0 selects the wildcard channel, and any other index is shifted down by one. For
        /// example, index 3 gives channel number 2. The filter events are set up again even when
        /// there is no condition to update.
        /// </summary>
        public void SetChannelNumber(int index)
        {
            uint channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
            if (index > 0)
            {
                channelNumber = (uint) index - 1;
            }

            if (mCondition != null)
            {
                mCondition.AppChannel.ChannelNumber = channelNumber;
            }

            FilterBlock.Configuration.SetupFilterEvents();
        }

        //-------------------------------------------------------
        // protected methods
        //-------------------------------------------------------
        protected void LoadConditions()
        {
            // find relevant conditions
            foreach (BaseCondition condition in FilterBlock.Configuration.FilterConditions)
            {
                // The loop keeps going after a match, so if several flags conditions exist the
                // last one in the list is the one edited.
                if (condition is FlagsCondition)
                {
                    mCondition = condition as FlagsCondition;
                }
            }

            // initialize values
            if (mCondition != null)
            {
                // Setting Checked and Text below raises CheckedChanged and TextChanged. The
                // suspended flag stops those handlers from writing defaults back into the
                // condition while it is being loaded.
                mSuspended = true;

                // frame status
                SetActivation(FrameStatus);

                // error types
                SetActivation(ErrorTypes);

                // BAG
                mBAGMinActive.Checked = (MinBAG != 0);
                // A box is enabled only while its limit is active, so an empty disabled box raises
                // no "empty value" error.
                mBAGMinValue.Enabled = mBAGMinActive.Checked;
                if (mBAGMinActive.Checked)
                {
                    mBAGMinValue.Text = MinBAG.ToString();
                }
                else
                {
                    mBAGMinValue.Text = string.Empty;
                }

                // The maximum counts as active whenever it differs from the uint.MaxValue "none"
                // value.
                mBAGMaxActive.Checked = (MaxBAG != uint.MaxValue);
                mBAGMaxValue.Enabled = mBAGMaxActive.Checked;
                if (mBAGMaxActive.Checked)
                {
                    mBAGMaxValue.Text = MaxBAG.ToString();
                }
                else
                {
                    mBAGMaxValue.Text = string.Empty;
                }

                // This is reset only inside the branch. When no condition is found, the flag was
                // never set and the controls keep their designer defaults.
                mSuspended = false;
            }
        }

        //-------------------------------------------------------
        // private methods
        //-------------------------------------------------------
        private bool HasNotIgnored(BindingList<FlagInfo> list)
        {
            // Returns true as soon as one row is Activated or Deactivated. An empty list gives
            // false.
            foreach (FlagInfo info in list)
            {
                if (info.Activation != FlagInfo.State.Ignored)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddOrRemoveCondition()
        {
            // A condition is needed while any flag row is not Ignored or either BAG limit is
            // checked. The check boxes are read directly, not the stored MinBAG and MaxBAG.
            bool needCondition = HasNotIgnored(FrameStatus)
                              || HasNotIgnored(ErrorTypes)
                              || mBAGMinActive.Checked
                              || mBAGMaxActive.Checked;

            if (needCondition)
            {
                if (mCondition == null)
                {
                    // instantiate condition
                    mCondition = new FlagsCondition(FilterBlock.Configuration);

                    // assign channel
                    int selectedChannel = FilterBlock.SelectedChannel;
                    // The new condition gets a channel only when the selected index is inside
                    // ConfiguredChannels. Otherwise it keeps whatever channel the FlagsCondition
                    // constructor gives it.
                    if (FilterBlock.ConfiguredChannels.Length > selectedChannel)
                    {
                        mCondition.AppChannel = FilterBlock.ConfiguredChannels[selectedChannel];
                    }

                    // add condition
                    FilterBlock.Configuration.FilterConditions.Add(mCondition);
                }
            }
            else
            {
                // Dispose and then remove from the configuration, and clear the reference so later
                // property writes turn into no-ops.
                if (mCondition != null)
                {
                    // remove condition
                    mCondition.Dispose();
                    FilterBlock.Configuration.FilterConditions.Remove(mCondition);
                    mCondition = null;
                }
            }
        }

        /// <summary>
        /// For each row: Ignored clears the row's bit in both mask and flags. Activated sets it in
        /// both. Deactivated sets it in the mask and clears it in flags. For example, InterfaceIsB
        /// Activated plus InvalidFrame Deactivated, with everything else Ignored, gives mask 0x21
        /// and flags 0x01.
        /// </summary>
        private void SetMaskAndFlags(BindingList<FlagInfo> list, ref uint mask, ref uint flags)
        {
            foreach (FlagInfo info in list)
            {
                uint infoMask = info.Mask;

                if (info.Activation == FlagInfo.State.Ignored)
                {
                    // remove flag bit from mask and flag
                    mask &= ~infoMask;
                    flags &= ~info.Mask;
                }
                else
                {
                    // set flag bit in mask
                    mask |= infoMask;

                    // set/clear bit in flags
                    if (info.Activation == FlagInfo.State.Activated)
                    {
                        flags |= info.Mask;
                    }
                    else
                    {
                        flags &= ~info.Mask;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves mask and flags from given condition (if any) and pulls them into
        /// the activation state of the appropriate flag/condition type combination.
        /// </summary>
        private void SetActivation(BindingList<FlagInfo> list)
        {
            // This is the reverse of SetMaskAndFlags. With Mask 0x21 and Flags 0x01, InterfaceIsB
            // becomes Activated, InvalidFrame becomes Deactivated, and rows whose bit is not in
            // Mask keep their current activation.
            foreach (FlagInfo info in list)
            {
                uint infoMask = info.Mask;
                if ((Mask & infoMask) == infoMask)
                {
                    if ((Flags & infoMask) == infoMask)
                    {
                        info.Activation = FlagInfo.State.Activated;
                    }
                    else
                    {
                        info.Activation = FlagInfo.State.Deactivated;
                    }
                }
            }
        }

        /// <summary>
        /// Mask and flags are rebuilt from zero out of both lists, so the result depends only on
        /// the grids and not on the old condition values.
        /// </summary>
        private void HandleComboBoxValueChanged(object sender, EventArgs args)
        {
            uint mask = 0;
            uint flags = 0;

            SetMaskAndFlags(FrameStatus, ref mask, ref flags);
            SetMaskAndFlags(ErrorTypes, ref mask, ref flags);
            // Must run before the Mask and Flags writes: it creates the condition they need, or
            // removes it when every row is Ignored, in which case those writes do nothing.
            AddOrRemoveCondition();
            Mask = mask;
            Flags = flags;
            FilterBlock.UpdateConditionHints();
            FilterBlock.SetConfigurationDirty();
        }

        /// <summary>
        /// Runs only for a click on a combo-box cell. It turns off immediate row repositioning,
        /// focuses the clicked column, and, when the click is on another row, moves focus and the
        /// single selection to it.
        /// </summary>
        private void HandleMouseDown(GridView grid, MouseEventArgs args)
        {
            GridHitInfo hitInfo = grid.CalcHitInfo(args.Location);

            if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit is RepositoryItemComboBox)
            {
                grid.OptionsBehavior.ImmediateUpdateRowPosition = false;
                grid.FocusedColumn = hitInfo.Column;

                if (grid.FocusedRowHandle != hitInfo.RowHandle)
                {
                    grid.ClearSelection();
                    grid.FocusedRowHandle = hitInfo.RowHandle;
                    grid.SelectRow(hitInfo.RowHandle);
                }

                // reinitiates actual editor
                grid.SetFocusedRowCellValue(grid.FocusedColumn, (string) grid.GetFocusedRowCellValue(grid.FocusedColumn));
            }
        }

        /// <summary>
        /// Applies only to cells whose editor is a check edit. With more than one row, it clears
        /// all sorting and puts back only the clicked column's sort order. Immediate row
        /// repositioning is turned on again in every such case.
        /// </summary>
        private void HandleMouseUp(GridView grid, MouseEventArgs args)
        {
            GridHitInfo hitInfo = grid.CalcHitInfo(args.Location);

            if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit)
            {
                // if more than one row is available -> cancel sorting but show new editor content
                if (grid.RowCount > 1)
                {
                    GridColumn column = hitInfo.Column;
                    if (column.SortOrder != ColumnSortOrder.None)
                    {
                        ColumnSortOrder order = column.SortOrder;
                        grid.ClearSorting();
                        column.SortOrder = order;
                    }
                }

                grid.OptionsBehavior.ImmediateUpdateRowPosition = true;
            }
        }

        /// <summary>
        /// Lower and upper bounds appear only when set. For example, MinBAG 2 and MaxBAG 128 give
        /// "2ms &lt; BAG &lt; 128", with the unit and the BAG label taken from resources. MinBAG 0
        /// with a maximum set gives "BAG &lt; 128" plus the unit. With neither set the result is
        /// empty.
        /// </summary>
        private string BuildHintTextBAG()
        {
            StringBuilder builder = new StringBuilder();

            if (MinBAG != 0 || MaxBAG != uint.MaxValue)
            {
                if (MinBAG != 0)
                {
                    builder.AppendFormat("{0}{1} < ", MinBAG, Resources.MilliSec);
                }

                builder.Append(Resources.BAG);

                if (MaxBAG != uint.MaxValue)
                {
                    builder.AppendFormat(" < {0}{1}", MaxBAG, Resources.MilliSec);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Ignored rows are skipped, and a null configuration or any mode other than pass or block
        /// gives an empty string.
        /// </summary>
        private string BuildHintTextFlags(BindingList<FlagInfo> list)
        {
            StringBuilder builder = new StringBuilder();
            bool first = true;

            if (FilterBlock.Configuration == null)
            {
                return builder.ToString();
            }

            switch (FilterBlock.Configuration.OperationMode)
            {
                // Pass mode describes what is let through: Activated rows are listed by quoted
                // name, Deactivated rows are prefixed with the Not text, and all are joined with
                // And.
                case OperationMode.PassFilter:
                    {
                        foreach (FlagInfo info in list)
                        {
                            switch (info.Activation)
                            {
                                case FlagInfo.State.Activated:
                                    {
                                        if (!first)
                                        {
                                            builder.AppendFormat(" {0} ", Resources.And);
                                        }

                                        builder.AppendFormat("\"{0}\"", info.Name);
                                        first = false;
                                        break;
                                    }

                                case FlagInfo.State.Deactivated:
                                    {
                                        if (!first)
                                        {
                                            builder.AppendFormat(" {0} ", Resources.And);
                                        }

                                        builder.AppendFormat("{0}\"{1}\"", Resources.Not, info.Name);
                                        first = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                // Block mode describes the same selection from the other side. The text starts
                // with AllExcept, Activated rows get the Not prefix, Deactivated rows appear bare,
                // and all are joined with Or.
                case OperationMode.BlockFilter:
                    {
                        foreach (FlagInfo info in list)
                        {
                            switch (info.Activation)
                            {
                                case FlagInfo.State.Activated:
                                    {
                                        if (first)
                                        {
                                            builder.Append(Resources.AllExcept);
                                        }
                                        else
                                        {
                                            builder.AppendFormat(" {0} ", Resources.Or);
                                        }

                                        builder.AppendFormat("{0}\"{1}\"", Resources.Not, info.Name);
                                        first = false;
                                        break;
                                    }

                                case FlagInfo.State.Deactivated:
                                    {
                                        if (first)
                                        {
                                            builder.Append(Resources.AllExcept);
                                        }
                                        else
                                        {
                                            builder.AppendFormat(" {0} ", Resources.Or);
                                        }

                                        builder.AppendFormat("\"{0}\"", info.Name);
                                        first = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Uses the same And/Or choice as BuildHintTextFlags so that the joins between parts and
        /// within a part read the same way. Other modes append nothing.
        /// </summary>
        private void AppendOperator(StringBuilder builder)
        {
            switch (FilterBlock.Configuration.OperationMode)
            {
                case OperationMode.PassFilter:
                    {
                        builder.AppendFormat(" {0} ", Resources.And);
                        break;
                    }

                case OperationMode.BlockFilter:
                    {
                        builder.AppendFormat(" {0} ", Resources.Or);
                        break;
                    }
            }
        }

        //-------------------------------------------------------
        // event handlers
        //-------------------------------------------------------
        private void OnFrameStatusValueChanged(object sender, EventArgs args)
        {
            // Posting the editor first commits the combo selection to the FlagInfo row, so the
            // mask rebuild sees the new activation.
            FrameStatusGrid.PostEditor();
            HandleComboBoxValueChanged(sender, args);
        }

        private void OnErrorTypeValueChanged(object sender, EventArgs args)
        {
            ErrorTypesGrid.PostEditor();
            HandleComboBoxValueChanged(sender, args);
        }

        private void OnFrameStatusMouseDown(object sender, MouseEventArgs args)
        {
            HandleMouseDown(FrameStatusGrid, args);
        }

        private void OnFrameStatusMouseUp(object sender, MouseEventArgs args)
        {
            HandleMouseUp(FrameStatusGrid, args);
        }

        private void OnErrorTypeMouseDown(object sender, MouseEventArgs args)
        {
            HandleMouseDown(ErrorTypesGrid, args);
        }

        private void OnErrorTypeMouseUp(object sender, MouseEventArgs args)
        {
            HandleMouseUp(ErrorTypesGrid, args);
        }

        /// <summary>
        /// While loading, this returns at once. Otherwise it makes sure a condition exists or is
        /// dropped before MinBAG is written.
        /// </summary>
        private void OnBAGMinimumChecked(object sender, EventArgs args)
        {
            if (mSuspended)
            {
                return;
            }

            // initialize
            AddOrRemoveCondition();

            mBAGMinValue.Enabled = mBAGMinActive.Checked;
            if (mBAGMinValue.Enabled)
            {
                // Turning the minimum on starts it at 1, since 0 would mean "no minimum". Setting
                // Text then raises OnBAGMinValueChanged, which parses the same value.
                MinBAG = 1;
                mBAGMinValue.Text = MinBAG.ToString();
            }
            else
            {
                // The 0 write is dropped when AddOrRemoveCondition has just removed the condition.
                // The empty text in the now-disabled box raises no error.
                MinBAG = 0u;
                mBAGMinValue.Text = string.Empty;
            }

            FilterBlock.UpdateConditionHints();
            FilterBlock.SetConfigurationDirty();
        }

        private void OnBAGMaximumChecked(object sender, EventArgs args)
        {
            if (mSuspended)
            {
                return;
            }

            // initialize
            AddOrRemoveCondition();

            // Same flow as the minimum check box, with uint.MaxValue as the "off" value.
            mBAGMaxValue.Enabled = mBAGMaxActive.Checked;
            if (mBAGMaxValue.Enabled)
            {
                // KRedundancyError is 0x80, so a newly checked maximum starts at 128.
                MaxBAG = KRedundancyError /* 128 */;
                mBAGMaxValue.Text = MaxBAG.ToString();
            }
            else
            {
                MaxBAG = uint.MaxValue;
                mBAGMaxValue.Text = string.Empty;
            }

            FilterBlock.UpdateConditionHints();
            FilterBlock.SetConfigurationDirty();
        }

        /// <summary>
        /// Ignored during loading. Each run first clears this box's error and then sets at most one
        /// new message.
        /// </summary>
        private void OnBAGMinValueChanged(object sender, EventArgs args)
        {
            if (mSuspended)
            {
                return;
            }

            try
            {
                // suppress expected error
                mMinBAGError.SetError(mBAGMinValue, string.Empty);

                // An empty box is an error only while enabled. In that case MinBAG keeps its
                // previous value.
                if (string.IsNullOrEmpty(mBAGMinValue.Text))
                {
                    if (mBAGMinValue.Enabled)
                    {
                        mMinBAGError.SetError(mBAGMinValue, Resources.ErrorEmptyMin);
                    }
                }
                else
                {
                    // uint.Parse throws on non-digits, a sign, or values above 4294967295; the
                    // catch below shows the invalid-number error. A parsed value is stored even if
                    // it is out of order with the maximum. A minimum of 0 means no lower bound.
                    MinBAG = uint.Parse(mBAGMinValue.Text);
                    // The order check runs only when both limits are set. For example, MaxBAG 100
                    // with a typed minimum of 150 shows the error and skips the hint and dirty
                    // updates.
                    if ((MinBAG != 0) && (MaxBAG != uint.MaxValue) && (MinBAG > MaxBAG))
                    {
                        mMinBAGError.SetError(mBAGMinValue, Resources.ErrorMinGreaterMax);
                    }
                    else
                    {
                        FilterBlock.UpdateConditionHints();
                        FilterBlock.SetConfigurationDirty();
                    }

                    // suppress potentially unjustified error
                    mMaxBAGError.SetError(mBAGMaxValue, string.Empty);
                }
            }
            catch (Exception)
            {
                mMinBAGError.SetError(mBAGMinValue, Resources.ErrorInvalidNumber);
            }
        }

        /// <summary>
        /// Mirror of OnBAGMinValueChanged for the maximum box, with the same order check from the
        /// other side.
        /// </summary>
        private void OnBAGMaxValueChanged(object sender, EventArgs args)
        {
            if (mSuspended)
            {
                return;
            }

            try
            {
                // suppress expected error
                mMaxBAGError.SetError(mBAGMaxValue, string.Empty);

                if (string.IsNullOrEmpty(mBAGMaxValue.Text))
                {
                    if (mBAGMaxValue.Enabled)
                    {
                        mMaxBAGError.SetError(mBAGMaxValue, Resources.ErrorEmptyMax);
                    }
                }
                else
                {
                    // A typed 4294967295 equals the "no maximum" value, so the order check and the
                    // hint both treat it as unset.
                    MaxBAG = uint.Parse(mBAGMaxValue.Text);
                    if ((MinBAG != 0) && (MaxBAG != uint.MaxValue) && (MinBAG > MaxBAG))
                    {
                        mMaxBAGError.SetError(mBAGMaxValue, Resources.ErrorMaxLessMin);
                    }
                    else
                    {
                        FilterBlock.UpdateConditionHints();
                        FilterBlock.SetConfigurationDirty();
                    }

                    // suppress potentially unjustified error
                    mMinBAGError.SetError(mBAGMinValue, string.Empty);
                }
            }
            catch (Exception)
            {
                mMaxBAGError.SetError(mBAGMaxValue, Resources.ErrorInvalidNumber);
            }
        }

        //-------------------------------------------------------
        // members
        //-------------------------------------------------------
        private FilterBlockControl mControl;
        /// <summary>
        /// mControl and mFilterBlock are set only by Init; the block is needed by almost every
        /// other method.
        /// </summary>
        private FilterBlock mFilterBlock;
        /// <summary>
        /// Null until loaded or created by AddOrRemoveCondition, and cleared again when every
        /// criterion is turned off. The Mask, Flags, MinBAG and MaxBAG properties hide the null
        /// case.
        /// </summary>
        private FlagsCondition mCondition;

        /// <summary>
        /// Set only while LoadConditions copies condition values into the controls, so their change
        /// events are ignored during that time.
        /// </summary>
        private bool mSuspended;

        /// <summary>
        /// Created in the constructor and reused for the control's lifetime. They are bound to the
        /// grids in Init, so edits made in the grid change these FlagInfo objects directly.
        /// </summary>
        private BindingList<FlagInfo> mFrameStatus;
        private BindingList<FlagInfo> mErrorTypes;
    }
}
