/*
 * Runs a signal extractor over a log file and shows the signal generators it reports in a grid. It
 * works in one of two modes: parse mode collects new generators, and validate mode checks a given
 * list of generators against the file. The host drives the dialog through the ILogFileParser
 * callbacks and channel setters, while the buttons, a timer and the context menu drive the
 * extractor through CANoeServiceAdapter. Behaviour hangs on the ParseStates value: every change of
 * ParseState refreshes buttons and captions through UpdateGUI, and the callbacks, buttons and menu
 * checks consult it before acting. Rows live in the ParseVerify table of mSymbolParserData, each
 * holding its SignalGenerator in Tag, and on OK the generators are copied to ResultGenerators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.Properties;

namespace ZenraRo.SignalGenerators.GUI
{
    /// <summary>
    /// GUI-Klasse des SignalGenerator-Loggfile-Parsers bzw. Signal-Verifiers.
    /// </summary>
    class LogFileParser : Form, JaldaNex.SignalGenerators.ILogFileParser
    {
        /// <summary>
        /// Log file being parsed; its ToString() serves as the path for the existence check and for
        /// the extractor.
        /// </summary>
        private File mLogFile;
        /// <summary>
        /// In validate mode the generators to check against the file; in parse mode the empty list
        /// set by the parse constructor.
        /// </summary>
        private SignalGeneratorList mGeneratorsToValidate;
        /// <summary>
        /// Collects generators deleted from the grid so the caller can read them through
        /// RemovedGenerators after the dialog closes.
        /// </summary>
        private SignalGeneratorList mRemovedGenerators;
        /// <summary>
        /// Set only by the validate constructor, so in parse mode it stays false and Delete and the
        /// Remove item do nothing.
        /// </summary>
        private bool mAllowRemoveGenerators;
        private bool mIsValidateMode;
        /// <summary>
        /// Cleared once InitializeChannelsCB locks the combo box to the channel matching the
        /// generators' network; UpdateGUIParseMode then keeps the combo box disabled.
        /// </summary>
        private bool mChannelSelectAllowed;
        /// <summary>
        /// Filled in mBTOk_Click; the parse constructor hands this same list object to its caller
        /// through its out parameter.
        /// </summary>
        private SignalGeneratorList mResultGenerators;
        /// <summary>
        /// Reported by the extractor through FirstParsedChannel and MultipleChannelsFound, reset on
        /// load and on every start, and read by CheckMoreChannels.
        /// </summary>
        private int mFirstChannel;
        private bool mMoreChannels;
        /// <summary>
        /// Lets the multiple-channels warning appear once; cleared after showing it and set again
        /// on load and whenever another channel is selected.
        /// </summary>
        private bool mShowMoreChannelsError;
        /// <summary>
        /// Model table used to look up the generators already tied to this log file.
        /// </summary>
        private SignalGeneratorData.GeneratorDataTable mGeneratorTable;

        #region Statuskonstanten

        internal SignalGeneratorList ResultGenerators
        {
            get { return mResultGenerators; }
        }

        internal SignalGeneratorList RemovedGenerators
        {
            get { return mRemovedGenerators; }
        }

        /// <summary>
        /// Null when the combo box has no selection, which UpdateGUI uses to disable the Start
        /// button.
        /// </summary>
        private Channel SelectedChannel
        {
            get { return mCBChannels.SelectedItem as Channel; }
        }

        private int ParseProgress
        {
            get { return mParsingProgressBar.Value; }
            // Values outside the bar's Minimum..Maximum are dropped instead of assigned; with a
            // 0..100 bar, a reported 120 leaves the bar where it was.
            set
            {
                if (value >= mParsingProgressBar.Minimum && value <= mParsingProgressBar.Maximum)
                {
                    mParsingProgressBar.Value = value;
                }
            }
        }

        /// <summary>
        /// psUndefined until Load finds the file (psNotStarted) or not (psFileDontExist); Start
        /// leads to psRunning, then psPaused, psStopped or psFinished; psDBChanged comes from the
        /// host and psNoSymbols appears when the last row is removed.
        /// </summary>
        private enum ParseStates {
            psNotStarted,
            psFinished,
            psPaused,
            psStopped,
            psRunning,        
            psDBChanged,
            psFileDontExist,
            psNoSymbols,
            psUndefined
        }

        /// <summary>
        /// Starting as psUndefined makes callbacks and buttons ignore input until
        /// LogFileParser_Load has checked the file.
        /// </summary>
        private ParseStates mParseState = ParseStates.psUndefined;
        private ParseStates ParseState
        {
            get { return mParseState; }
            set
            {
                // UpdateGUI runs only on a real change, so assigning the current state again does
                // not refresh the controls; code needing a refresh calls UpdateGUI itself, as Load
                // does.
                if (mParseState != value)
                {
                    mParseState = value;
                    UpdateGUI();
                }
            }
        }

        private String StateInfoCaption
        {
            get { return mLBStateInfo.Text; }
            set 
            {
                // Equal text is skipped to avoid a needless repaint; Invalidate then makes the
                // label redraw with the new text.
                if (!mLBStateInfo.Text.Equals(value))
                {
                    mLBStateInfo.Text = value;
                    mLBStateInfo.Invalidate();
                }
            }
        }

        private String StateInfoDetails
        {
            get { return mLBStateInfo2.Text; }
            set { if (!mLBStateInfo2.Text.Equals(value)) mLBStateInfo2.Text = value; }
        }

        #endregion

        #region privater Konstruktor, öffentliche Konstruktoren

        /// <summary>
        /// Shared setup for both modes; the mode fixed here decides which columns, captions and
        /// enabled controls the dialog starts with.
        /// </summary>
        private LogFileParser(SignalGeneratorData.GeneratorDataTable generatorTable, bool validateMode, File file)
        {
            mGeneratorTable = generatorTable;
            mLogFile = file;
            mIsValidateMode = validateMode;
            mResultGenerators = new SignalGeneratorList();
            mRemovedGenerators = new SignalGeneratorList();
            
            // The designer controls must exist before the image items, colors and column settings
            // below touch them.
            InitializeComponent();
            InitializeImageComboBoxes();
            InitializeColors();

            if (SignalGeneratorModel.IsNetworkNameNeeded)
            {
                mColNetwork.Visible = true;
            }

            if (mIsValidateMode)
            {
                // In validate mode the table does not number the unique generator ID column
                // itself; in parse mode DataTable auto-increment assigns it to each new row.
                mSymbolParserData.ParseVerify.UniqueGeneratorIDColumn.AutoIncrement = false;
                mColActive.Visible = true;
                mColFound.Visible = true;
                mCBChannels.Enabled = false;
                label6.Enabled = false;
                mLbTableCaption.Text = Resources.VerifyDlgTableCaption;
                this.Text = Resources.LogfileVerifyCaption;
            }
            else
            {
                mSymbolParserData.ParseVerify.UniqueGeneratorIDColumn.AutoIncrement = true;
                mLbTableCaption.Text = Resources.ParseDlgTableCaption;       
            }
        }

        /// <summary>
        /// Validate-mode constructor: allowRemoveGenerators governs the Remove item and the Delete
        /// key, allowActivate whether the Active column can be edited.
        /// </summary>
        internal LogFileParser(SignalGeneratorData.GeneratorDataTable generatorTable, File file, SignalGeneratorList generatorsToValidate, bool allowRemoveGenerators, bool allowActivate)
            : this(generatorTable, true, file)
        {
            mGeneratorsToValidate = generatorsToValidate;
            mAllowRemoveGenerators = allowRemoveGenerators;
            mRemoveToolStripMenuItem.Visible = mAllowRemoveGenerators;

            // Only validate mode gets the context menu with Remove, Activate and Deactivate.
            this.mGridControl.ContextMenuStrip = this.mVerifierContextMenuStrip;
            this.mColActive.OptionsColumn.ReadOnly = !allowActivate;
        }

        /// <summary>
        /// Parse-mode constructor; resultList is the same object as mResultGenerators, so the
        /// caller sees the generators added when OK is clicked.
        /// </summary>
        internal LogFileParser(SignalGeneratorData.GeneratorDataTable generatorTable, File file, out SignalGeneratorList resultList)
            : this(generatorTable, false, file)
        {
            // An empty list keeps mGeneratorsToValidate non-null in parse mode.
            mGeneratorsToValidate = new SignalGeneratorList();
            resultList = mResultGenerators;
        }

        #endregion

        private void InitializeImageComboBoxes()
        {
            // Adds three items built from 0, 1 and 2, one per image in mFoundStateImages, so the
            // Found column shows a symbol's found state as an image.
            this.mRepoItemFoundStateImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]
            {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(2)
            });
        }

        private void InitializeColors()
        {
            // Grid line and even-row colors come from the host application's utility functions;
            // rows selected while the grid lacks focus keep a Control-colored background with
            // black text.
            System.Drawing.Color mGridColor = CANoeServiceAdapter.CANoeApplication.UtilityFunctions.GUIGridGetColorForGridLines();
            this.mGridView.Appearance.HorzLine.BackColor = mGridColor;
            this.mGridView.Appearance.VertLine.BackColor = mGridColor;

            this.mGridView.Appearance.EvenRow.BackColor = CANoeServiceAdapter.CANoeApplication.UtilityFunctions.GUIGridGetBackgroundColorForEvenRows();
            this.mGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
            this.mGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
        }

        #region ILogFileParser Member

        /// <summary>
        /// Callback for each batch of generators the extractor reports: validate mode marks
        /// existing rows as found, parse mode adds new rows and shows the found text once a batch
        /// is non-empty.
        /// </summary>
        public void AddFoundReplays(IList<ISignalGenerator> sgList, int progress)
        {
            // Callbacks after a database change, before Load or without a file are dropped.
            if (ParseState == ParseStates.psDBChanged ||
                ParseState == ParseStates.psUndefined ||
                ParseState == ParseStates.psFileDontExist)
            {
                return;
            }

            ParseProgress = progress;

            if (mIsValidateMode)
            {
                foreach (SignalGenerator sg in sgList)
                {
                    mSymbolParserData.ParseVerify.FoundExistingGenerator(sg);
                }
            }
            else
            {
                foreach (SignalGenerator sg in sgList)
                {
                    mSymbolParserData.ParseVerify.AddNewSignalGenerator(sg);
                }

                if (sgList.Count > 0)
                {
                    StateInfoDetails = Resources.ParseState2;
                }
            }

            // Lets the form handle pending messages, so grid, progress bar and buttons update
            // between callbacks.
            Application.DoEvents();
        }

        /// <summary>
        /// When finished is true, rows still unknown are marked missing before the state becomes
        /// psFinished, so the all-found check in UpdateGUIValidateMode already sees final values;
        /// then the multiple-channels warning may appear.
        /// </summary>
        public void UpdateProgress(int progress, Boolean finished)
        {
            if (ParseState == ParseStates.psDBChanged ||
                ParseState == ParseStates.psUndefined ||
                ParseState == ParseStates.psFileDontExist)
            {
                return;
            }

            ParseProgress = progress;
            if (finished)
            {
                mSymbolParserData.ParseVerify.SetUnkwnonSignalsInLogfileToMissing();
                ParseState = ParseStates.psFinished;
                CheckMoreChannels();                
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Host callback: psDBChanged disables the grid and OK and makes later progress callbacks
        /// be ignored until Start is pressed again.
        /// </summary>
        public void DatabaseChanged()
        {
            ParseState = ParseStates.psDBChanged;
            Application.DoEvents();
        }

        public int FirstParsedChannel
        {
            set { mFirstChannel = value; }
        }

        public Boolean MultipleChannelsFound
        {
            set { mMoreChannels = value; }
        }

        #endregion

        #region Event-Handling

        private void LogFileParser_Load(object sender, EventArgs e)
        {
            // Makes the grid finish its initialization before SetColumnsOrder sets column
            // positions.
            mGridControl.ForceInitialize();
            SetColumnsOrder();

            // Keeps the Network column in step when the model's network-name requirement changes
            // while the dialog is open; FormClosing removes this handler again.
            SignalGeneratorModel.Instance.NetworkNameNeededChanged += new EventHandler(OnNetworkNameNeededChanged);

            // Only at run time are the file, channels and rows touched; the designer skips this
            // part.
            if (!this.DesignMode)
            {
                StateInfoDetails = "";

                mTBFileName.Text = mLogFile.ToString();
                mFirstChannel = 0;
                mMoreChannels = false;
                mShowMoreChannelsError = true;
                mChannelSelectAllowed = true;

                InitializeChannelsCB();

                // If the file is missing, CheckFileExists has already set psFileDontExist;
                // otherwise the dialog waits for Start.
                if (CheckFileExists())
                {                   
                    ParseState = ParseStates.psNotStarted;
                }

                if (mIsValidateMode)
                {
                    // Each generator starts as not found and gets a row; AddFoundReplays marks
                    // rows found as the extractor reports them.
                    foreach (SignalGenerator sg in mGeneratorsToValidate)
                    {
                        sg.Found = false;
                        mSymbolParserData.ParseVerify.AddSignalGeneratorToVerify(sg);
                    }
                }

                // The state setter refreshed only on its change, before the rows were added; this
                // call refreshes with everything in place.
                UpdateGUI();
            }
        }

        /// <summary>
        /// Closing is refused while a run is active, so the user must pause or stop first;
        /// otherwise the extractor is destroyed and the model handler removed, which works with a
        /// new delegate because delegates to the same method on the same object compare equal.
        /// </summary>
        private void LogFileParser_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ParseStates.psRunning == ParseState)
            {
                e.Cancel = true;
            }
            else
            {
                CANoeServiceAdapter.DestroySignalExtractor();
                SignalGeneratorModel.Instance.NetworkNameNeededChanged -= new EventHandler(OnNetworkNameNeededChanged);
            }
        }

        private void OnNetworkNameNeededChanged(object sender, EventArgs e)
        {
            mColNetwork.Visible = SignalGeneratorModel.IsNetworkNameNeeded;
            SetColumnsOrder();
        }

        /// <summary>
        /// Starts a run in states without an active run (NotStarted, Stopped, Finished, DBChanged);
        /// in the remaining states the run is stopped.
        /// </summary>
        private void mBtStartStop_Click(object sender, EventArgs e)
        {
            if (ParseStates.psUndefined == ParseState ||
                ParseStates.psFileDontExist == ParseState)
            {
                return;
            }
            if (ParseStates.psDBChanged == ParseState ||
                ParseStates.psNotStarted == ParseState ||
                ParseStates.psStopped == ParseState ||
                ParseStates.psFinished == ParseState)
            {
                DoStartParsing();
            }
            else
            {
                DoPauseStopParsing(true);
            }
        }

        /// <summary>
        /// Toggles between psRunning and psPaused; any other state does nothing here.
        /// </summary>
        private void mBtPauseContinue_Click(object sender, EventArgs e)
        {
            if (ParseStates.psDBChanged == ParseState ||
                ParseStates.psUndefined == ParseState ||
                ParseStates.psFileDontExist == ParseState)
            {
                return;
            }

            if (ParseStates.psRunning == ParseState)
            {
                DoPauseStopParsing(false);
            }
            else
            {
                if (ParseStates.psPaused == ParseState)
                {
                    DoContinueParsing();
                }
            }
        }

        private void mBtHelp_Click(object sender, EventArgs e)
        {
            // Opens the online help topic for the current mode.
            if (mIsValidateMode)
            {
                CANoeServiceAdapter.ShowOnlineHelp(13968u);
            }
            else
            {
                CANoeServiceAdapter.ShowOnlineHelp(13967u);
            }
        }

        /// <summary>
        /// Validate mode returns every remaining row's generator; parse mode returns only the
        /// selected rows, each marked as a log file generator and given the channel used, which
        /// TryGetLastChannel later reads back from this file's generators.
        /// </summary>
        private void mBTOk_Click(object sender, EventArgs e)
        {
            if (mIsValidateMode)
            {
                foreach (System.Data.DataRow row in mSymbolParserData.ParseVerify.Rows)
                {
                    SignalGeneratorData.ParseVerifyRow infoRow = (row as SignalGeneratorData.ParseVerifyRow);
                    mResultGenerators.Add(infoRow.Tag as SignalGenerator);
                }
            }
            else
            {
                System.Data.DataRow dRow;
                SignalGeneratorData.ParseVerifyRow infoRow;
                SignalGenerator sg;
                foreach (int rowHandle in mGridView.GetSelectedRows())
                {
                    dRow = this.mGridView.GetDataRow(rowHandle);
                    infoRow = dRow as SignalGeneratorData.ParseVerifyRow;
                    sg = (infoRow.Tag as SignalGenerator);
                    sg.Type = GeneratorType.gtLogFile;
                    sg.File.LastSelectedChannel = SelectedChannel;
                    mResultGenerators.Add(sg);
                }
            }
        }

        private void mCBChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A newly selected channel means a new run, so the multiple-channels warning may show
            // again.
            mShowMoreChannelsError = true;
        }

        private void mGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected rows under the same rules as the Remove menu
            // item.
            if (e.KeyData == Keys.Delete)
            {
                if (IsRemoveAllowed())
                {
                    DoRemoveGenerators(GetSelectedDataTableRows());
                }
            }
        }

        private void mVerifierContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Items are enabled anew each time the menu opens, from the current selection and
            // state.
            this.mActivateToolStripMenuItem.Enabled = IsActivateAllowed();
            this.mDeactivateToolStripMenuItem.Enabled = IsActivateAllowed();
            this.mRemoveToolStripMenuItem.Enabled = IsRemoveAllowed();
        }

        private void mVerifierContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            IList<SignalGeneratorData.ParseVerifyRow> selectedGenerators = GetSelectedDataTableRows();

            if (mActivateToolStripMenuItem == e.ClickedItem)
            {
                DoActivateGenerators(selectedGenerators, true);
            }
            else if (mDeactivateToolStripMenuItem == e.ClickedItem)
            {
                DoActivateGenerators(selectedGenerators, false);
            }
            else if (mRemoveToolStripMenuItem == e.ClickedItem)
            {
                DoRemoveGenerators(selectedGenerators);
            }
        }

        private void mRepoItemActiveCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // CloseEditor commits the check box value to the focused row first, so row.Active
            // holds the new value that is then copied to the generator.
            this.mGridView.CloseEditor();

            SignalGeneratorData.ParseVerifyRow selectedGenerator = (mGridView.GetFocusedDataRow() as SignalGeneratorData.ParseVerifyRow);
            SignalGenerator sg = selectedGenerator.Tag as SignalGenerator;
            sg.Active = selectedGenerator.Active;
        }

        private void mStopTimer_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it stops itself and pauses the run if still active. DoStartParsing
            // starts it with a 2000 ms interval, so a run not finished two seconds after Start is
            // paused and the user resumes it with Pause/Continue.
            mStopTimer.Stop();
            if (ParseStates.psRunning == ParseState)
            {
                DoPauseStopParsing(false);
            }
        }
        #endregion

        #region Methoden, Helfer
        /// <summary>
        /// stop true gives psStopped (Start/Stop button), false gives psPaused (Pause button or
        /// timer); either way the extractor is only paused, and DoStartParsing destroys it before
        /// the next run.
        /// </summary>
        private void DoPauseStopParsing(Boolean stop)
        {
            if (ParseStates.psUndefined == ParseState)
            {
                return;
            }
            if (stop)
            {
                ParseState = ParseStates.psStopped;
            }
            else
            {
                ParseState = ParseStates.psPaused;
            }
            CANoeServiceAdapter.PauseSignalExtractor();

            // A paused or stopped run may already know of multiple channels, so the warning is
            // offered here as well as at finish.
            CheckMoreChannels();
        }

        /// <summary>
        /// Resumes the extractor that DoPauseStopParsing paused.
        /// </summary>
        private void DoContinueParsing()
        {
            if (ParseStates.psUndefined == ParseState)
            {
                return;
            }
            ParseState = ParseStates.psRunning;
            CANoeServiceAdapter.ContinueSignalExtractor();
        }

       
        /// <summary>
        /// Starts a fresh run: checks file and channel, resets progress and channel flags, replaces
        /// any earlier extractor, then starts the new one.
        /// </summary>
        private void DoStartParsing()
        {
            if (ParseStates.psUndefined == ParseState)
            {
                return;
            }

            if (!CheckFileExists())
            {
                return;
            }

            // A channel of undefined type is refused with a message and the state stays unchanged.
            if (ChannelType.ctUndefined == SelectedChannel.Type)
            {
                SignalGeneratorMessages.ShowErrorMessage(Resources.ErrorNoChannel);
                return;
            }

            ParseProgress = 0;

            mFirstChannel = 0;
            mMoreChannels = false;
            mGridControl.Enabled = true;            

            // In psNotStarted no extractor has been created yet, so there is nothing to destroy.
            if (ParseStates.psNotStarted != ParseState )
            {
                CANoeServiceAdapter.DestroySignalExtractor();
            }

            // Validate mode keeps its rows, resets their found state and passes the generators to
            // look for; parse mode passes null and true and clears all rows, so the run rebuilds
            // the list from scratch.
            if (mIsValidateMode)
            {
                mSymbolParserData.ParseVerify.SetAllSignalsInLogfileToUnknown();
                CANoeServiceAdapter.CreateSignalExtractor(mLogFile.ToString(), SelectedChannel, mGeneratorsToValidate, false);
            }
            else
            {
                CANoeServiceAdapter.CreateSignalExtractor(mLogFile.ToString(), SelectedChannel, null, true);
                mSymbolParserData.ParseVerify.Clear();
            }
            // Arms the auto-pause in mStopTimer_Tick.
            mStopTimer.Start();
            // Set before StartSignalExtractor; if the extractor reported completion during that
            // call, setting psRunning afterwards would overwrite psFinished.
            ParseState = ParseStates.psRunning;
            CANoeServiceAdapter.StartSignalExtractor();            
        }

        /// <summary>
        /// Sets Active on both the generator and its row so grid and model agree.
        /// </summary>
        private void DoActivateGenerators(IList<SignalGeneratorData.ParseVerifyRow> generatorRows, bool activate)
        {
            SignalGenerator sg;
            foreach (SignalGeneratorData.ParseVerifyRow row in generatorRows)
            {
                sg = row.Tag as SignalGenerator;
                sg.Active = activate;
                row.Active = activate;
            }
        }

        /// <summary>
        /// Records each row's generator in mRemovedGenerators and drops its row; outside
        /// psNotStarted an extractor exists, so it is told to forget these generators too.
        /// </summary>
        private void DoRemoveGenerators(IList<SignalGeneratorData.ParseVerifyRow> generatorRows)
        {
            SignalGeneratorList sgList = new SignalGeneratorList();
            foreach (SignalGeneratorData.ParseVerifyRow row in generatorRows)
            {
                sgList.Add(row.Tag as SignalGenerator);
                mRemovedGenerators.Add(row.Tag as SignalGenerator);
                mSymbolParserData.ParseVerify.RemoveParseVerifyRow(row);
            }

            if (ParseStates.psNotStarted != ParseState)
            {
                CANoeServiceAdapter.RemoveGeneratorsFromSignalExtractor(sgList);
            }

            // An empty table moves to psNoSymbols, which disables Start, activation and removal;
            // otherwise the first row is selected and focused so the grid keeps a selection for
            // the next action.
            if (mSymbolParserData.ParseVerify.Rows.Count == 0)
            {
                ParseState = ParseStates.psNoSymbols;
            }
            else
            {
                mGridView.SelectRow(0);
                mGridView.FocusedRowHandle = 0;
            }
        }

        /// <summary>
        /// Picks a channel in order: a channel whose network equals the first signal generator's
        /// network, which also locks the combo box; else a channel on the last selected channel's
        /// network; else the first entry. With channels on A, B, C and generators on B, B is
        /// selected and locked; with no match but a last channel on C, C is selected and the box
        /// stays free.
        /// </summary>
        private void InitializeChannelsCB()
        {
            int selectedIndex = -1;
            int lastSelectedIndex = -1;
            int index;
            String networkName = TryGetNetworkName();
            Channel lastChannel = TryGetLastChannel();
            foreach (Channel channel in CANoeServiceAdapter.SignalExtractorChannels)
            {
                index = mCBChannels.Items.Add(channel);
                if (channel.Network.Equals(networkName))
                {
                    selectedIndex = index;
                    // A matched channel needs no last-channel check; later matches overwrite the
                    // indexes, so with duplicate networks the last one wins.
                    continue;
                }

                if (lastChannel != null && channel.Network.Equals(lastChannel.Network))
                {
                    lastSelectedIndex = index;
                }
            }

            if (-1 != selectedIndex)
            {
                mCBChannels.SelectedIndex = selectedIndex;
                this.mCBChannels.Enabled = false;
                mChannelSelectAllowed = false;
            }
            else if (-1 != lastSelectedIndex)
            {
                mCBChannels.SelectedIndex = lastSelectedIndex;
            }
            else if (mCBChannels.Items.Count > 0)
            {
                mCBChannels.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the network of the first generator whose symbol is a signal, taken from the
        /// generators to validate in validate mode or from this file's log file generators in parse
        /// mode; empty when there is none.
        /// </summary>
        private String TryGetNetworkName()
        {
            String result = "";
            SignalGeneratorList list = mGeneratorsToValidate;
            if (!mIsValidateMode)
            {
                list = mGeneratorTable.GetGeneratorsByLogfile(mLogFile, GeneratorType.gtLogFile, true);
            }
            
            foreach (SignalGenerator sg in list)
            {
                if (sg.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.stSignal)
                {
                    result = sg.Symbol.Network;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Channel last used with this file, read from the first of its generators in the table;
        /// null when the file has none.
        /// </summary>
        private Channel TryGetLastChannel()
        {
            Channel result = null;
            SignalGeneratorList list = mGeneratorTable.GetGeneratorsByLogfile(mLogFile, GeneratorType.gtLogFile, true);
            if (list.Count > 0)
            {
                result = list[0].File.LastSelectedChannel;
            }

            return result;
        }

        /// <summary>
        /// Shows the warning with the selected channel type and the first channel reported by the
        /// extractor, then blocks it until the flag is set again.
        /// </summary>
        private void CheckMoreChannels()
        {
            if (mShowMoreChannelsError && mMoreChannels)
            {
                mShowMoreChannelsError = false;
                SignalGeneratorMessages.ShowMoreChannelsWarningBox(SelectedChannel.Type, mFirstChannel);
            }
        }

        /// <summary>
        /// A missing file also moves the dialog to psFileDontExist, which disables Start, the grid
        /// and OK.
        /// </summary>
        private Boolean CheckFileExists()
        {
            Boolean result = true;
            if (!System.IO.File.Exists(mLogFile.ToString()))
            {
                ParseState = ParseStates.psFileDontExist;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Shows the validate-mode columns, disables channel selection and adds a row for each
        /// generator to verify, each first marked as not found.
        /// </summary>
        private void InitializeValidateMode()
        {
            mColActive.Visible = true;
            mColFound.Visible = true;
            SetColumnsOrder();
            mCBChannels.Enabled = false;
            label6.Enabled = false;

            foreach (SignalGenerator sg in mGeneratorsToValidate)
            {
                sg.Found = false;
                mSymbolParserData.ParseVerify.AddSignalGeneratorToVerify(sg);
            }
        }

        private Boolean IsActivateAllowed()
        {
            // Requires a selection and a state other than database changed, file missing, running,
            // undefined or no rows.
            if (mGridView.GetSelectedRows().Length == 0)
            {
                return false;
            }
            else if (ParseState == ParseStates.psDBChanged ||
                ParseState == ParseStates.psFileDontExist ||
                ParseState == ParseStates.psRunning ||
                ParseState == ParseStates.psUndefined ||
                ParseState == ParseStates.psNoSymbols)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private Boolean IsRemoveAllowed()
        {
            // Same checks as IsActivateAllowed, plus removal must be allowed by the validate
            // constructor.
            if (!mAllowRemoveGenerators || mGridView.GetSelectedRows().Length == 0)
            {
                return false;
            }
            else if (ParseState == ParseStates.psDBChanged ||
                ParseState == ParseStates.psFileDontExist ||
                ParseState == ParseStates.psRunning ||
                ParseState == ParseStates.psUndefined ||
                ParseState == ParseStates.psNoSymbols)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private IList<SignalGeneratorData.ParseVerifyRow> GetSelectedDataTableRows()
        {
            // Converts the grid's selected row handles into ParseVerify rows.
            List<SignalGeneratorData.ParseVerifyRow> selectedRows = new List<SignalGeneratorData.ParseVerifyRow>();
            foreach (int rowHandle in mGridView.GetSelectedRows())
            {
                selectedRows.Add(mGridView.GetDataRow(rowHandle) as SignalGeneratorData.ParseVerifyRow);
            }

            return selectedRows;
        }

        private void UpdateGUI()
        {
            // Common defaults come first, then per-state overrides, then the mode-specific step;
            // later steps overwrite texts and flags set earlier, e.g. in psRunning Start is
            // enabled here, relabelled Stop in parse mode and disabled in validate mode.
            StateInfoDetails = "";
            // can always be stopped
            mBTCancel.Enabled = true;
            mBTOk.Enabled = true;
            // Pause/Continue button
            mBtPauseContinue.Enabled = false;
            mBtPauseContinue.Text = Resources.ParseButtonPause;
            // start/stop button
            mBtStartStop.Enabled = (null == SelectedChannel) ? false : true;
            mBtStartStop.Text = Resources.ParseButtonStart;

            switch (ParseState)
            {
                case ParseStates.psNotStarted:
                    mBtStartStop.Select();
                    break;
                case ParseStates.psRunning:
                    StateInfoCaption = Resources.ParseStateRunning1;
                    mBtPauseContinue.Enabled = true;
                    mBtPauseContinue.Select();
                    mBTOk.Enabled = false;
                    mBTCancel.Enabled = false;
                    break;
                case ParseStates.psFinished:
                    StateInfoCaption = Resources.ParseStateFinished1;
                    mParsingProgressBar.Value = 100;
                    mBTOk.Select();
                    break;
                case ParseStates.psStopped:
                    // The caption includes the current progress value, e.g. a run stopped at 42
                    // shows 42.
                    StateInfoCaption = String.Format(Resources.ParseStateStopped1, mParsingProgressBar.Value);
                    mBTOk.Select();
                    break;
                case ParseStates.psPaused:
                    StateInfoCaption = Resources.ParseStatePaused1;
                    mBtPauseContinue.Enabled = true;
                    mBtPauseContinue.Select();
                    mBtPauseContinue.Text = Resources.ParseButtonContinue;
                    break;
                case ParseStates.psDBChanged:
                    StateInfoCaption = Resources.ParseStateDBChanged;
                    StateInfoDetails = Resources.ParseStateDBChanged2;
                    this.mGridControl.Enabled = false;
                    mBTOk.Enabled = false;
                    this.mBTCancel.Select();
                    break;
                case ParseStates.psFileDontExist:
                    StateInfoCaption = Resources.ParseStateFileNotFound;
                    mBtStartStop.Enabled = false;
                    this.mGridControl.Enabled = false;
                    mBTOk.Enabled = false;
                    this.mBTCancel.Select();
                    break;
                case ParseStates.psNoSymbols:
                    StateInfoCaption = Resources.ParseStateNoSymbols;
                    mBtStartStop.Enabled = false;
                    this.mBTCancel.Select();
                    break;
                default:
                    StateInfoCaption = Resources.ErrorState;
                    break;
            }
            
            if (mIsValidateMode)
            {
                UpdateGUIValidateMode();
            }
            else
            {
                UpdateGUIParseMode();
            }
        }

        private void UpdateGUIParseMode()
        {
            // The combo box is free only while channel selection is allowed and no run is active.
            mCBChannels.Enabled = mChannelSelectAllowed;

            switch (ParseState)
            {
                case ParseStates.psNotStarted:
                    StateInfoCaption = Resources.ParseStateNotStarted1;
                    break;
                case ParseStates.psRunning:
                    mBtStartStop.Text = Resources.ParseButtonStop;
                    mCBChannels.Enabled = false;
                    break;
                case ParseStates.psPaused:
                    mBtStartStop.Text = Resources.ParseButtonStop;
                    mCBChannels.Enabled = false;
                    break;
                case ParseStates.psDBChanged:
                    // After a database change the channel may be chosen again only when no signal
                    // generator fixes the network.
                    if (String.IsNullOrEmpty(TryGetNetworkName()))
                    {
                        mCBChannels.Enabled = true;
                    }
                    else
                    {
                        mCBChannels.Enabled = false;
                    }
                    break;
                case ParseStates.psFileDontExist:
                    mCBChannels.Enabled = false;
                    break;
            }
            // Once a run has begun (running, paused, stopped, finished or no symbols), the details
            // say whether any rows exist.
            if (!(ParseState == ParseStates.psUndefined ||
                ParseState == ParseStates.psDBChanged ||
                ParseState == ParseStates.psFileDontExist ||
                ParseState == ParseStates.psNotStarted))
            {
                if (mGridView.RowCount == 0)
                {
                    StateInfoDetails = Resources.ParseState2NotFound;
                }
                else
                {
                    StateInfoDetails = Resources.ParseState2;
                }
            }
        }

        private void UpdateGUIValidateMode()
        {
            // In validate mode Start/Stop is disabled while running or paused, so a run ends by
            // finishing or is held by Pause; the details stay on the not-all-found text until the
            // run finishes and the found check decides.
            switch (ParseState)
            {
                case ParseStates.psNotStarted:
                    StateInfoCaption = Resources.VerifyStateNotStarted1;
                    break;
                case ParseStates.psRunning:
                    mBtStartStop.Enabled = false;
                    break;
                case ParseStates.psPaused:
                    mBtStartStop.Enabled = false;
                    break;
            }
            if (ParseState == ParseStates.psFinished)
            {
                if (mSymbolParserData.ParseVerify.CheckAllSignalsFoundInLogfile())
                {
                    StateInfoDetails = Resources.ParseState2AllFound;
                }
                else
                {
                    StateInfoDetails = Resources.ParseState2NotAllFound;
                }
            }
            else if (ParseState == ParseStates.psPaused || ParseState == ParseStates.psRunning)
            {
                StateInfoDetails = Resources.ParseState2NotAllFound;
            }
        }

        /// <summary>
        /// Parse- bzw. Verifystart mit voreingestellter Reihenfolge der Spalten
        /// </summary>
        private void SetColumnsOrder()
        {
            // Visible columns get consecutive positions in a fixed order and hidden ones are
            // skipped; with Active, Network and Found hidden, SymbolName is 0, Database 1, Node 2
            // and Message 3.
            Int32 visibleIndex = 0;
            if (this.mColSymbolName.Visible)
            {
                this.mColSymbolName.VisibleIndex = visibleIndex++;
            }
            if (this.mColActive.Visible)
            {
                this.mColActive.VisibleIndex = visibleIndex++;
            }
            if (this.mColNetwork.Visible)
            {
                this.mColNetwork.VisibleIndex = visibleIndex++;
            }
            if (this.mColDatabase.Visible)
            {
                this.mColDatabase.VisibleIndex = visibleIndex++;
            }
            if (this.mColNode.Visible)
            {
                this.mColNode.VisibleIndex = visibleIndex++;
            }
            if (this.mColMessage.Visible)
            {
                this.mColMessage.VisibleIndex = visibleIndex++;
            }
            if (this.mColFound.Visible)
            {
                this.mColFound.VisibleIndex = visibleIndex++;
            }
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mBTOk;
        private System.Windows.Forms.Button mBTCancel;
        private System.Windows.Forms.Button mBtHelp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox mCBChannels;
        private System.Windows.Forms.Button mBtStartStop;
        private System.Windows.Forms.TextBox mTBFileName;
        private System.Windows.Forms.ProgressBar mParsingProgressBar;
        private System.Windows.Forms.Button mBtPauseContinue;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private System.Windows.Forms.Label mLbTableCaption;
        private System.Windows.Forms.Label mLBStateInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.BindingSource mBindingSource;
        /// <summary>
        /// DataSet whose ParseVerify table is bound to the grid through mBindingSource.
        /// </summary>
        private SignalGeneratorData mSymbolParserData;
        private DevExpress.XtraGrid.Columns.GridColumn mColSymbolName;
        private DevExpress.XtraGrid.Columns.GridColumn mColDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn mColNode;
        private DevExpress.XtraGrid.Columns.GridColumn mColMessage;
        private System.Windows.Forms.Label mLBStateInfo2;
        private DevExpress.XtraGrid.Columns.GridColumn mColNetwork;
        /// <summary>
        /// Auto-pause timer handled by mStopTimer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer mStopTimer;
        private DevExpress.XtraGrid.Columns.GridColumn mColActive;
        private DevExpress.XtraGrid.Columns.GridColumn mColFound;
        private RepositoryItemImageComboBox mRepoItemFoundStateImageComboBox;
        private System.Windows.Forms.ImageList mFoundStateImages;
        private System.Windows.Forms.ContextMenuStrip mVerifierContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mRemoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mActivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeactivateToolStripMenuItem;
        private RepositoryItemCheckEdit mRepoItemActiveCheckEdit;

        /// <summary>
        /// Disposing the designer container also disposes the binding source, image list, timer and
        /// context menu created with it.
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
        /// Designer setup: builds the controls, binds the grid to the ParseVerify table through
        /// mBindingSource, loads texts and layout from resources and wires the handlers; the
        /// constructors and SetColumnsOrder then adjust the column settings made here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFileParser));
            this.mBTOk = new System.Windows.Forms.Button();
            this.mBTCancel = new System.Windows.Forms.Button();
            this.mBtHelp = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.mCBChannels = new System.Windows.Forms.ComboBox();
            this.mBtStartStop = new System.Windows.Forms.Button();
            this.mTBFileName = new System.Windows.Forms.TextBox();
            this.mParsingProgressBar = new System.Windows.Forms.ProgressBar();
            this.mBtPauseContinue = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mSymbolParserData = new SignalGeneratorData();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColSymbolName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepoItemActiveCheckEdit = new RepositoryItemCheckEdit();
            this.mColDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColNetwork = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColFound = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepoItemFoundStateImageComboBox = new RepositoryItemImageComboBox();
            this.mFoundStateImages = new System.Windows.Forms.ImageList(this.components);
            this.mLbTableCaption = new System.Windows.Forms.Label();
            this.mLBStateInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mLBStateInfo2 = new System.Windows.Forms.Label();
            this.mStopTimer = new System.Windows.Forms.Timer(this.components);
            this.mVerifierContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mRemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mActivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbolParserData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemActiveCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemFoundStateImageComboBox)).BeginInit();
            this.mVerifierContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBTOk
            // 
            resources.ApplyResources(this.mBTOk, "mBTOk");
            this.mBTOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBTOk.Name = "mBTOk";
            this.mBTOk.UseVisualStyleBackColor = true;
            this.mBTOk.Click += new System.EventHandler(this.mBTOk_Click);
            // 
            // mBTCancel
            // 
            resources.ApplyResources(this.mBTCancel, "mBTCancel");
            this.mBTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBTCancel.Name = "mBTCancel";
            this.mBTCancel.UseVisualStyleBackColor = true;
            // 
            // mBtHelp
            // 
            resources.ApplyResources(this.mBtHelp, "mBtHelp");
            this.mBtHelp.Name = "mBtHelp";
            this.mBtHelp.UseVisualStyleBackColor = true;
            this.mBtHelp.Click += new System.EventHandler(this.mBtHelp_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // mCBChannels
            // 
            this.mCBChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mCBChannels, "mCBChannels");
            this.mCBChannels.Name = "mCBChannels";
            this.mCBChannels.SelectedIndexChanged += new System.EventHandler(this.mCBChannels_SelectedIndexChanged);
            // 
            // mBtStartStop
            // 
            resources.ApplyResources(this.mBtStartStop, "mBtStartStop");
            this.mBtStartStop.Name = "mBtStartStop";
            this.mBtStartStop.UseVisualStyleBackColor = true;
            this.mBtStartStop.Click += new System.EventHandler(this.mBtStartStop_Click);
            // 
            // mTBFileName
            // 
            resources.ApplyResources(this.mTBFileName, "mTBFileName");
            this.mTBFileName.Name = "mTBFileName";
            this.mTBFileName.ReadOnly = true;
            this.mTBFileName.TabStop = false;
            // 
            // mParsingProgressBar
            // 
            resources.ApplyResources(this.mParsingProgressBar, "mParsingProgressBar");
            this.mParsingProgressBar.Name = "mParsingProgressBar";
            // 
            // mBtPauseContinue
            // 
            resources.ApplyResources(this.mBtPauseContinue, "mBtPauseContinue");
            this.mBtPauseContinue.Name = "mBtPauseContinue";
            this.mBtPauseContinue.UseVisualStyleBackColor = true;
            this.mBtPauseContinue.Click += new System.EventHandler(this.mBtPauseContinue_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.DataSource = this.mBindingSource;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.mRepoItemFoundStateImageComboBox,
            this.mRepoItemActiveCheckEdit});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            this.mGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControl_KeyDown);
            // 
            // mBindingSource
            // 
            this.mBindingSource.DataMember = "ParseVerify";
            this.mBindingSource.DataSource = this.mSymbolParserData;
            // 
            // mSymbolParserData
            // 
            this.mSymbolParserData.DataSetName = "SignalGeneratorData";
            this.mSymbolParserData.Locale = System.Globalization.CultureInfo.InvariantCulture;
            this.mSymbolParserData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // mGridView
            // 
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColSymbolName,
            this.mColActive,
            this.mColDatabase,
            this.mColNetwork,
            this.mColNode,
            this.mColMessage,
            this.mColFound});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            // 
            // mColSymbolName
            // 
            resources.ApplyResources(this.mColSymbolName, "mColSymbolName");
            this.mColSymbolName.FieldName = "SymbolName";
            this.mColSymbolName.Name = "mColSymbolName";
            this.mColSymbolName.OptionsColumn.AllowEdit = false;
            this.mColSymbolName.OptionsColumn.AllowFocus = false;
            // 
            // mColActive
            // 
            resources.ApplyResources(this.mColActive, "mColActive");
            this.mColActive.ColumnEdit = this.mRepoItemActiveCheckEdit;
            this.mColActive.FieldName = "Active";
            this.mColActive.Name = "mColActive";
            // 
            // mRepoItemActiveCheckEdit
            // 
            resources.ApplyResources(this.mRepoItemActiveCheckEdit, "mRepoItemActiveCheckEdit");
            this.mRepoItemActiveCheckEdit.Name = "mRepoItemActiveCheckEdit";
            this.mRepoItemActiveCheckEdit.CheckedChanged += new System.EventHandler(this.mRepoItemActiveCheckEdit_CheckedChanged);
            // 
            // mColDatabase
            // 
            resources.ApplyResources(this.mColDatabase, "mColDatabase");
            this.mColDatabase.FieldName = "Database";
            this.mColDatabase.Name = "mColDatabase";
            this.mColDatabase.OptionsColumn.AllowEdit = false;
            this.mColDatabase.OptionsColumn.AllowFocus = false;
            // 
            // mColNetwork
            // 
            resources.ApplyResources(this.mColNetwork, "mColNetwork");
            this.mColNetwork.FieldName = "Network";
            this.mColNetwork.Name = "mColNetwork";
            this.mColNetwork.OptionsColumn.AllowEdit = false;
            this.mColNetwork.OptionsColumn.AllowFocus = false;
            // 
            // mColNode
            // 
            resources.ApplyResources(this.mColNode, "mColNode");
            this.mColNode.FieldName = "Node";
            this.mColNode.Name = "mColNode";
            this.mColNode.OptionsColumn.AllowEdit = false;
            this.mColNode.OptionsColumn.AllowFocus = false;
            // 
            // mColMessage
            // 
            resources.ApplyResources(this.mColMessage, "mColMessage");
            this.mColMessage.FieldName = "Message";
            this.mColMessage.Name = "mColMessage";
            this.mColMessage.OptionsColumn.AllowEdit = false;
            this.mColMessage.OptionsColumn.AllowFocus = false;
            // 
            // mColFound
            // 
            resources.ApplyResources(this.mColFound, "mColFound");
            this.mColFound.ColumnEdit = this.mRepoItemFoundStateImageComboBox;
            this.mColFound.FieldName = "Found";
            this.mColFound.Name = "mColFound";
            this.mColFound.OptionsColumn.AllowEdit = false;
            this.mColFound.OptionsColumn.AllowFocus = false;
            // 
            // mRepoItemFoundStateImageComboBox
            // 
            resources.ApplyResources(this.mRepoItemFoundStateImageComboBox, "mRepoItemFoundStateImageComboBox");
            this.mRepoItemFoundStateImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemFoundStateImageComboBox.Buttons"))))});
            this.mRepoItemFoundStateImageComboBox.Name = "mRepoItemFoundStateImageComboBox";
            this.mRepoItemFoundStateImageComboBox.SmallImages = this.mFoundStateImages;
            // 
            // mFoundStateImages
            // 
            this.mFoundStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mFoundStateImages.ImageStream")));
            this.mFoundStateImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mFoundStateImages.Images.SetKeyName(0, "SymbolNotYetFound.png");
            this.mFoundStateImages.Images.SetKeyName(1, "SymbolFound.png");
            this.mFoundStateImages.Images.SetKeyName(2, "SymbolNotFound.png");
            // 
            // mLbTableCaption
            // 
            resources.ApplyResources(this.mLbTableCaption, "mLbTableCaption");
            this.mLbTableCaption.Name = "mLbTableCaption";
            // 
            // mLBStateInfo
            // 
            resources.ApplyResources(this.mLBStateInfo, "mLBStateInfo");
            this.mLBStateInfo.Name = "mLBStateInfo";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mLBStateInfo2
            // 
            resources.ApplyResources(this.mLBStateInfo2, "mLBStateInfo2");
            this.mLBStateInfo2.Name = "mLBStateInfo2";
            // 
            // mStopTimer
            // 
            this.mStopTimer.Interval = 2000;
            this.mStopTimer.Tick += new System.EventHandler(this.mStopTimer_Tick);
            // 
            // mVerifierContextMenuStrip
            // 
            this.mVerifierContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRemoveToolStripMenuItem,
            this.mActivateToolStripMenuItem,
            this.mDeactivateToolStripMenuItem});
            this.mVerifierContextMenuStrip.Name = "mVerifierContextMenuStrip";
            resources.ApplyResources(this.mVerifierContextMenuStrip, "mVerifierContextMenuStrip");
            this.mVerifierContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mVerifierContextMenuStrip_ItemClicked);
            this.mVerifierContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mVerifierContextMenuStrip_Opening);
            // 
            // mRemoveToolStripMenuItem
            // 
            this.mRemoveToolStripMenuItem.Name = "mRemoveToolStripMenuItem";
            resources.ApplyResources(this.mRemoveToolStripMenuItem, "mRemoveToolStripMenuItem");
            // 
            // mActivateToolStripMenuItem
            // 
            this.mActivateToolStripMenuItem.Name = "mActivateToolStripMenuItem";
            resources.ApplyResources(this.mActivateToolStripMenuItem, "mActivateToolStripMenuItem");
            // 
            // mDeactivateToolStripMenuItem
            // 
            this.mDeactivateToolStripMenuItem.Name = "mDeactivateToolStripMenuItem";
            resources.ApplyResources(this.mDeactivateToolStripMenuItem, "mDeactivateToolStripMenuItem");
            // 
            // LogFileParser
            // 
            this.AcceptButton = this.mBTOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBTCancel;
            this.Controls.Add(this.mLBStateInfo2);
            this.Controls.Add(this.mLBStateInfo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mLbTableCaption);
            this.Controls.Add(this.mGridControl);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mCBChannels);
            this.Controls.Add(this.mBtStartStop);
            this.Controls.Add(this.mTBFileName);
            this.Controls.Add(this.mParsingProgressBar);
            this.Controls.Add(this.mBtPauseContinue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mBtHelp);
            this.Controls.Add(this.mBTCancel);
            this.Controls.Add(this.mBTOk);
            this.Name = "LogFileParser";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LogFileParser_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogFileParser_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSymbolParserData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemActiveCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemFoundStateImageComboBox)).EndInit();
            this.mVerifierContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
