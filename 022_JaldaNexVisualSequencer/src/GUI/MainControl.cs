/*
 * Hosts the grid editor for one sequence of steps. It binds the grid to the sequence's step list,
 * swaps each column's in-place editor to suit the focused step, and keeps the tool strip and
 * status strip in line with the sequence's run state and with the model's validation and undo
 * state. The constructor subscribes to component, sequence and model events, and OnDispose,
 * reached through Dispose, removes each of those subscriptions again. Current-step changes only
 * set a flag, which a 200 ms UI timer applies to the focused row. Clipboard, context-menu and
 * drag-and-drop edits go through the sequence and the model, then mark the model modified. Static
 * fields share the last used folders, the import filter choice and the drag source identity across
 * every instance.
 */
#region Using Directives

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencerServices;

using Props = JaldaNex.VisualSequencer.Properties;

using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using JaldaNex.BasicTypes;
using Rectangle = System.Drawing.Rectangle;

#endregion

namespace JaldaNex.VisualSequencer.GUI
{
    internal partial class MainControl : UserControl
    {
        /// <summary>
        /// The width of the icon columns is 20, but s specific widths has to be reduced by 4
        /// </summary>
        private const int WidthReduction = 4;
        /// <summary>
        /// Extra pixels taken from the width left for a shortened Object or Operand name when that
        /// cell is the focused cell. GridView_CustomDrawCell adds them on top of WidthReduction.
        /// For a focused 150-pixel cell, 150 - 4 - 23 = 123 pixels remain for the name.
        /// </summary>
        private const int WidthReductionSymbSelButton = 23;
        /// <summary>
        /// Further pixels taken when the GUI validator reports an error for the cell's step and
        /// column. For a focused 150-pixel cell with an error, 150 - 4 - 23 - 20 = 103 pixels
        /// remain for the name.
        /// </summary>
        private const int WidthReductionErrorIcon = 20;
        /// <summary>
        /// Tick period of the WinForms timer, in milliseconds. If the current step changes several
        /// times within one period, only the latest value is applied to the focused row.
        /// </summary>
        private const int TimerInterval = 200;

        /// <summary>
        /// Owning component. It supplies the syntax, model, configuration, edit and run
        /// permissions, channel counts and the unique id used to recognise drags that start in this
        /// control. Its Update event and its configuration's CommitPendingActions event are
        /// subscribed in the constructor and removed in OnDispose.
        /// </summary>
        private readonly VisualSequencerComponent mComponent;
        private readonly Syntax.Syntax mSyntax;
        /// <summary>
        /// Model and sequence are captured once. The view turns off user sorting, grouping and
        /// filtering, and the code below uses grid row handles and indices into mSequence.Steps
        /// interchangeably, for example mSequence.CurrentStep == e.RowHandle.
        /// </summary>
        private readonly VisualSequencerModel mModel;
        private readonly Sequence mSequence;
        /// <summary>
        /// Hit information stored by GridControl_MouseDown when the left button goes down on an
        /// inactive cell of an existing row. GridControl_MouseMove starts a drag only while this is
        /// non-null. A mouse-up or the start of a drag clears it again.
        /// </summary>
        private GridHitInfo mHitInfo;
        /// <summary>
        /// Set by Sequence_CurrentStepChanged and consumed by the timer tick. The grid therefore
        /// follows the current step on the UI timer and never directly from the sequence event.
        /// </summary>
        private bool mCurrentStepChanged;

        // static part
        private static int sDragSourceUniqueId = -1;

        // static part (last used file/folder)
        private static int sDefaultFilterIndexFileOpen = 1;
        /// <summary>
        /// Folder of the last replay file picked through the Object cell's file browser. It is
        /// static, so every instance shares it for the lifetime of the process. It is used only
        /// while the step has no object path yet.
        /// </summary>
        private static string sLastUsedReplayFileDirectory = string.Empty;
        /// <summary>
        /// Last import and last export folders. Each dialog tries its own folder first, then the
        /// other one, then the folder of the configuration file.
        /// </summary>
        private static string sLastUsedImportDirectory = string.Empty;
        private static string sLastUsedExportDirectory = string.Empty;

        /// <summary>
        /// Private clipboard format for copied steps. Its payload is a string array holding one CSV
        /// export line per step; CopyStepsToClipboard writes it and GetStepsFromClipboard reads it.
        /// Instances that use the same format name can exchange steps through the clipboard.
        /// </summary>
        private readonly DataFormats.Format mStepCsvArrayFormat = DataFormats.GetFormat("VisualSequencer_StepCSVArray");

        /// <summary>
        /// Row handle hot-tracked as the drop target during a step drag, or -1 when there is none.
        /// It is added to the selection for display only, and GetSelectedRows removes it again so
        /// it is never cut, copied, moved or deleted as a selected row.
        /// </summary>
        private int mHotTrackRow = -1;

        /// <summary>
        /// Runs on the UI thread. It is started at the end of the constructor; OnDispose stops it,
        /// disposes it and sets the field to null.
        /// </summary>
        private Timer mTimer = new Timer();

        /// <summary>
        /// The three validation status images. UpdateStatusStrip puts one of them on the validation
        /// label, and OnDispose disposes all three.
        /// </summary>
        private readonly Image mValidationStatusEditing = Props.Resources.ValidationEditing;
        private readonly Image mValidationStatusInvalid = Props.Resources.ValidationError;
        private readonly Image mValidationStatusRunnable = Props.Resources.ValidationOK;
        /// <summary>
        /// Byte-array editor shown in a popup container for CAN message operands.
        /// InitByteArrayEditor sets its data source to the focused step each time the popup opens.
        /// </summary>
        private readonly ByteArrayEditor mByteArrayEditor = new ByteArrayEditor();
        private readonly DevExpress.XtraEditors.PopupContainerControl mByteArrayEditorContainerControl = new DevExpress.XtraEditors.PopupContainerControl();

        /// <summary>
        /// Setup runs in a fixed order. It captures the component's parts, builds the designer
        /// controls, binds the live steps, restores the saved widths and subscribes to events. It
        /// then hooks the popup-list providers and clipboard handlers, hosts the byte-array editor,
        /// refreshes the title, the strips and the grid, and starts the timer last.
        /// </summary>
        public MainControl(VisualSequencerComponent component)
        {
            mComponent = component;
            mSyntax = mComponent.Syntax;
            mModel = mComponent.Model;
            mSequence = mModel.Sequence;
            InitializeComponent();

            // The grid line color is read once here, so a later change reported by
            // GetGridLineColor does not reach an existing control.
            mGridView.Appearance.HorzLine.BackColor = mComponent.GetGridLineColor();
            mGridView.Appearance.VertLine.BackColor = mComponent.GetGridLineColor();

            // Replaces the designer's type-only data source with the live step list, so grid edits
            // are written straight into the sequence's Step objects.
            mBindingSource.DataSource = mSequence.Steps;

            // Runs after InitializeComponent so that stored widths override the widths set by the
            // designer.
            InitColumnWidths();

            // Each subscription below has a matching removal in OnDispose. Keep both lists in step
            // when adding an event.
            mComponent.Configuration.CommitPendingActions += Configuration_CommitPendingActions;
            mComponent.Update += Component_Update;
            mSequence.RunStateChanged += Sequence_RunStateChanged;
            mSequence.CurrentStepChanged += Sequence_CurrentStepChanged;
            mSequence.ConfigChanged += Sequence_ConfigChanged;
            mModel.OnUndoRedoBegin += Model_OnUndoRedoBegin;
            mModel.OnUndoRedoEnd += Model_OnUndoRedoEnd;
            mModel.OnUndoStepAdded += Model_OnUndoStepAdded;
            mModel.Validated += Model_Validated;

            // The icon column shows the step's CommandImageNum as an image. There is one item per
            // image, and both its value and its image index equal i, so a CommandImageNum of 3
            // shows image 3 with empty text.
            mRepositoryItemImageComboBox.SmallImages = CommandImageList.ImageList;
            for (int i = 0; i < CommandImageList.ImageList.Images.Count; i++)
            {
                mRepositoryItemImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, i, i));
            }

            // The command and symbol editors use shared singleton data providers, and the symbol
            // provider is prepared for GUI use before it is assigned. The clipboard handlers let
            // copy and paste inside these editors carry command items or symbolic data, not only
            // plain text.
            mRepositoryItemPopupListEditCommands.DataProvider = CommandPopupListDataProvider.Instance;
            mRepositoryItemPopupListEditCommands.CopyToClipboard += RepositoryItemPopupListEditCommands_CopyToClipboard;
            mRepositoryItemPopupListEditCommands.PasteFromClipboard += RepositoryItemPopupListEditCommands_PasteFromClipboard;

            SymbolPopupListDataProvider.Instance.InitForGui();
            mRepositoryItemPopupListEditSymbols.DataProvider = SymbolPopupListDataProvider.Instance;
            mRepositoryItemPopupListEditSymbols.CopyToClipboard += RepositoryItemPopupListEditSymbols_CopyToClipboard;
            mRepositoryItemPopupListEditSymbols.PasteFromClipboard += RepositoryItemPopupListEditSymbols_PasteFromClipboard;

            // tooltip service start
            mGridControl.ToolTipController.Active = true;

            // byte array editor
            mByteArrayEditorContainerControl.Controls.Add(mByteArrayEditor);
            // The popup container takes the byte-array editor's own size. The popup form size set
            // below is only a starting value, because RepositoryItemPopupContainerEdit_QueryPopUp
            // sets it again each time the popup opens.
            mByteArrayEditorContainerControl.Width = mByteArrayEditor.Width;
            mByteArrayEditorContainerControl.Height = mByteArrayEditor.Height;

            // Overrides the designer's 500x500 popup with a fixed 270x200 that cannot be resized.
            // QueryPopUp later scales 270 and either 200 or 47 by the editor's scale factor.
            mRepositoryItemPopupContainerEdit.PopupControl = mByteArrayEditorContainerControl;
            mRepositoryItemPopupContainerEdit.PopupSizeable = false;
            mRepositoryItemPopupContainerEdit.PopupFormSize = new Size(270, 200);
            mRepositoryItemPopupContainerEdit.ShowPopupCloseButton = false;

            // Initial refresh, so the title, the strips and the grid match the sequence before the
            // control is first shown.
            UpdateWindowTitle();
            // call UpdateToolStrip() before UpdateGrid() because UpdateGrid() checks e.g. mComponent.IsEditAllowed()
            UpdateToolStrip();
            UpdateGrid();
            UpdateStatusStrip();

            // Each tick calls UpdateCurrentStepIfRunningInDebugMode, which returns at once unless
            // a current-step change is pending.
            mTimer.Interval = TimerInterval;
            mTimer.Tick += Timer_Tick;
            mTimer.Start();
        }

        /// <summary>
        /// Applies saved widths by position: 0 icon, 1 command, 2 object, 3 operator, 4 operand, 5
        /// wait, 6 comment, the same order GetColumnWidths writes. A shorter list leaves the
        /// remaining columns at their designer widths, so three entries set only icon, command and
        /// object. Entries beyond the seventh are ignored.
        /// </summary>
        private void InitColumnWidths()
        {
            // set the column widths from mComponent.ColumnWidths if the width value is defined
            if (mComponent.ColumnWidths.Count > 0)
            {
                mColIcon.Width = mComponent.ColumnWidths[0];
            }
            if (mComponent.ColumnWidths.Count > 1)
            {
                mColCommand.Width = mComponent.ColumnWidths[1];
            }
            if (mComponent.ColumnWidths.Count > 2)
            {
                mColObject.Width = mComponent.ColumnWidths[2];
            }
            if (mComponent.ColumnWidths.Count > 3)
            {
                mColOperator.Width = mComponent.ColumnWidths[3];
            }
            if (mComponent.ColumnWidths.Count > 4)
            {
                mColOperand.Width = mComponent.ColumnWidths[4];
            }
            if (mComponent.ColumnWidths.Count > 5)
            {
                mColWait.Width = mComponent.ColumnWidths[5];
            }
            if (mComponent.ColumnWidths.Count > 6)
            {
                mColComment.Width = mComponent.ColumnWidths[6];
            }
        }

        #region private Methods

        /// <summary>
        /// Called first thing in Dispose, whatever the value of disposing. It stops the timer
        /// before removing its Tick handler. It then removes every subscription made in the
        /// constructor, disposes the status images, detaches both popup-list providers and clears
        /// the binding source.
        /// </summary>
        private void OnDispose()
        {
            mTimer.Stop();
            mTimer.Tick -= Timer_Tick;
            mTimer.Dispose();
            mTimer = null;

            mComponent.Configuration.CommitPendingActions -= Configuration_CommitPendingActions;
            mComponent.Update -= Component_Update;
            mSequence.RunStateChanged -= Sequence_RunStateChanged;
            mSequence.CurrentStepChanged -= Sequence_CurrentStepChanged;
            mSequence.ConfigChanged -= Sequence_ConfigChanged;
            mModel.OnUndoRedoBegin -= Model_OnUndoRedoBegin;
            mModel.OnUndoRedoEnd -= Model_OnUndoRedoEnd;
            mModel.OnUndoStepAdded -= Model_OnUndoStepAdded;
            mModel.Validated -= Model_Validated;

            mValidationStatusEditing.Dispose();
            mValidationStatusInvalid.Dispose();
            mValidationStatusRunnable.Dispose();

            mRepositoryItemPopupListEditCommands.CopyToClipboard -= RepositoryItemPopupListEditCommands_CopyToClipboard;
            mRepositoryItemPopupListEditCommands.PasteFromClipboard -= RepositoryItemPopupListEditCommands_PasteFromClipboard;
            mRepositoryItemPopupListEditCommands.DataProvider = null;

            mRepositoryItemPopupListEditSymbols.CopyToClipboard -= RepositoryItemPopupListEditSymbols_CopyToClipboard;
            mRepositoryItemPopupListEditSymbols.PasteFromClipboard -= RepositoryItemPopupListEditSymbols_PasteFromClipboard;
            mRepositoryItemPopupListEditSymbols.DataProvider = null;

            // Done last, after every handler that reads the step list has been removed, so the
            // grid no longer holds on to mSequence.Steps.
            mBindingSource.DataSource = null;
        }

        /// <summary>
        /// A null or empty sequence name falls back to the generic title resource.
        /// </summary>
        private void UpdateWindowTitle()
        {
            Text = string.IsNullOrEmpty(mSequence.Name) ? Props.TextResources.Form_Title : mSequence.Name;
        }

        /// <summary>
        /// Recomputes the enabled state, checked state and tooltip of every tool strip button from
        /// component, sequence and model state. It runs after run-state, configuration, undo and
        /// validation changes. A deactivated component disables every button except Pause and Stop,
        /// so a run in progress can still be paused or stopped.
        /// </summary>
        private void UpdateToolStrip()
        {
            if (mComponent.Deactivated)
            {
                mToolStripButtonStart.Enabled = false;
                mToolStripButtonStartStep.Enabled = false;
                // Pause is enabled only while Running. Stop is enabled for any run state ordered
                // after Stopped in the RunState enum.
                mToolStripButtonPause.Enabled = (mSequence.RunState == RunState.Running);
                mToolStripButtonStop.Enabled = (mSequence.RunState > RunState.Stopped);
                mToolStripButtonReplayPeriodically.Enabled = false;
                mToolStripButtonStartOnMeasurementStart.Enabled = false;
                mToolStripButtonRunUntilMeasurementStop.Enabled = false;
                mToolStripButtonValidate.Enabled = false;
                mToolStripButtonDebugMode.Enabled = false;
                mToolStripButtonConfigure.Enabled = false;
                mToolStripButtonImport.Enabled = false;
                mToolStripButtonExport.Enabled = false;
                mToolStripButtonUndo.Enabled = false;
                mToolStripButtonRedo.Enabled = false;
                mToolStripButtonShowCommentColumn.Enabled = false;
            }
            else
            {
                // The run buttons pass three gates in turn: the sequence must be active, the
                // component must allow running, and then the run state picks the button set. When
                // running is not allowed, Start and Step show the component's reason as their
                // tooltip.
                if (mSequence.IsActive)
                {
                    if (mComponent.IsRunAllowed)
                    {
                        // Errors from the GUI validator block Start and Step from Stopped, but
                        // they do not block resuming from Paused.
                        bool hasErrors = mModel.GuiValidator.General.HasErrors();

                        switch (mSequence.RunState)
                        {
                            case RunState.Stopped:
                            {
                                // Start needs no GUI errors and a sequence flagged as valid. Step
                                // needs debug mode and no GUI errors, but not IsValid. With debug
                                // mode off, Step gets a tooltip that explains why it is disabled.
                                mToolStripButtonStart.Enabled = !hasErrors && mSequence.IsValid;
                                mToolStripButtonStart.ToolTipText = string.Empty;

                                mToolStripButtonStartStep.Enabled = mSequence.DebugMode && !hasErrors;
                                mToolStripButtonStartStep.ToolTipText = mSequence.DebugMode ? string.Empty : Props.TextResources.Tooltip_NoDebugMode;

                                mToolStripButtonPause.Enabled = false;
                                mToolStripButtonPause.ToolTipText = string.Empty;

                                mToolStripButtonStop.Enabled = false;
                                mToolStripButtonStop.ToolTipText = string.Empty;
                                break;
                            }
                            case RunState.Paused:
                            {
                                // Paused: Start resumes the run, Step continues only in debug
                                // mode, and Stop ends the run.
                                mToolStripButtonStart.Enabled = true;
                                mToolStripButtonStart.ToolTipText = string.Empty;

                                mToolStripButtonStartStep.Enabled = mSequence.DebugMode;
                                mToolStripButtonStartStep.ToolTipText = mSequence.DebugMode ? string.Empty : Props.TextResources.Tooltip_NoDebugMode;

                                mToolStripButtonPause.Enabled = false;
                                mToolStripButtonPause.ToolTipText = string.Empty;

                                mToolStripButtonStop.Enabled = true;
                                mToolStripButtonStop.ToolTipText = string.Empty;
                                break;
                            }
                            case RunState.Running:
                            {
                                mToolStripButtonStart.Enabled = false;
                                mToolStripButtonStart.ToolTipText = string.Empty;

                                mToolStripButtonStartStep.Enabled = false;
                                mToolStripButtonStartStep.ToolTipText = string.Empty;

                                mToolStripButtonPause.Enabled = true;
                                mToolStripButtonPause.ToolTipText = string.Empty;

                                mToolStripButtonStop.Enabled = true;
                                mToolStripButtonStop.ToolTipText = string.Empty;
                                break;
                            }
                            // No measurement: both start buttons are disabled and their tooltip
                            // says why.
                            case RunState.NoMeasurement:
                            {
                                mToolStripButtonStart.Enabled = false;
                                mToolStripButtonStart.ToolTipText = Props.TextResources.Tooltip_NoMeasurement;

                                mToolStripButtonStartStep.Enabled = false;
                                mToolStripButtonStartStep.ToolTipText = Props.TextResources.Tooltip_NoMeasurement;

                                mToolStripButtonPause.Enabled = false;
                                mToolStripButtonPause.ToolTipText = string.Empty;

                                mToolStripButtonStop.Enabled = false;
                                mToolStripButtonStop.ToolTipText = string.Empty;
                                break;
                            }
                            // Any other run state disables all four run buttons and clears their
                            // tooltips.
                            default:
                            {
                                mToolStripButtonStart.Enabled = false;
                                mToolStripButtonStart.ToolTipText = string.Empty;

                                mToolStripButtonStartStep.Enabled = false;
                                mToolStripButtonStartStep.ToolTipText = string.Empty;

                                mToolStripButtonPause.Enabled = false;
                                mToolStripButtonPause.ToolTipText = string.Empty;

                                mToolStripButtonStop.Enabled = false;
                                mToolStripButtonStop.ToolTipText = string.Empty;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mToolStripButtonStart.Enabled = false;
                        mToolStripButtonStart.ToolTipText = mComponent.IsRunAllowedError;

                        mToolStripButtonStartStep.Enabled = false;
                        mToolStripButtonStartStep.ToolTipText = mComponent.IsRunAllowedError;

                        mToolStripButtonPause.Enabled = false;
                        mToolStripButtonPause.ToolTipText = string.Empty;

                        mToolStripButtonStop.Enabled = false;
                        mToolStripButtonStop.ToolTipText = string.Empty;
                    }
                }
                else
                {
                    mToolStripButtonStart.Enabled = false;
                    mToolStripButtonStart.ToolTipText = string.Empty;

                    mToolStripButtonStartStep.Enabled = false;
                    mToolStripButtonStartStep.ToolTipText = string.Empty;

                    mToolStripButtonPause.Enabled = false;
                    mToolStripButtonPause.ToolTipText = string.Empty;

                    mToolStripButtonStop.Enabled = false;
                    mToolStripButtonStop.ToolTipText = string.Empty;
                }

                // The configuration buttons below are enabled only when the sequence is stopped or
                // has no measurement, and only when editing is allowed.
                bool isStopped = mSequence.RunState == RunState.NoMeasurement || mSequence.RunState == RunState.Stopped;

                // Periodic replay is stored as uint.MaxValue repetitions. Any other count,
                // including 1, shows the button unchecked. Setting Checked to a different value
                // raises CheckedChanged, which runs
                // ToolStripButtonReplayPeriodically_CheckedChanged.
                mToolStripButtonReplayPeriodically.Checked = (mSequence.NumberOfRepetitions == uint.MaxValue);
                mToolStripButtonReplayPeriodically.Enabled = isStopped && mComponent.IsEditAllowed;

                mToolStripButtonStartOnMeasurementStart.Checked = mSequence.StartOnMeasurementStart;
                mToolStripButtonStartOnMeasurementStart.Enabled = isStopped && mComponent.IsEditAllowed;

                mToolStripButtonRunUntilMeasurementStop.Checked = mSequence.RunUntilMeasurementStop;
                mToolStripButtonRunUntilMeasurementStop.Enabled = isStopped && mComponent.IsEditAllowed;

                mToolStripButtonValidate.Enabled = isStopped && mComponent.IsEditAllowed;

                // if the user has currently selected non-debug-mode ensure toolbar button is disabled
                mToolStripButtonDebugMode.Checked = mSequence.DebugMode;
                // Debug mode can be toggled only when the sequence stub's execution mode is Debug.
                // Otherwise the button still shows the sequence's DebugMode flag but stays
                // disabled.
                mToolStripButtonDebugMode.Enabled = isStopped && mComponent.IsEditAllowed && (mSequence.ExecMode == ISequenceStub.ExecMode.Debug);

                mToolStripButtonConfigure.Enabled = isStopped && mComponent.IsEditAllowed;
                mToolStripButtonImport.Enabled = isStopped && mComponent.IsEditAllowed;
                // Export also needs at least one step. Undo and Redo follow the model's CanUndo
                // and CanRedo. The comment-column toggle is enabled whenever the component is not
                // deactivated.
                mToolStripButtonExport.Enabled = isStopped && (mSequence.Steps.Count > 0) && mComponent.IsEditAllowed;
                mToolStripButtonUndo.Enabled = isStopped && mModel.CanUndo && mComponent.IsEditAllowed;
                mToolStripButtonRedo.Enabled = isStopped && mModel.CanRedo && mComponent.IsEditAllowed;
                mToolStripButtonShowCommentColumn.Checked = mSequence.ShowCommentColumn;
                mToolStripButtonShowCommentColumn.Enabled = true;
            }
        }

        /// <summary>
        /// Reassigns the column editors for the focused cell. It shows the new-item row only while
        /// the run state is at or below Stopped, so no step can be appended during a run. It then
        /// applies the comment column's visibility and repaints.
        /// </summary>
        private void UpdateGrid()
        {
            SetCellEditor();

            mGridView.OptionsView.NewItemRowPosition = (mSequence.RunState <= RunState.Stopped) ?
                                                       NewItemRowPosition.Bottom :
                                                       NewItemRowPosition.None;
            mColComment.Visible = mSequence.ShowCommentColumn;

            mGridControl.Refresh();
        }

        /// <summary>
        /// Clears the pending flag first, so a change is dropped rather than kept when the
        /// component is deactivated or debug mode is off. During a run with a current step of 0 or
        /// more, that row is focused and scrolled into view. With a current step of -1 and at least
        /// one step, focus goes back to row 0. RefreshData repaints the rows so RowCellStyle can
        /// move the highlight.
        /// </summary>
        private void UpdateCurrentStepIfRunningInDebugMode()
        {
            if (!mCurrentStepChanged)
            {
                return;
            }

            mCurrentStepChanged = false;
            if (mComponent.Deactivated || !mSequence.DebugMode)
            {
                return;
            }

            // A CurrentStep of 5 during a run focuses row handle 5, which is steps index 5.
            if ((mSequence.RunState > RunState.Stopped) && (mSequence.CurrentStep >= 0))
            {
                mGridView.FocusedRowHandle = mSequence.CurrentStep;
                mGridView.MakeRowVisible(mSequence.CurrentStep, true);
                mGridView.RefreshData();
            }
            else if ((mSequence.CurrentStep == -1) && (mSequence.Steps.Count > 0))
            {
                mGridView.FocusedRowHandle = 0;
                mGridView.MakeRowVisible(0, true);
                mGridView.RefreshData();
            }
        }

        /// <summary>
        /// The validation label shows Runnable only when the model is valid after a Strong
        /// validation. Otherwise it shows Invalid if the GUI validator holds errors, and Editing if
        /// not. A model that is valid only under a weaker validation therefore shows Editing.
        /// </summary>
        private void UpdateStatusStrip()
        {
            // validation state
            if (mModel.IsValid && (mModel.LastValidationType == ValidationType.Strong))
            {
                mStatusStripLabelValidationState.Text = Props.TextResources.StatusStrip_ValidationState_Runnable;
                mStatusStripLabelValidationState.Image = mValidationStatusRunnable;
            }
            else if (mModel.GuiValidator.General.HasErrors())
            {
                mStatusStripLabelValidationState.Text = Props.TextResources.StatusStrip_ValidationState_Invalid;
                mStatusStripLabelValidationState.Image = mValidationStatusInvalid;
            }
            else
            {
                mStatusStripLabelValidationState.Text = Props.TextResources.StatusStrip_ValidationState_Editing;
                mStatusStripLabelValidationState.Image = mValidationStatusEditing;
            }

            // run state
            if (mSequence.IsActive && mComponent.IsRunAllowed)
            {
                // Text supplied by the sequence takes precedence over the generic run-state texts.
                // The Stopped text is used for every state other than Running and Paused, and also
                // when the sequence is inactive or running is not allowed.
                if (!string.IsNullOrEmpty(mSequence.RunStateText))
                {
                    mStatusStripLabelRunState.Text = mSequence.RunStateText;
                }
                else
                {
                    switch (mSequence.RunState)
                    {
                        case RunState.Running:
                        {
                            mStatusStripLabelRunState.Text = Props.TextResources.StatusStrip_RunState_Running;
                            break;
                        }
                        case RunState.Paused:
                        {
                            mStatusStripLabelRunState.Text = Props.TextResources.StatusStrip_RunState_Paused;
                            break;
                        }
                        default:
                        {
                            mStatusStripLabelRunState.Text = Props.TextResources.StatusStrip_RunState_Stopped;
                            break;
                        }
                    }
                }
            }
            else
            {
                mStatusStripLabelRunState.Text = Props.TextResources.StatusStrip_RunState_Stopped; 
            }

            // The debug label is hidden, not just blanked, whenever debug mode is off.
            mStatusStripLabelDebugMode.Text = mSequence.DebugMode ? Props.TextResources.StatusStrip_DebugMode : string.Empty;
            mStatusStripLabelDebugMode.Visible = mSequence.DebugMode;
        }
        #endregion private Methods

        #region eventhandlers

        /// <summary>
        /// Raised when the grid's new-item row begins a new step. Only if no object has been
        /// supplied yet, an undo step is recorded before the list changes, and a new Step bound to
        /// the component is handed back to the binding source.
        /// </summary>
        private void BindingSourceStep_AddingNew(object sender, AddingNewEventArgs e)
        {
            if (e.NewObject == null)
            {
                mModel.AddUndoStep();
                e.NewObject = new Step(mComponent);
            }
        }

        // Called always immediately before changes are committed to the configuration.
        private void Configuration_CommitPendingActions(object sender, EventArgs e)
        {
            // Commits a value still open in a cell editor, so it is part of what the configuration
            // stores.
            PostEditor();
        }

        /// <summary>
        /// Run state affects button availability, the editor choice, the new-item row and the
        /// status text, so all three views are refreshed.
        /// </summary>
        private void Sequence_RunStateChanged(object sender, EventArgs e)
        {
            UpdateToolStrip();
            UpdateGrid();
            UpdateStatusStrip();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            UpdateCurrentStepIfRunningInDebugMode();
        }

        private void Sequence_CurrentStepChanged(object sender, EventArgs e)
        {
            // Only sets the flag. The timer applies it, so rapid step changes during a run cost at
            // most one grid update per tick.
            mCurrentStepChanged = true;
        }

        /// <summary>
        /// A configuration change can rename the sequence or change flags that the tool strip shows
        /// as checked buttons.
        /// </summary>
        private void Sequence_ConfigChanged(object sender, EventArgs e)
        {
            UpdateWindowTitle();
            UpdateToolStrip();
        }

        /// <summary>
        /// An undo or redo can change many rows at once. BeginUpdate here and EndUpdate in
        /// Model_OnUndoRedoEnd suspend repainting in between, so the two model events must always
        /// come as a pair.
        /// </summary>
        private void Model_OnUndoRedoBegin(object sender, EventArgs e)
        {
            mGridView.BeginUpdate();
        }

        private void Model_OnUndoRedoEnd(object sender, EventArgs e)
        {
            // Once the batch is done, CanUndo, CanRedo and the validation state may have changed,
            // so both strips are refreshed.
            mGridView.EndUpdate();
            UpdateToolStrip();
            UpdateStatusStrip();
        }

        private void Model_OnUndoStepAdded(object sender, EventArgs e)
        {
            UpdateToolStrip();
        }

        private void Component_Update(object sender, EventArgs e)
        {
            UpdateToolStrip();
        }

        /// <summary>
        /// Commits the open editor first, so a value still being typed is part of the run.
        /// </summary>
        private void ToolStripButtonStart_Click(object sender, EventArgs e)   // run
        {
            PostEditor();
            mSequence.Start();
        }
        /// <summary>
        /// Like Start, it posts the editor before starting stepwise execution.
        /// </summary>
        private void ToolStripButtonStartStepwise_Click(object sender, EventArgs e)
        {
            PostEditor();
            mSequence.StartStepwise();
        }
        private void ToolStripButtonStop_Click(object sender, EventArgs e)
        {
            mSequence.Stop();
        }
        private void ToolStripButtonPause_Click(object sender, EventArgs e)
        {
            mSequence.Pause();
        }
        /// <summary>
        /// Periodic replay and run-until-measurement-stop exclude each other. Checking this button
        /// unchecks the other one, whose own handler then writes false to RunUntilMeasurementStop.
        /// Unchecking sets the repetition count back to 1.
        /// </summary>
        private void ToolStripButtonReplayPeriodically_CheckedChanged(object sender, EventArgs e)
        {
            mSequence.NumberOfRepetitions = mToolStripButtonReplayPeriodically.Checked ? uint.MaxValue : 1;
            if (mToolStripButtonReplayPeriodically.Checked)
            {
                mToolStripButtonRunUntilMeasurementStop.Checked = false;
            }
        }
        private void ToolStripButtonStartOnMeasurementStart_CheckedChanged(object sender, EventArgs e)
        {
            mSequence.StartOnMeasurementStart = mToolStripButtonStartOnMeasurementStart.Checked;
        }
        /// <summary>
        /// Mirror of the replay handler: checking this button unchecks periodic replay, which sets
        /// the repetition count to 1 through that button's handler.
        /// </summary>
        private void ToolStripButtonRunUntilMeasurementStop_CheckedChanged(object sender, EventArgs e)
        {
            mSequence.RunUntilMeasurementStop = mToolStripButtonRunUntilMeasurementStop.Checked;
            if (mToolStripButtonRunUntilMeasurementStop.Checked)
            {
                mToolStripButtonReplayPeriodically.Checked = false;
            }
        }
        /// <summary>
        /// Commits the editor, runs a Strong validation through SetModified, then shows the result
        /// in a message box.
        /// </summary>
        private void ToolStripButtonValidate_Click(object sender, EventArgs e)
        {
            PostEditor();
            mModel.SetModified(ValidationType.Strong, false);
            mModel.ShowValidationErrorMessageBox(false);
        }

        /// <summary>
        /// The DebugMode change is bracketed by BeginDataUpdate and EndDataUpdate, so the grid
        /// reloads its rows once afterwards. The strips are refreshed because the Step button and
        /// the debug label depend on this flag.
        /// </summary>
        private void ToolStripButtonDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            mGridView.BeginDataUpdate();
            mSequence.DebugMode = mToolStripButtonDebugMode.Checked;
            mGridView.EndDataUpdate();
            UpdateToolStrip();
            UpdateStatusStrip();
        }
        /// <summary>
        /// Also reached from the Object cell's config dialog button. Values are stored only when
        /// the dialog returns OK.
        /// </summary>
        private void ToolStripButtonConfigure_Click(object sender, EventArgs e)
        {
            PostEditor();

            ConfigDialog configDialog = new ConfigDialog(mComponent);
            if (DialogResult.OK == configDialog.ShowDialog(this))
            {
                configDialog.StoreValues();
            }
        }
        /// <summary>
        /// The row count is read before the dialog, so the newly imported rows can be selected
        /// afterwards.
        /// </summary>
        private void ToolStripButtonImport_Click(object sender, EventArgs e)
        {
            PostEditor();

            int curNumRows = mGridView.RowCount;

            OpenFileDialog importFileDialog = new OpenFileDialog();
            importFileDialog.AddExtension = true;
            importFileDialog.CheckFileExists = true;
            importFileDialog.Multiselect = false;

            importFileDialog.DefaultExt = "vsq";

            // The filter index chosen last time is kept in a static field and offered again by the
            // next import in any instance.
            importFileDialog.FilterIndex = sDefaultFilterIndexFileOpen;
            string filter = Props.TextResources.FileOpenFilter_Sequences;
            filter += "|";
            filter += Props.TextResources.FileOpenFilter_SendLists;
            filter += "|";
            filter += Props.TextResources.FileOpenFilter_AllFiles;
            importFileDialog.Filter = filter;

            // Start folder: last import folder, else last export folder, else the folder of the
            // configuration file.
            if (!string.IsNullOrEmpty(sLastUsedImportDirectory))
            {
                importFileDialog.InitialDirectory = sLastUsedImportDirectory;
            }
            else if (!string.IsNullOrEmpty(sLastUsedExportDirectory))
            {
                importFileDialog.InitialDirectory = sLastUsedExportDirectory;
            }
            else
            {
                importFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath);
            }

            if (DialogResult.OK == importFileDialog.ShowDialog(this))
            {
                sDefaultFilterIndexFileOpen = importFileDialog.FilterIndex;
                sLastUsedImportDirectory = System.IO.Path.GetDirectoryName(importFileDialog.FileName);
                // When steps are imported, focus goes to row curNumRows - 1 and the selection runs
                // up to RowCount - 2. With a RowCount of 5 before and 8 after the import, rows 4
                // to 6 end up selected.
                uint numImportedSteps = mModel.Import(importFileDialog.FileName, this);
                if (numImportedSteps > 0)
                {
                    mGridView.ClearSelection();
                    mGridView.FocusedRowHandle = curNumRows - 1;
                    mGridView.MakeRowVisible(curNumRows - 1, true);
                    mGridView.SelectRows(curNumRows - 1, mGridView.RowCount - 2);
                }
            }
        }
        /// <summary>
        /// Runs a Strong validation first. If the model is invalid, the user is asked whether to
        /// export anyway; No ends the action before the save dialog opens.
        /// </summary>
        private void ToolStripButtonExport_Click(object sender, EventArgs e)
        {
            PostEditor();

            // Structural validation is performed here, but the model IsValid and IsDirty flags are only changed for all validations after export.
            mModel.SetModified(ValidationType.Strong, false);

            bool exportModel = true;
            if (!mModel.IsValid)
            {
                exportModel = DialogResult.Yes == MessageBox.Show(this, 
                                                                  string.Format(Props.TextResources.Validation_ErrorHint_Export, mSequence.Name),
                                                                  Props.TextResources.GeneralWarning_Title, 
                                                                  MessageBoxButtons.YesNo, 
                                                                  MessageBoxIcon.Exclamation, 
                                                                  MessageBoxDefaultButton.Button1);
            }

            if (exportModel)
            {
                // Only the sequence file filter is offered. The start folder is chosen as for
                // import, but with the two last-used folders in the opposite order.
                SaveFileDialog exportFileDialog = new SaveFileDialog();
                exportFileDialog.AddExtension = true;

                exportFileDialog.DefaultExt = "vsq";
                exportFileDialog.Filter = Props.TextResources.FileOpenFilter_Sequences;

                if (!string.IsNullOrEmpty(sLastUsedExportDirectory))
                {
                    exportFileDialog.InitialDirectory = sLastUsedExportDirectory;
                }
                else if (!string.IsNullOrEmpty(sLastUsedImportDirectory))
                {
                    exportFileDialog.InitialDirectory = sLastUsedImportDirectory;
                }
                else
                {
                    exportFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath);
                }

                if (DialogResult.OK == exportFileDialog.ShowDialog(this))
                {
                    sLastUsedExportDirectory = System.IO.Path.GetDirectoryName(exportFileDialog.FileName);
                    mModel.ExportVsq(exportFileDialog.FileName, this);
                }
            }
        }
        /// <summary>
        /// Posts the editor first, so a pending cell value is in the model before the undo.
        /// </summary>
        private void ToolStripButtonUndo_Click(object sender, EventArgs e)
        {
            PostEditor();
            mModel.Undo();
        }
        private void ToolStripButtonRedo_Click(object sender, EventArgs e)
        {
            PostEditor();
            mModel.Redo();
        }

        /// <summary>
        /// Writes the flag to the sequence, which UpdateGrid and UpdateToolStrip read later, and
        /// shows or hides the column at once without a full grid update.
        /// </summary>
        private void ToolStripButtonShowCommentColumn_CheckedChanged(object sender, EventArgs e)
        {
            mSequence.ShowCommentColumn = mToolStripButtonShowCommentColumn.Checked;
            mColComment.Visible = mSequence.ShowCommentColumn;
        }

        private void MainControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mComponent.ShowHelpPage(HelpTopic.MainPage);
        }

        /// <summary>
        /// Releasing any mouse button clears mHitInfo, so a press that never moved far enough ends
        /// without a drag. A right click opens the context menu.
        /// </summary>
        private void GridControl_MouseUp(object sender, MouseEventArgs e)
        {
            mHitInfo = null; //Don't handle drag event in standard method.
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(mGridView.CalcHitInfo(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Builds a new context menu for each right click. It opens only over rows, row cells or
        /// the empty row area; clicks on headers and other parts of the grid show nothing.
        /// </summary>
        private void ShowMenu(GridHitInfo hi)
        {
            if ((hi.HitTest == GridHitTest.EmptyRow) || (hi.HitTest == GridHitTest.Row) || (hi.HitTest == GridHitTest.RowCell))
            {
                DevExpress.XtraGrid.Menu.GridViewMenu iniMenu = new GridContextMenu(this, mGridView, mComponent, hi);
                iniMenu.Init(hi);
                iniMenu.Show(hi.HitPoint);
            }
        }

        /// <summary>
        /// Column editors apply to every row of a column, and the right editor depends on the
        /// focused step's command, object type and operator, so they are recomputed whenever the
        /// focus moves. During a run they are left as they are; GridView_ShowingEditor blocks
        /// editing then anyway.
        /// </summary>
        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (mSequence.RunState <= RunState.Stopped)
            {
                SetCellEditor();
            }
        }

        private void GridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (mSequence.RunState <= RunState.Stopped)
            {
                SetCellEditor();
            }
        }

        /// <summary>
        /// When editing is not allowed, the handler returns before any case below, and the key is
        /// left to the grid's default handling. Each handled shortcut sets both SuppressKeyPress
        /// and Handled, so the grid does not process it a second time.
        /// </summary>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            // if in read-only mode allow only the copy action
            if (!mComponent.IsEditAllowed)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.A:
                {
                    // ModifierKeys must equal Control exactly, so Ctrl+Shift+A is not handled
                    // here.
                    if (ModifierKeys == Keys.Control) // select all
                    {
                        mGridView.SelectAll();
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }
                case Keys.X:
                {
                    if (ModifierKeys == Keys.Control) // cut
                    {
                        CutRows(GetSelectedRows());
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }
                case Keys.C:
                {
                    if (ModifierKeys == Keys.Control) // copy
                    {
                        CopyStepsToClipboard(GetSelectedRows());
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }
                case Keys.V:
                {
                    if (ModifierKeys == Keys.Control) // paste
                    {
                        PasteSteps(GetStepsFromClipboard());
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }
                // Ctrl+Insert and Shift+Insert are alternative shortcuts for copying and pasting
                // steps.
                case Keys.Insert:
                {
                    if (ModifierKeys == Keys.Control)     // copy
                    {
                        CopyStepsToClipboard(GetSelectedRows());
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    else if (ModifierKeys == Keys.Shift) // paste
                    {
                        PasteSteps(GetStepsFromClipboard());
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }
                // Delete removes the selected steps under any modifier state, not just the text of
                // a cell.
                case Keys.Delete:
                {
                    DeleteRows(GetSelectedRows());
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
                }
                // The key is consumed even when there is nothing to undo or redo, so Ctrl+Z never
                // reaches the grid.
                case Keys.Z:
                {
                    if (ModifierKeys == Keys.Control) // undo
                    {
                        if (mModel.CanUndo)
                        {
                            mModel.Undo();
                        }
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    else if (ModifierKeys == (Keys.Control | Keys.Shift)) // redo
                    {
                        if (mModel.CanRedo)
                        {
                            mModel.Redo();
                        }
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }

                // ctrl+y is used in the SymbolSelectionComboBox for paste.
                case Keys.Y:
                {
                    if (ModifierKeys == Keys.Control)     // redo
                    {
                        if (mModel.CanRedo)
                        {
                            mModel.Redo();
                        }
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;
                }

                // ctrl+B/W closes the symbol selector after inserting the symbol, But ctrl+Enter inserts the symbol without closing the symbol selector
                case Keys.B:
                // B and W are left unhandled, so Ctrl+B and Ctrl+W reach the symbol selector's own
                // key handling.
                case Keys.W:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Get the selected rows, excluding the new item row
        /// </summary>
        /// <returns></returns>
        internal int[] GetSelectedRows()
        {
            // Keeps only handles from 0 up to the step count minus 1, which drops the new-item
            // row, then removes the hot-tracked drop row. For example, a selection of {1, 3, 7}
            // with 5 steps and mHotTrackRow 3 yields {1}.
            var rowIndices = new List<int>();
            int[] rows = mGridView.GetSelectedRows();
            if (rows != null)
            {
                rowIndices.AddRange(rows.Where(rowIndex => rowIndex >= 0 && rowIndex < mSequence.Steps.Count));
            }

            // a hot track (drag target) row must be handled very carefully: user can select multiple rows and drag them
            // upon a selected row thus leaving the hot track (drag target) row also selected. In this case we must remove the 
            // selection from the hot track row
            if (mHotTrackRow >= 0)
            {
                rowIndices.Remove(mHotTrackRow);
            }
            
            return rowIndices.ToArray();
        }

        /// <summary>
        /// Commits the active in-place editor's value to the bound Step. Without it, actions such
        /// as run, export, undo or a drop would read the step before the value being typed has
        /// reached it. Does nothing when no editor is open.
        /// </summary>
        private void PostEditor()
        {
            if (mGridView.ActiveEditor == null)
            {
                return;
            }

            mGridView.BeginUpdate();
            mGridView.PostEditor();
            mGridView.EndUpdate();
        }

        /// <summary>
        /// Clears the list and then writes exactly seven widths, in the order InitColumnWidths
        /// reads them back.
        /// </summary>
        internal void GetColumnWidths(ref List<int> columnWidths)
        {
            columnWidths.Clear();
            columnWidths.Add(mColIcon.Width);
            columnWidths.Add(mColCommand.Width);
            columnWidths.Add(mColObject.Width);
            columnWidths.Add(mColOperator.Width);
            columnWidths.Add(mColOperand.Width);
            columnWidths.Add(mColWait.Width);
            columnWidths.Add(mColComment.Width);
        }

        /// <summary>
        /// Has three jobs. It draws validation error markers through the GUI validator, paints the
        /// free strip to the right of the last column when the columns do not fill the panel, and
        /// replaces the display text of Command, Object and Operand cells. e.Handled stays false,
        /// so the grid still draws each cell itself.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // draw a border for rectangle growing for each column
            //     http://www.devexpress.com/Support/Center/p/K18935.aspx
            GridView gridView = e.Column.View as GridView;
            if (gridView == null)
            {
                return;
            }

            // The step is null for the new-item row. It is still passed to the validator as the
            // error source, together with the column's model handle.
            Step step = gridView.GetRow(e.RowHandle) as Step;
            int modelElementHandle = GetModelElementHandle(e.Column);

            // Display the error sign in the upper left corner of the cell, if this cell belongs a ArgumentNullException, ArgumentOutOfRangeException or a ValidatingException (model).
            List<KeyValuePair<object, int>> errorSources = new List<KeyValuePair<object, int>> {new KeyValuePair<object, int>(step, modelElementHandle)};
            mModel.GuiValidator.Grid.DisplayErrorWithoutMapping(e.Column, gridView.GetDataSourceRowIndex(e.RowHandle), e, errorSources);

            bool expanded = gridView.GetMasterRowExpanded(e.RowHandle);

            if (e.Column == gridView.VisibleColumns[gridView.VisibleColumns.Count - 1])
            {
                // This is necessary if the last column does not fill up the entire width of the grid column panel.
                // Otherwise the last column will be repainted too but at the wrong location and will stay there.
                GridViewInfo vi = gridView.GetViewInfo() as GridViewInfo;
                // remainWidth is the empty space to the right of the columns. A 600-pixel column
                // panel holding 520 pixels of columns gives 80, and the clip is widened by 80 - 3
                // = 77 pixels so the fill can extend beyond the cell.
                int remainWidth = vi != null ? vi.ViewRects.ColumnPanelWidth - vi.ViewRects.ColumnTotalWidth : 0;
                if (remainWidth > 0)
                {
                    e.Graphics.Clip = new Region(new Rectangle((int)e.Graphics.ClipBounds.X,
                                                               (int)e.Graphics.ClipBounds.Y,
                                                               (int)e.Graphics.ClipBounds.Width + remainWidth - 3,
                                                               (int)e.Graphics.ClipBounds.Height));

                    // The fill brush is picked the way the grid picks its own row background: the
                    // plain row color by default, the odd or even row appearance when enabled, and
                    // the selected or hidden-selection color for selected rows. Whenever the run
                    // state is above Stopped, it reverts to the plain row color.
                    Brush backgroundBrush = gridView.PaintAppearance.Row.GetBackBrush(e.Cache);     // reset

                    // copied from DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs.DrawCellBack(DevExpress.XtraGrid.Drawing.GridDrawCellsInfoArgs drawArgs, GridViewInfo vi)
                    if (!gridView.IsNewItemRow(e.RowHandle))
                    {
                        if ((e.RowHandle % 2 == 0) && gridView.OptionsView.EnableAppearanceOddRow)
                        {
                            backgroundBrush = gridView.PaintAppearance.OddRow.GetBackBrush(e.Cache);
                        }
                        else if ((e.RowHandle % 2 == 1) && gridView.OptionsView.EnableAppearanceEvenRow)
                        {
                            backgroundBrush = gridView.PaintAppearance.EvenRow.GetBackBrush(e.Cache);
                        }

                        // copied from DevExpress.XtraGrid.Views.Base.ViewPaintAppearance.SelectPaintAppearance()
                        if (gridView.IsRowSelected(e.RowHandle))
                        {
                            if (gridView.IsFocusedView)
                            {
                                // The selection color is used only while the sequence is not
                                // running, so selected rows look unselected during a run.
                                if (mSequence.RunState <= RunState.Stopped)
                                {
                                    backgroundBrush = gridView.PaintAppearance.SelectedRow.GetBackBrush(e.Cache);
                                }
                            }
                            else if (!gridView.GridControl.Focused && gridView.GridControl.FocusedView == gridView)
                            {
                                backgroundBrush = gridView.PaintAppearance.HideSelectionRow.GetBackBrush(e.Cache);
                            }
                        }

                        // an unused step: inverted selection color or dimmed out?
                        if (mSequence.RunState > RunState.Stopped)
                        {
                            if (mSequence.DebugMode && (mSequence.CurrentStep == e.RowHandle))
                            {
                                backgroundBrush = gridView.PaintAppearance.Row.GetBackBrush(e.Cache);
                            }
                            else
                            {
                                backgroundBrush = gridView.PaintAppearance.Row.GetBackBrush(e.Cache);
                            }
                        }
                    }

                    // Cell bounds with a Y of 40 and a height of 20 give a strip from Y 39 with a
                    // height of 23. The horizontal line is drawn at Y 61, and the fill covers Y 39
                    // with a height of 22.
                    Rectangle background = new Rectangle(e.Bounds.Right + 1,
                                                         e.Bounds.Y - 1,
                                                         remainWidth - 3,
                                                         e.Bounds.Height + 3);

                    Pen horzLinePen = gridView.PaintAppearance.HorzLine.GetBackPen(e.Cache);  // line right above the background

                    // The bottom grid line is drawn only for rows whose master row is not
                    // expanded.
                    if (!expanded)
                    {
                        e.Graphics.DrawLine(horzLinePen,
                                            background.X,
                                            background.Y + background.Height - 1,
                                            background.Right,
                                            background.Bottom - 1);
                    }

                    e.Graphics.FillRectangle(backgroundBrush,
                        // dimensions reduced by one in each direction to avoid the grid's border lines
                                             background.X + 1,
                                             background.Y,
                                             background.Width,
                                             background.Height - 1);
                }
            }

            // Command cells show the step's CommandDisplayText instead of the bound
            // CommandEditValue.
            if (e.Column == mColCommand)
            {
                Step displayStep = mGridView.GetRow(e.RowHandle) as Step;
                if (displayStep != null)
                {
                    e.DisplayText = displayStep.CommandDisplayText;
                }
            }
            else if (e.Column == mColObject || e.Column == mColOperand)
            {
                // get row
                Step rowStep = mGridView.GetRow(e.RowHandle) as Step;

                // shorten base on column type
                IConfiguredValueObject iconfVal = null;
                // Object and Operand cells show the step's string form. When the detail is a
                // configured value object, that text is replaced by a name shortened to fit the
                // pixels left after the reductions.
                if (rowStep != null)
                {
                    if (e.Column == mColObject)
                    {
                        e.DisplayText = rowStep.ObjectString;
                        iconfVal = rowStep.ObjectDetail as IConfiguredValueObject;
                    }
                    else if (e.Column == mColOperand)
                    {
                        e.DisplayText = rowStep.OperandString;
                        iconfVal = rowStep.OperandDetail as IConfiguredValueObject;
                    }                    
                }

                // only symbol id and channel id are shortened
                if (iconfVal != null)
                {
                    // shorten to fit in column
                    int colAdjust = WidthReduction;
                    // The focused cell gives up room for the symbol selection button. A 200-pixel
                    // focused cell whose step has an error on that column leaves 200 - 4 - 23 - 20
                    // = 153 pixels for the shortened name.
                    if ((mGridView.FocusedColumn == e.Column) && (mGridView.FocusedRowHandle == e.RowHandle))
                    {
                        colAdjust += WidthReductionSymbSelButton;
                    }

                    //If the erros are displayed in the cells 
                    if (mModel.GuiValidator.General.HasErrors(step, modelElementHandle))
                    {
                        colAdjust += WidthReductionErrorIcon;
                    }
                    e.DisplayText = iconfVal.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.ID, e.Graphics, e.Appearance.Font, Convert.ToInt32(e.Bounds.Width - colAdjust));
                }
            }

            // NOTE: Do NOT set e.Handled = true! Not even a Margin can be restored.
            // If Handled is set to true then the whole drawing of the cell is up to the user. 
            // That means that the standard routine won't draw the borders of the cells.
            // The adjustment of a custom drawn cell must not consider the borders!
            e.Handled = false;
        }

        /// <summary>
        /// Sets text colors, and sets backgrounds only during a run. While not running, inactive
        /// steps are grey and comments green, with lighter variants for selected cells other than
        /// the focused cell when the view has focus. During a run, text uses the window text color,
        /// the current step gets a light yellow background in debug mode, inactive steps are grey
        /// unless current, and comments are green.
        /// </summary>
        private void GridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (mSequence.RunState <= RunState.Stopped)
            {
                if (!mGridView.IsFocusedView)       // draw cells if view in not focuesed
                {
                    if (IsRowReadOnly(e.RowHandle)) // read-only
                    {
                        e.Appearance.ForeColor = mGridView.IsRowSelected(e.RowHandle) ? SystemColors.ControlDarkDark : SystemColors.GrayText;
                    }

                    if (IsComment(e.RowHandle, e.Column))       // Comments are green.
                    {
                        e.Appearance.ForeColor = Color.Green;
                    }
                }
                else
                {
                    if (IsRowReadOnly(e.RowHandle))     // read-only
                    {
                        if (mGridView.IsRowSelected(e.RowHandle) && !IsCellFocused(e.RowHandle, e.Column))
                        {
                            e.Appearance.ForeColor = SystemColors.Control;
                        }
                        else
                        {
                            e.Appearance.ForeColor = SystemColors.GrayText;
                        }
                    }

                    if (IsComment(e.RowHandle, e.Column))       // Comments are green.
                    {
                        if (mGridView.IsRowSelected(e.RowHandle) && !IsCellFocused(e.RowHandle, e.Column))
                        {
                            e.Appearance.ForeColor = Color.LightGreen;
                        }
                        else
                        {
                            e.Appearance.ForeColor = Color.Green;
                        }
                    }
                }
            }
            else
            {
                e.Appearance.ForeColor = SystemColors.WindowText;
                if (mSequence.DebugMode && (mSequence.CurrentStep == e.RowHandle))
                {
                    e.Appearance.BackColor = Color.LightGoldenrodYellow; // highlight current step in debug mode
                }
                else
                {
                    e.Appearance.BackColor = SystemColors.Window;
                }

                if (IsRowReadOnly(e.RowHandle))     // read-only
                {
                    e.Appearance.ForeColor = (mSequence.CurrentStep == e.RowHandle) ? 
                                             SystemColors.ControlDarkDark : 
                                             SystemColors.GrayText;
                }

                if (IsComment(e.RowHandle, e.Column))       // Comments are green.
                {
                    e.Appearance.ForeColor = Color.Green;
                }
            }
        }

        /// <summary>
        /// A double left click on the icon column toggles the breakpoint on that row's step.
        /// </summary>
        private void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if ((e.Column == mColIcon) && (e.Button == MouseButtons.Left) && (e.Clicks > 1))
            {
                ToggleBreakpoint(e.RowHandle);
            }
        }

        /// <summary>
        /// Only cells of the main grid view get tooltips, and only when the cell shows no error
        /// marker, so the marker's own message is not covered. The CellToolTipInfo object
        /// identifies the cell, so the controller can tell when the mouse has moved to another
        /// cell.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == mGridControl)
            {
                // if sequences have a master/detail view, this would be the part to override with care
                GridView viewAtPos = mGridControl.GetViewAt(e.ControlMousePosition) as GridView;

                // currently we have no detail views, but if added, we must take care that we receive the tooltip from the correct view
                if ((viewAtPos != null) && (viewAtPos == mGridView))
                {
                    // get the current hit information; this can be null if mouse does not hover over a view
                    GridHitInfo gridHitInfo = mGridView.CalcHitInfo(e.ControlMousePosition);

                    if (gridHitInfo != null && gridHitInfo.Column != null && gridHitInfo.InRowCell)
                    {
                        string cellHintText = GetCellHintText(gridHitInfo.Column, gridHitInfo.RowHandle);
                        Step step = viewAtPos.GetRow(gridHitInfo.RowHandle) as Step;
                        int modelElementHandle = GetModelElementHandle(gridHitInfo.Column);

                        // Is a red error sign in this cell displayed?
                        // Tool tips are only displayed if no error sign is displayed
                        if(step != null && mModel.GuiValidator.General.HasErrors(step, modelElementHandle))
                        {
                            return;
                        }

                        if (!string.IsNullOrEmpty(cellHintText))
                        {
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(new CellToolTipInfo(gridHitInfo.RowHandle, gridHitInfo.Column, "cell"), cellHintText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Icon cells format Tooltip_Step with the 1-based step number, so data row 0 passes 1.
        /// Object and Operand cells use the symbol provider's tooltip when a detail object is set.
        /// An empty result means no tooltip is shown.
        /// </summary>
        private string GetCellHintText(GridColumn column, int rowHandle)
        {
            string hintText = string.Empty;

            Step step = mGridView.GetRow(rowHandle) as Step;
            if (step != null)
            {
                int row = mGridView.GetDataSourceRowIndex(rowHandle);

                if (column == mColIcon && row >= 0)
                {
                    hintText = string.Format(Props.TextResources.Tooltip_Step, (row + 1));
                }
                else if (column == mColObject && step.ObjectDetail != null)
                {
                    string tooltip = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(step.ObjectDetail);

                    if (!string.IsNullOrEmpty(tooltip))
                    {
                        hintText = tooltip;
                    }
                }
                else if (column == mColOperand && step.OperandDetail != null)
                {
                    string tooltip = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(step.OperandDetail);

                    if (!string.IsNullOrEmpty(tooltip))
                    {
                        hintText = tooltip;
                    }
                }
            }

            return hintText;
        }
        /// <summary>
        /// Every editable column first gets the plain text editor. A specialised editor replaces it
        /// only if the focused row is not read-only, the cell is not inactive, the run state is at
        /// or below Stopped and editing is allowed. In the Object chain the first match wins:
        /// symbol list, file browser, special values, raw message dialog, CAN channels, LIN
        /// channels, then the config dialog button. Finally the show mode is set so that combo and
        /// button editors open on mouse down.
        /// </summary>
        private void SetCellEditor()
        {
            int focusedRowHandle = mGridView.FocusedRowHandle;
            Step focusedStep = mGridView.GetFocusedRow() as Step;


            // Command column

            mColCommand.ColumnEdit = mRepositoryItemTextEdit;
            if (!IsRowReadOnly(focusedRowHandle) && !IsCellInactive(focusedRowHandle, mColCommand) && mSequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed)
            {
                mColCommand.ColumnEdit = mRepositoryItemPopupListEditCommands;
            }

            // Object column
            mColObject.ColumnEdit = mRepositoryItemTextEdit;      // reset
            if (!IsRowReadOnly(focusedRowHandle) && !IsCellInactive(focusedRowHandle, mColObject) && mSequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed)
            {
                if (UseSymbolListBox(mColObject))
                {
                    mColObject.ColumnEdit = mRepositoryItemPopupListEditSymbols;
                }
                else if (UseFileBrowserButtonEdit())
                {
                    mColObject.ColumnEdit = mRepositoryItemFileBrowserButtonEdit;
                }
                else if (focusedStep != null && mSyntax.HasSpecialValues(focusedStep.Command, focusedStep.ObjectType))
                {
                    // The special values are rebuilt from the syntax for the focused step's
                    // command and object type each time the focus moves.
                    mRepositoryItemSpecialValueComboBox.Items.Clear();
                    mRepositoryItemSpecialValueComboBox.Items.AddRange(mSyntax.GetSpecialValueSymbols(focusedStep.Command, focusedStep.ObjectType).ToList());
                    mColObject.ColumnEdit = mRepositoryItemSpecialValueComboBox;
                }
                else if (UseRawMessageObjectConfigDialog(mColObject))
                {
                    mColObject.ColumnEdit = mRepositoryItemRawMessageObjectButtonEdit;
                }
                else if (UseChannelCombobox(mColObject))
                {
                    // CAN channels reuse the special-value combo box and list CAN1 up to the
                    // component's CAN channel count. Two channels give CAN1 and CAN2; zero
                    // channels give an empty list.
                    mRepositoryItemSpecialValueComboBox.Items.Clear();
                    int numChannels = mComponent.GetNumChannels(BusType.CAN);
                    for (int channelIndex = 1; channelIndex <= numChannels; channelIndex++)
                    {
                        mRepositoryItemSpecialValueComboBox.Items.Add("CAN" + channelIndex);
                    }
                    mColObject.ColumnEdit = mRepositoryItemSpecialValueComboBox;
                }
                else if (UseLINChannelCombobox(mColObject))
                {
                    // LIN channels have their own combo box, filled in the same way with LIN1 up
                    // to the LIN channel count.
                    mRepositoryItemChannelComboBox.Items.Clear();
                    int numChannels = mComponent.GetNumChannels(BusType.LIN);
                    for (int channelIndex = 1; channelIndex <= numChannels; channelIndex++)
                    {
                        mRepositoryItemChannelComboBox.Items.Add("LIN" + channelIndex);
                    }
                    mColObject.ColumnEdit = mRepositoryItemChannelComboBox;
                }
                else if (UseConfigDialogButtonEdit(mColObject))
                {
                    mColObject.ColumnEdit = mRepositoryItemConfigDialogButtonEdit;
                }
            }

            mColOperator.ColumnEdit = mRepositoryItemTextEdit;    // reset
            // An operator combo box is assigned only when IsCellInactive allows it, which needs at
            // least two operators. The items themselves are filled in GridView_ShownEditor.
            if (!IsRowReadOnly(focusedRowHandle) && !IsCellInactive(focusedRowHandle, mColOperator) && mSequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed)
            {
                mColOperator.ColumnEdit = mRepositoryItemOperatorComboBoxEdit;
            }

            mColOperand.ColumnEdit = mRepositoryItemTextEdit;     // reset
            if (!IsRowReadOnly(focusedRowHandle) && !IsCellInactive(focusedRowHandle, mColOperand) && mSequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed)
            {
                if (UseSymbolListBox(mColOperand))
                {
                    mColOperand.ColumnEdit = mRepositoryItemPopupListEditSymbols;
                }
                else if (focusedStep != null && focusedStep.CanUseOperandValueTable)
                {
                    // valuetables: display a combobox
                    mRepositoryItemValueTableComboBox.Items.Clear();
                    // The operand's value-table texts for the focused step fill the sorted combo
                    // box.
                    mRepositoryItemValueTableComboBox.Items.AddRange(focusedStep.GetOperandValueTableTextualValues().ToList());

                    mColOperand.ColumnEdit = mRepositoryItemValueTableComboBox;
                }
                else if (focusedStep != null && UseLINSchedulerTableIndexCombobox(mColOperand))
                {
                    mRepositoryItemGenericOperandComboBox.Items.Clear();
                    mRepositoryItemGenericOperandComboBox.Items.AddRange(focusedStep.LINSchedulerTables.ToList());
                    mColOperand.ColumnEdit = mRepositoryItemGenericOperandComboBox;
                }
                else if (focusedStep != null)
                {
                    // for CAN message - give byte array edit option if CAN object is CAN Message 
                    // and operator is '='
                    if (focusedStep.ObjectType == SyntaxType.CANRawMessage || focusedStep.ObjectType == SyntaxType.CANMessage)
                    {
                        // For CAN raw messages or CAN messages whose operator is "=", the operand
                        // opens the byte-array popup. Other operators keep the text editor.
                        if (focusedStep.HasOperator && focusedStep.Operator.Equals("="))
                        {
                            mColOperand.ColumnEdit = mRepositoryItemPopupContainerEdit;
                        }
                    }
                }
            }

            // Combobox reacts in one click. In the other case the ShowingEditor-Event shows the combobox again,
            // because we leave a combobox behind by clicking another cell.

            if (mGridView.FocusedColumn != null)
            {
                // Combo, check and button editors open on mouse down, so one click opens them; all
                // other editors open on mouse up.
                if (mGridView.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemComboBox     ||
                    mGridView.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit     ||
                    mGridView.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)
                {
                    mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
                }
                else
                {
                    mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
                }
            }
        }

        /// <summary>
        /// Read-only means an existing step that is not active. The new-item row and handles
        /// without a step are never read-only.
        /// </summary>
        private bool IsRowReadOnly(int rowHandle)
        {
            Step step = mGridView.GetRow(rowHandle) as Step;
            return step != null && !step.Active;
        }

        /// <summary>
        /// True for every cell of a comment step, and for the comment column of any row.
        /// </summary>
        private bool IsComment(int rowHandle, GridColumn column)
        {
            Step step = mGridView.GetRow(rowHandle) as Step;
            return (step != null && step.IsComment) || (column == mColComment);
        }

        /// <summary>
        /// Decides whether a cell is closed to editing. The same rule arms drag starts in
        /// GridControl_MouseDown. A deactivated component closes every cell. On the new-item row
        /// only Command is open, other rows without a step are open, and inactive steps are closed.
        /// Otherwise: Command is always open; Object if the step has an object or the focused step
        /// is a "Wait For Key" step; Operator with two or more operators; Operand if present; Wait
        /// unless the step is a comment or empty; Comment only if allowed. Any other column, such
        /// as the icon column, is closed.
        /// </summary>
        private bool IsCellInactive(int rowHandle, GridColumn column)
        {
            if (mComponent.Deactivated)
            {
                return true;
            }

            else
            {
                Step step = mGridView.GetRow(rowHandle) as Step;

                if (step == null && mGridView.IsNewItemRow(rowHandle))       // FakeItemRowProps: Set fake edit property for add new row (otherwise will be a textbox)
                {
                    return column != mColCommand;
                }
                else if (step == null)
                {
                    return false;
                }
                else if (!step.Active)
                {
                    return true;
                }
                else if (column == mColCommand)
                {
                    return false;
                }
                else if (column == mColObject)
                {
                    return !(step.HasObject || UseConfigDialogButtonEdit(mColObject));
                }
                else if (column == mColOperator)
                {
                    // With zero or one operator there is nothing to choose, so a command that
                    // offers only "=" keeps its operator cell closed.
                    return step.Operators.Length <= 1;
                }
                else if (column == mColOperand)
                {
                    return !step.HasOperand;
                }
                else if (column == mColWait)
                {
                    return step.IsComment || step.IsEmpty;
                }
                return column != mColComment || !step.IsCommentAllowed;
            }
        }

        /// <summary>
        /// the cell identified by the parameters is the currently focused cell of the datagrid
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IsCellFocused(int rowHandle, GridColumn column)
        {
            // True only when both the focused row and the focused column match.
            return (mGridView.FocusedRowHandle == rowHandle) && (mGridView.FocusedColumn == column);
        }

        /// <summary>
        /// The symbol list is used when the syntax allows at least one symbolic type: for Object,
        /// judged by the command; for Operand, judged by the command, object type and operator. The
        /// decision always concerns the focused row, the row that is being edited.
        /// </summary>
        private bool UseSymbolListBox(GridColumn column)
        {
            bool useSelector = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null && column == mColObject)
            {
                ICollection<SyntaxType> allowedObjectTypes = mSyntax.GetAllowedObjectTypes(focusedStep.Command);
                useSelector = allowedObjectTypes.ContainsSymbolicTypes();
            }
            else if (focusedStep != null && column == mColOperand)
            {
                ICollection<SyntaxType> allowedOperandTypes = mSyntax.GetAllowedOperandTypes(focusedStep.Command, focusedStep.ObjectType, focusedStep.Operator);
                useSelector = allowedOperandTypes.ContainsSymbolicTypes();
            }

            return useSelector;
        }

        /// <summary>
        /// The file browser is used only when the command allows exactly one object type and that
        /// type is a file path.
        /// </summary>
        private bool UseFileBrowserButtonEdit()
        {
            bool fileBrowserButtonEdit = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null)
            {
                ICollection<SyntaxType> allowedObjectTypes = mSyntax.GetAllowedObjectTypes(focusedStep.Command);
                fileBrowserButtonEdit = allowedObjectTypes.Count == 1 && allowedObjectTypes.Contains(SyntaxType.FilePath);
            }
            return fileBrowserButtonEdit;
        }

        /// <summary>
        /// Applies only to the Object column of a focused step whose command is "Wait For Key",
        /// compared ordinally and ignoring case.
        /// </summary>
        private bool UseConfigDialogButtonEdit(GridColumn column)
        {
            if (column != mColObject)
                return false;

            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep == null || !focusedStep.Command.Equals("Wait For Key", StringComparison.OrdinalIgnoreCase))
                return false;

            return true;
        }

        /// <summary>
        /// True when the allowed object types, or for Operand the allowed operand types, include
        /// raw message types. SetCellEditor calls it only for the Object column.
        /// </summary>
        private bool UseRawMessageObjectConfigDialog(GridColumn column)
        {
            bool rawMessageButtonEdit = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null && column == mColObject)
            {
                ICollection<SyntaxType> allowedObjectTypes = mSyntax.GetAllowedObjectTypes(focusedStep.Command);
                rawMessageButtonEdit = allowedObjectTypes.ContainsRawMessageTypes();
            }
            else if (focusedStep != null && column == mColOperand)
            {
                ICollection<SyntaxType> allowedOperandTypes = mSyntax.GetAllowedOperandTypes(focusedStep.Command, focusedStep.ObjectType, focusedStep.Operator);
                rawMessageButtonEdit = allowedOperandTypes.ContainsRawMessageTypes();
            }
            return rawMessageButtonEdit;
        }

        /// <summary>
        /// Chosen purely by command name, compared ignoring case under the invariant culture.
        /// </summary>
        private bool UseChannelCombobox(GridColumn column)
        {
            bool channelCombobox = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null && column == mColObject)
            {
                channelCombobox = (focusedStep.Command.Equals("Send CAN Error Frame", StringComparison.InvariantCultureIgnoreCase));
            }
            return channelCombobox;
        }

        /// <summary>
        /// Chosen by the focused step's object type rather than by its command name.
        /// </summary>
        private bool UseLINChannelCombobox(GridColumn column)
        {
            bool LINChannelCombobox = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null && column == mColObject)
            {
                LINChannelCombobox = focusedStep.ObjectType == SyntaxType.LINChannel;
            }
            return LINChannelCombobox;
        }

        /// <summary>
        /// The operator must be exactly "settable", case-sensitive, and the operand type a LIN
        /// scheduler table.
        /// </summary>
        private bool UseLINSchedulerTableIndexCombobox(GridColumn column)
        {
            bool LINSchedulerTableIndexCombobox = false;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (column == mColOperand && focusedStep != null && focusedStep.Operator == "settable")
            {
                LINSchedulerTableIndexCombobox = focusedStep.OperandType == SyntaxType.LINSchedulerTable;
            }
            return LINSchedulerTableIndexCombobox;
        }

        #region GridView Events

        /// <summary>
        /// Last check before any in-place editor opens. Missing edit permission or a run state
        /// above Stopped cancels it; otherwise IsCellInactive decides for the focused cell.
        /// </summary>
        private void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (!mComponent.IsEditAllowed)
            {
                e.Cancel = true;
            }
            else if (mSequence.RunState > RunState.Stopped)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = IsCellInactive(mGridView.FocusedRowHandle, mGridView.FocusedColumn);
            }
        }

        /// <summary>
        /// Narrows the shared popup-list providers to what fits the focused step right after the
        /// editor opens. The symbol provider gets true for the Object column and false for the
        /// Operand column. Operator items are rebuilt from the step's Operators each time, and the
        /// list is left empty when there is no step.
        /// </summary>
        private void GridView_ShownEditor(object sender, EventArgs e)
        {
            if (mGridView.FocusedColumn == mColCommand)
            {
                CommandPopupListDataProvider.Instance.FilterItems(new SyntaxOptionData(mComponent));
            }
            else if (mGridView.FocusedColumn == mColObject)
            {
                Step step = mGridView.GetFocusedRow() as Step;
                SymbolPopupListDataProvider.Instance.FilterItems(mComponent.Syntax, step, true, mSequence.UseSignalLayer);
            }
            else if (mGridView.FocusedColumn == mColOperator)
            {
                DevExpress.XtraEditors.ComboBoxEdit editor = mGridView.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
                if (editor != null)
                {
                    editor.Properties.Items.Clear();
                    Step step = mGridView.GetFocusedRow() as Step;
                    if (step != null)
                    {
                        editor.Properties.Items.AddRange(step.Operators.ToList());
                    }
                }
            }
            else if (mGridView.FocusedColumn == mColOperand)
            {
                Step step = mGridView.GetFocusedRow() as Step;
                SymbolPopupListDataProvider.Instance.FilterItems(mComponent.Syntax, step, false, mSequence.UseSignalLayer);
            }
        }

        /// <summary>
        /// Closing an editor resets the GUI validator's general state and hides the in-editor error
        /// icon turned on by QueryPopUp, InitByteArrayEditor or InvalidValueException.
        /// </summary>
        private void GridView_HiddenEditor(object sender, EventArgs e)
        {
            mModel.GuiValidator.General.Reset(true, false);
            mModel.GuiValidator.Grid.ShowErrorIconInActiveEditor = false;
        }

        #endregion

        /// <summary>
        /// Lets the user pick the Object file path with a file dialog and stores it relative to the
        /// folder of the configuration file.
        /// </summary>
        private void RepositoryItemFileBrowserButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (mGridView.FocusedColumn != mColObject)
            {
                return;
            }

            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null)
            {
                string fullPath;
                // A step with no path yet starts in the last replay folder. Otherwise the stored
                // path is resolved against the configuration folder. With an empty object string,
                // GetFileName returns an empty string, so the dialog only gets the folder.
                if (string.IsNullOrEmpty(focusedStep.ObjectString) && !string.IsNullOrEmpty(sLastUsedReplayFileDirectory))
                {
                    fullPath = sLastUsedReplayFileDirectory;
                    fullPath += System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileName(focusedStep.ObjectString);
                }
                else
                {
                    fullPath = Utils.AbsolutePath(System.IO.Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), focusedStep.ObjectString);
                }

                OpenFileDialog fileDialog = new OpenFileDialog();

                // file select
                fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(fullPath);
                fileDialog.FileName = System.IO.Path.GetFileName(fullPath);

                fileDialog.AddExtension = true;
                fileDialog.DefaultExt = "asc";
                fileDialog.Filter = Props.TextResources.FileOpenFilter_ASCFiles;
                fileDialog.Multiselect = false;
                // The dialog accepts a file that does not exist yet, but its folder must exist.
                fileDialog.CheckFileExists = false;         // allow to select a not-yet-existing file via the open file dialog
                fileDialog.CheckPathExists = true;


                if (DialogResult.OK == fileDialog.ShowDialog(this))
                {
                    sLastUsedReplayFileDirectory = System.IO.Path.GetDirectoryName(fileDialog.FileName);
                    string relPath = Utils.RelativePath(System.IO.Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), fileDialog.FileName);

                    // update cell only if the selected path is another than before
                    if (focusedStep.ObjectString != relPath)
                    {
                        DevExpress.XtraEditors.ButtonEdit editor = mGridView.ActiveEditor as DevExpress.XtraEditors.ButtonEdit;
                        if (editor != null)
                        {
                            editor.EditValue = relPath;
                        }

                        focusedStep.Object = relPath;
                        mGridView.RefreshRow(mGridView.FocusedRowHandle);

                        // colFileName.ColumnEdit is RepositoryItemButtonEdit so clicking this button will close the
                        // editor. We need to restore the grids focus here to be in "cell editor on F2" editor mode.
                        mGridControl.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Opens the A429 dialog for the "Set Raw A429 Word" command or any A429 raw object type,
        /// and the CAN dialog otherwise. Each dialog starts from the open editor's text when there
        /// is one, else from the stored object string, so unsaved typing is kept. On OK the CAN
        /// path also copies the EDL, BRS and ESI flags and recomputes the CAN FD state.
        /// </summary>
        private void RepositoryItemRawMessageObjectButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (mGridView.FocusedColumn != mColObject)
            {
                return;
            }

            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null)
            {
                DialogResult returnValue;
                DevExpress.XtraEditors.ButtonEdit editor = mGridView.ActiveEditor as DevExpress.XtraEditors.ButtonEdit;
                // use CAN or A429 font raw message object config dialog
                if (focusedStep.Command == "Set Raw A429 Word" ||
                   (focusedStep.ObjectType == SyntaxType.A429RawMessage) ||
                   (focusedStep.ObjectType == SyntaxType.A429RawMessageByte) ||
                   (focusedStep.ObjectType == SyntaxType.A429RawMessageGap))
                {
                    A429RawMessageObjectConfigDialog a429dialog = editor != null ? 
                                                                  new A429RawMessageObjectConfigDialog(mComponent, focusedStep, editor.Text) : 
                                                                  new A429RawMessageObjectConfigDialog(mComponent, focusedStep, focusedStep.ObjectString);
                    returnValue = a429dialog.ShowDialog(this);
                    if (returnValue == DialogResult.OK)
                    {
                        if (editor != null)
                        {
                            editor.EditValue = a429dialog.ObjectString;
                        }

                        focusedStep.Object = a429dialog.ObjectString;
                    }
                }
                else
                {
                    RawMessageObjectConfigDialog dialog = editor != null ? 
                                                          new RawMessageObjectConfigDialog(mComponent, focusedStep, editor.Text) : 
                                                          new RawMessageObjectConfigDialog(mComponent, focusedStep, focusedStep.ObjectString);
                    returnValue = dialog.ShowDialog(this);
                    if (returnValue == DialogResult.OK)
                    {
                        if (editor != null)
                        {
                            editor.EditValue = dialog.ObjectString;
                        }

                        focusedStep.Object = dialog.ObjectString;
                        focusedStep.ObjectDetailCanIsEDLEnabled = dialog.GetEDLEnabled;
                        focusedStep.ObjectDetailCanIsBRSEnabled = dialog.GetBRSEnabled;
                        focusedStep.ObjectDetailCanIsESIEnabled = dialog.GetESIEnabled;
                        focusedStep.UpdateCANFDActive();
                    }
                }

                // The row refresh and the focus call run only after OK; a cancelled dialog leaves
                // the step and the editor as they were.
                if (returnValue == DialogResult.OK)
                {
                    mGridView.RefreshRow(mGridView.FocusedRowHandle);

                    // colFileName.ColumnEdit is RepositoryItemButtonEdit so clicking this button will close the
                    // editor. We need to restore the grids focus here to be in "cell editor on F2" editor mode.
                    mGridControl.Focus();
                }
            }
        }

        /// <summary>
        /// Reuses the tool strip handler, so the editor is posted before the configuration dialog
        /// opens.
        /// </summary>
        private void RepositoryItemConfigDialogButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Invoke configuration dialog
            ToolStripButtonConfigure_Click(sender, e);
        }

        /// <summary>
        /// Prefers the selected item's text and falls back to the typed text. Nothing is copied
        /// when both are empty, and any earlier clipboard content stays.
        /// </summary>
        private void RepositoryItemPopupListEditCommands_CopyToClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            if (args.Value == null)
            {
                return;
            }

            if (args.Value.Item != null && !string.IsNullOrEmpty(args.Value.Item.Text))
            {
                Clipboard.SetText(args.Value.Item.Text);
            }
            else if (!string.IsNullOrEmpty(args.Value.Text))
            {
                Clipboard.SetText(args.Value.Text);
            }
        }

        /// <summary>
        /// Clipboard text that names a known command becomes that command's item. Any other
        /// non-empty text becomes free text. An empty clipboard leaves args.Value untouched.
        /// </summary>
        private void RepositoryItemPopupListEditCommands_PasteFromClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            string text = Clipboard.GetText();

            CommandPopupListItem item = mSyntax.GetCommandPopupListItem(text);
            if (item != null)
            {
                args.Value = new PopupListEditValue(item);
            }
            else if (!string.IsNullOrEmpty(text))
            {
                args.Value = new PopupListEditValue(text);
            }
        }

        /// <summary>
        /// A selected symbol with a selection item is copied in the symbolic data-exchange format,
        /// carrying its full name. Other list items copy their text, and without an item the typed
        /// text is copied.
        /// </summary>
        private void RepositoryItemPopupListEditSymbols_CopyToClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            if (args.Value == null)
            {
                return;
            }

            if (args.Value.Item != null)
            {
                SymbolListItem symbolListItem = args.Value.Item as SymbolListItem;

                // allow copy and paste only for symbols supporting this
                if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
                {
                    DataExchange.Clipboard.CopySymbolicData(symbolListItem.SymbolSelectionItem, null, symbolListItem.SymbolSelectionItem.FullName);
                }
                // if the symbol is not selected, just set the typed text to the clipboard
                else
                {
                    Clipboard.SetText(args.Value.Item.Text);
                }
            }
            else if (!string.IsNullOrEmpty(args.Value.Text))
            {
                Clipboard.SetText(args.Value.Text);
            }
        }

        /// <summary>
        /// Symbolic clipboard formats are resolved through a DataExchangeClient for the focused
        /// step and column. If the resolved selection item or the list item built from it is null,
        /// nothing is pasted. Other clipboard content is pasted as plain text when it is not empty.
        /// </summary>
        private void RepositoryItemPopupListEditSymbols_PasteFromClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            int clipboardFormat = DataExchange.Clipboard.ExtractTransferFormat();

            if (DataExchangeClient.IsSupportedDropFormat(clipboardFormat))
            {
                DataExchangeClient dataExchangeClient = new DataExchangeClient(mComponent, mGridView.GetFocusedRow() as Step, GetModelElementHandle(mGridView.FocusedColumn));
                DataExchange.Clipboard.Paste(dataExchangeClient);
                SymbolSelectionItem symbolSelectionItem = dataExchangeClient.GetItem();
                if (symbolSelectionItem == null)
                {
                    return;
                }

                SymbolListItem symbolListItem = SymbolListItem.Create(SymbolPopupListDataProvider.Instance, symbolSelectionItem);
                if (symbolListItem == null)
                {
                    return;
                }

                args.Value = new PopupListEditValue(symbolListItem);
            }
            else
            {
                string text = Clipboard.GetText();
                if (!string.IsNullOrEmpty(text))
                {
                    args.Value = new PopupListEditValue(text);
                }
            }
        }

        /// <summary>
        /// The text displayed in the edit inplace box is not the same as printed in the cell and editable_edit_value doesn't have exactly the value of e.text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepositoryItemPopupContainerEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Before the byte-array popup opens, the editor's text is written into the step, and
            // the step is validated with a Strong validation. For a valid operand the popup gets a
            // base size of 270x200 for an active CAN FD frame, or 270x47 otherwise, scaled by the
            // editor. A scale of 1.5 gives 405x300 or 405x70.
            DevExpress.XtraEditors.PopupContainerEdit popEdit = sender as DevExpress.XtraEditors.PopupContainerEdit;
            if (popEdit == null)
            {
                return;
            }

            SetOperandStringAndPopupContainerEditText(popEdit, popEdit.Text);

            Step step = mGridView.GetFocusedRow() as Step;
            if (step == null)
            {
                return;
            }

            bool changedModel = false;
            ValidationType validationType = ValidationType.Strong;
            step.Validate(mModel.GuiValidator.ResultCollector, ref validationType, null, ref changedModel);

            if (step.HasOperand && step.IsOperandValid)     // operand is a CAN messages byte array
            {
                popEdit.SuspendLayout();

                step.UpdateCANFDActive();
                // The tall size applies when CAN FD is active and either FD cannot be configured
                // or EDL is enabled.
                if (step.ObjectDetailIsCANFDActive && (!step.CANFDFeatureConfigureable || step.ObjectDetailCanIsEDLEnabled))
                {
                    popEdit.Properties.PopupFormSize = new Size((int)(270 * mByteArrayEditor.GetScaleFactor().Width), (int)(200 * mByteArrayEditor.GetScaleFactor().Height));
                }
                else
                {
                    popEdit.Properties.PopupFormSize = new Size((int)(270 * mByteArrayEditor.GetScaleFactor().Width), (int)(47 * mByteArrayEditor.GetScaleFactor().Height));
                }

                InitByteArrayEditor(popEdit);
                popEdit.ResumeLayout();
            }
            else         // operand is an error text
            {
                mModel.GuiValidator.Grid.ShowErrorIconInActiveEditor = true;
                mGridView.InvalidateRow(mGridView.FocusedRowHandle);
                // With an invalid operand the popup stays closed while the step is invalid, and
                // the error icon is shown inside the editor.
                e.Cancel = !step.IsValid;
            }
        }

        private void RepositoryItemPopupContainerEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit popEdit = sender as DevExpress.XtraEditors.PopupContainerEdit;
            if (popEdit == null)
            {
                return;
            }

            // The text written back is the byte-array editor's operand when its model is valid.
            // Otherwise it is that operand if non-empty, and else the popup's existing text, so an
            // empty result never clears the cell.
            SetOperandStringAndPopupContainerEditText(popEdit, (mByteArrayEditor.IsModelValid()) ? mByteArrayEditor.GetOperandAsString() :
                                                               (string.IsNullOrEmpty(mByteArrayEditor.GetOperandAsString()) ? popEdit.Text :
                                                                mByteArrayEditor.GetOperandAsString()));
        }

        private void InitByteArrayEditor(DevExpress.XtraEditors.PopupContainerEdit pce)
        {
            // Writes the popup text into a string operand that differs from it, then shows the
            // error icon if the step is invalid. The byte-array editor then gets the focused step,
            // which may be null, as its data source.
            string operand = pce.Text;
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            if (focusedStep != null)
            {
                string focusedStepOperand = focusedStep.Operand as string;
                if (focusedStepOperand != null && string.Compare(focusedStepOperand, operand, StringComparison.Ordinal) != 0)
                { // this operand should already be validated and this write would re-validate as well as notify
                    focusedStep.Operand = operand;
                }
            }

            if (focusedStep != null && focusedStep.IsValid)
            {
                Utils.MakePrettyHexdump(ref operand);
            }
            else
            {
                mModel.GuiValidator.Grid.ShowErrorIconInActiveEditor = true;
                mGridView.InvalidateRow(mGridView.FocusedRowHandle);
            }

            mByteArrayEditor.SetDataSource(focusedStep);
        }

        /// <summary>
        /// Text goes to the popup editor first and to the step second. When the step's operand
        /// string is longer than the new text, its tail is kept. Operand "AA BB CC" with text "AA
        /// 11" becomes "AA 11" + " CC" = "AA 11 CC", and the editor is then reset to the step's
        /// string. Equal strings change nothing.
        /// </summary>
        private void SetOperandStringAndPopupContainerEditText(DevExpress.XtraEditors.PopupContainerEdit pce, string text)
        {
            if (pce == null)
            {
                return;
            }

            Step focusedStep = mGridView.GetFocusedRow() as Step;
            // The order is very important because the execution of the first, allows or forbids the second. 
            pce.Text = text;

            // If shortened or modified names in the push button should be applied to the step as well, we have to compare both strings with each other!
            if (focusedStep != null && !focusedStep.OperandString.Equals(pce.Text))
            {
                // if one string is shortened 
                if (focusedStep.OperandString.Length > pce.Text.Length)
                {
                    // because ByteArrayEditor applies the ASCII part as well - cut away the unchanged part and append the remains.
                    focusedStep.Operand = pce.Text + focusedStep.OperandString.Substring(pce.Text.Length);

                    // get the shortened version
                    pce.Text = focusedStep.OperandString;
                }
                else
                {
                    // if no part of the string was hidden, just set the value.
                    focusedStep.Operand = pce.Text;
                }

                // Marked as modified only when the text actually differed from the operand string.
                focusedStep.SetModified();
            }
        }

        /// <summary>
        /// After a validation, cells may show new texts such as input prompts. Rows are reloaded
        /// when the event asks for a data refresh, and otherwise only repainted; both strips
        /// follow.
        /// </summary>
        private void Model_Validated(object sender, VisualSequencerModel.ValidatedEventArgs e)
        {
            // update cell contents, e.g. 'Please enter a ...'
            if (e.DataRefreshRequired)
            {
                mGridView.RefreshData();
            }
            else
            {
                mGridControl.Refresh();
            }

            UpdateToolStrip();
            UpdateStatusStrip();
        }

        /// <summary>
        /// The Grid is declared to throw exceptions instead of showing an error inplace which could manage a GUI error path. Thus, the
        /// operand validation functions can't display its errors in the GUI once a byte is too large. Thus, we change behavior here and
        /// allow an exception to be caught at this point in the GUI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Suppresses the grid's own error handling. Instead it records a format error for the
            // focused step and column with the standard UInt32 format text, shows the icon inside
            // the editor and repaints the row.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
            mModel.GuiValidator.Grid.ShowErrorIconInActiveEditor = true;
            mModel.GuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.FormatError,
                                                             mGridView.GetFocusedRow(),
                                                             GetModelElementHandle(mGridView.FocusedColumn),
                                                             Vector.ValidationFramework.StandardValueParsers.UInt32.FormatErrorText);
            mGridView.InvalidateRow(mGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Maps a grid column to the Step handle constant used by the validator and by data
        /// exchange. A null or unknown column gives -1.
        /// </summary>
        private int GetModelElementHandle(GridColumn column)
        {
            int modelElementHandle = -1;
            if (column == null)
            {
                return modelElementHandle;
            }

            else if (column == mColIcon)
                modelElementHandle = Step.Handle_Icon;
            else if (column == mColCommand)
                modelElementHandle = Step.Handle_Command;
            else if (column == mColObject)
                modelElementHandle = Step.Handle_Object;
            else if (column == mColOperator)
                modelElementHandle = Step.Handle_Operator;
            else if (column == mColOperand)
                modelElementHandle = Step.Handle_Operand;
            else if (column == mColWait)
                modelElementHandle = Step.Handle_Wait;
            else if (column == mColComment)
                modelElementHandle = Step.Handle_Comment;
            
            return modelElementHandle;
        }
        #endregion

        #region updates from GridContextMenu

        /// <summary>
        /// Called from the context menu. It sets activation for the given rows, reloads them so
        /// their grey text updates, and marks the model modified.
        /// </summary>
        internal void ActivateRows(bool bActivate, int[] rowsToProcess)
        {
            mSequence.ActivateRows(bActivate, rowsToProcess);

            // refresh view to show changed status of activated or deactivated items
            mGridView.RefreshData();
            mModel.SetModified();
        }

        /// <summary>
        /// Inserts before the first selected row, else at the focused step's index, else at the
        /// end. It then focuses the Command cell of the new row.
        /// </summary>
        internal void InsertNewRow()
        {
            int insertPosition = GetInsertPosition();
            mSequence.InsertNewRow(insertPosition);
            SetSelection(insertPosition, 1);
        }

        /// <summary>
        /// Copies before deleting, because CopyStepsToClipboard reads the steps by index.
        /// </summary>
        internal void CutRows(int[] rowsToProcess)
        {
            CopyStepsToClipboard(rowsToProcess);
            DeleteRows(rowsToProcess);
        }

        internal void CopyStepsToClipboard(int[] rowsToProcess)
        {
            // store data as string (which is formatted with comma for csv)
            string[] copiedSteps = rowsToProcess.Where(rowIndex => rowIndex >= 0 && rowIndex < mSequence.Steps.Count).Select(rowIndex => mModel.Sequence.Steps[rowIndex].GetExportCSV()).ToArray();
            DataObject data = new DataObject();
            data.SetData(mStepCsvArrayFormat.Name, copiedSteps);

            Clipboard.Clear();
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Returns an empty array, never null, when the clipboard holds no steps in this format.
        /// </summary>
        internal string[] GetStepsFromClipboard()
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data != null && data.GetDataPresent(mStepCsvArrayFormat.Name))
            {
                return (string[])data.GetData(mStepCsvArrayFormat.Name);
            }
            return new string[0];
        }

        /// <summary>
        /// Null or empty input does nothing. Afterwards the selection moves to the first given
        /// index, clamped to the last remaining step. Deleting {3, 4} from 5 steps leaves 3 steps,
        /// so index 3 becomes 2. Deleting every step gives -1, and nothing is selected.
        /// </summary>
        internal void DeleteRows(int[] rowsToProcess)
        {
            if (rowsToProcess == null || rowsToProcess.Length < 1)
            {
                return;
            }

            mSequence.DeleteRows(rowsToProcess);

            // select the prior row
            int nextSelectionIndex = (rowsToProcess[0] >= 0) ? rowsToProcess[0] : 0;
            nextSelectionIndex = (nextSelectionIndex < mSequence.Steps.Count) ? nextSelectionIndex : mSequence.Steps.Count - 1;
            if (nextSelectionIndex >= 0)
            {
                mGridView.SelectRow(nextSelectionIndex);
            }
            mModel.SetModified();
        }

        internal void PasteSteps(string[] csvStepArray)
        {
            if (csvStepArray != null && csvStepArray.Length > 0)
            {
                mModel.BeginTransaction();
                List<Step> steps = new List<Step>();
                foreach (string str in csvStepArray)
                {
                    Step step = new Step(mComponent);
                    // Lines that SetImportCSV rejects are skipped, so pasting 3 lines of which one
                    // fails inserts 2 steps.
                    if (step.SetImportCSV(str))
                    {
                        steps.Add(step);
                    }
                }

                // Inserts at the first selected row, or at the focused step, or at the end, within
                // one model transaction.
                PasteSteps(GetInsertPosition(), steps.ToArray());
                mModel.EndTransaction();
            }
        }
        private void PasteSteps(int pos, Step[] steps)
        {
            mModel.BeginTransaction();
            // Inserts only when pos lies between 0 and the step count inclusive; a pos equal to
            // the count appends. The inserted block is then selected and the model marked
            // modified.
            if (pos >= 0 && pos <= mSequence.Steps.Count && steps != null)
            {
                mSequence.PasteSteps(pos, steps);
                SetSelection(pos, steps.Length);
                mModel.SetModified();
                mModel.EndTransaction();
            }
        }

        internal void ToggleBreakpoint(int rowHandle)
        {
            Step step = mGridView.GetRow(rowHandle) as Step;
            if (step != null)
            {
                step.ToggleBreakpoint();
                mGridView.RefreshRow(rowHandle);
                // After each toggle the complete breakpoint set is sent to the sequence stub, not
                // just the changed row.
                mComponent.SequenceStub.SetBreakpoints(mSequence.GetBreakpoints());
            }
        }
        #endregion updates from GridContextMenu

        private Step[] GetSteps(IEnumerable<int> rowsToProcess)
        {
            // Creates copies with the Step copy constructor, one per in-range index. They serve as
            // drag data; if the drag ends without a drop, GridControl_MouseMove disposes them.
            return rowsToProcess.Where(rowIndex => rowIndex >= 0 
                                                   && rowIndex < mSequence.Steps.Count)
                                .Select(rowIndex => new Step(mSequence.Steps[rowIndex]))
                                .ToArray();
        }

        /// <summary>
        /// The first selected row wins. Without a selection, the focused step's index is used, or
        /// the step count when no step is focused.
        /// </summary>
        private int GetInsertPosition()
        {
            // get current selection
            int[] rowsToProcess = GetSelectedRows();
            if (rowsToProcess.Length > 0)
            {
                return rowsToProcess[0];
            }

            // get focused row
            Step focusedStep = mGridView.GetFocusedRow() as Step;
            return GetInsertPosition(focusedStep);
        }

        /// <summary>
        /// Finds the step by reference. A null or unknown step gives the end position, for example
        /// 5 with 5 steps, and an empty sequence gives 0.
        /// </summary>
        private int GetInsertPosition(Step step)
        {
            if (mSequence.Steps.Count == 0)
            {
                return 0;
            }

            for (int rowIndex = 0; rowIndex < mSequence.Steps.Count; rowIndex++)
            {
                if (step == mSequence.Steps[rowIndex])
                {
                    return rowIndex;
                }
            }

            return mSequence.Steps.Count;
        }

        /// <summary>
        /// While there is not support for INotifyPropertyChanged, all changes to the model due to a change in the GUI must be refreshed manually.
        /// Here row and column are selected to allow to start editing immediatley after inserting a new row.
        /// Unlike SetFocus() this method allows multiselection or modifiying all the rows, though.
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="count"></param>
        private void SetSelection(int startRow, int count)
        {
            // With startRow 2 and count 3, rows 2 to 4 are selected and the Command cell of row 2
            // gets the focus, so typing starts editing at once.
            mGridView.ClearSelection();
            mGridView.FocusedRowHandle = startRow;
            mGridView.FocusedColumn = mColCommand;

            mGridView.SelectRows(startRow, startRow + count - 1);
        }
        #region Drag and Drop

        /// <summary>
        /// Arms a drag only for a left click with no modifier or with Ctrl alone, while not
        /// running, on an inactive cell of an existing row. Clicks on editable cells leave mHitInfo
        /// null, so they start editing instead of a drag.
        /// </summary>
        private void GridControl_MouseDown(object sender, MouseEventArgs e)
        {
            mHitInfo = null;

            if (mSequence.RunState > RunState.Stopped || mComponent.Deactivated)
            {
                return;
            }

            if (ModifierKeys != Keys.None && ModifierKeys != Keys.Control)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            GridHitInfo hitInfo = mGridView.CalcHitInfo(new Point(e.X, e.Y));            
            // do the following, if left-mousebutton is pressed and we remain inside the grid
            if (hitInfo.RowHandle >= 0 && hitInfo.Column != null && IsCellInactive(hitInfo.RowHandle, hitInfo.Column))
            {
                // store the current grid information (this line is necessary to support drag and drop)
                mHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// A drag starts once the pointer leaves a rectangle of the system drag size centred on the
        /// press point. A 4x4 drag size around (100, 50) spans x 98 to 101 and y 48 to 51. The
        /// dragged data are copies of the selected steps. The component id is stored in a static
        /// field so the drop can tell a move within this control from a copy between controls.
        /// </summary>
        private void GridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (mSequence.RunState > RunState.Stopped || mComponent.Deactivated || !mComponent.IsEditAllowed)
            {
                return;
            }

            if (e.Button != MouseButtons.Left || mHitInfo == null)
            {
                return;
            }

            
            Size dragSize = SystemInformation.DragSize;
            Rectangle dragRect = new Rectangle(new Point(mHitInfo.HitPoint.X - dragSize.Width / 2, mHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);


            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                Step[] draggedSteps = GetSteps(GetSelectedRows());
                if (draggedSteps.Length > 0)
                {
                    sDragSourceUniqueId = mComponent.UniqueID;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    
                    mHitInfo = null;

                    // DoDragDrop returns only once the drag has ended. If nothing was dropped, the
                    // copies are disposed here; otherwise the drop target keeps them.
                    var effect = mGridControl.DoDragDrop(draggedSteps, DragDropEffects.Copy | DragDropEffects.Move);
                    if (effect == DragDropEffects.None)
                    {
                        // dispose the copies, as the drag&drop operation did not take place
                        foreach(var step in draggedSteps)
                        {
                            step.Dispose();
                        }
                    }
                }
            }
        }

        private void GridControl_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts as None and is raised only when editing is possible. Symbol data
            // over a valid target copies, but only without modifiers. Step arrays move within the
            // same control and copy between controls, and Ctrl forces a copy. A single file with
            // the sequence file extension copies.
            e.Effect = DragDropEffects.None;

            if (mSequence.RunState > RunState.Stopped || mComponent.Deactivated || !mComponent.IsEditAllowed)
            {
                return;
            }

            DataExchangeClient dataExchangeClient;
            if (IsValidDropData_SymbolData(e, out dataExchangeClient))
            {
                if (ModifierKeys == Keys.None)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else if (IsValidDropData_StepArray(e))
            {
                if (ModifierKeys == Keys.None)
                {
                    e.Effect = (mComponent.UniqueID == sDragSourceUniqueId) ? DragDropEffects.Move : DragDropEffects.Copy;
                }
                else if (ModifierKeys == Keys.Control)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else if (IsValidDropData_File(e, Props.TextResources.FileExtension))
            {
                e.Effect = DragDropEffects.Copy;
            }

            // During a step drag the hot-tracked row follows the mouse. When the data is no longer
            // step data, the same call still runs while a hot-tracked row remains set.
            if (IsDropData_StepArray(e))
            {
                HotTrackStepArray();
            }
            else if (mHotTrackRow >= 0)
            {
                HotTrackStepArray();
            }
        }

        /// <summary>
        /// Shows the drop target as an extra selected row. The row under the mouse is added unless
        /// it has a negative handle or is already selected. GetSelectedRows is read before the
        /// reset, so the previous hot-tracked row is left out of the new selection.
        /// </summary>
        private void HotTrackStepArray()
        {
            List<int> rowsToProcess = new List<int>(GetSelectedRows());

            // reset
            mHotTrackRow = -1;

            // hot track row
            GridHitInfo hitInfo = mGridView.CalcHitInfo(mGridControl.PointToClient(MousePosition));
            if (!rowsToProcess.Contains(hitInfo.RowHandle) && hitInfo.RowHandle >= 0)
            {
                mHotTrackRow = hitInfo.RowHandle;
                rowsToProcess.Add(hitInfo.RowHandle);
            }
            
            mGridView.BeginUpdate();
            // update selection to see where the dropped items would be inserted
            mGridView.ClearSelection();
            foreach (int rowHandle in rowsToProcess)
            {
                mGridView.SelectRow(rowHandle);
            }
            mGridView.EndUpdate();
        }

        /// <summary>
        /// DragDrop is called while the mouse button is released, even if DragOver() wasn't called successfully due to not
        /// over any valid target
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridControl_DragDrop(object sender, DragEventArgs e)
        {
            // Commits any open editor, then handles symbol data, step arrays or a file, in that
            // order of priority. For a move, the selected rows are deleted first. The insert
            // position is then looked up from the step under the cursor, by reference, so it stays
            // correct after rows above it are removed.
            PostEditor();

            DataExchangeClient dataExchangeClient;
            if (IsValidDropData_SymbolData(e, out dataExchangeClient))
            {
                mGridView.BeginDataUpdate();
                mModel.BeginTransaction();
                dataExchangeClient.DropData();
                mModel.EndTransaction();
                mGridView.EndDataUpdate();
            }
            else if (IsValidDropData_StepArray(e))
            {
                mModel.BeginTransaction();

                // transform and get the rows under the cursor
                DevExpress.Utils.DXMouseEventArgs mouseEventArgs = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(mGridControl, e);
                GridHitInfo hitInfo = mGridView.CalcHitInfo(new Point(mouseEventArgs.X, mouseEventArgs.Y));
                Step hitInfoStep = mGridView.GetRow(hitInfo.RowHandle) as Step;

                // move action: remove the steps belonging to the drag source
                if (e.Effect == DragDropEffects.Move)
                {
                    DeleteRows(GetSelectedRows());
                }

                // both move/copy action: insert the steps belonging to the drag source
                if (e.Effect == DragDropEffects.Move || e.Effect == DragDropEffects.Copy)
                {
                    int insertPosition = GetInsertPosition(hitInfoStep);
                    // Dropped copies are bound to this component with Init before insertion, since
                    // they may come from another control.
                    Step[] dropSteps = e.Data.GetData(typeof (Step[])) as Step[];
                    if (dropSteps != null)
                    {
                        foreach (Step step in dropSteps)
                        {
                            step.Init(mComponent);
                        }

                        PasteSteps(insertPosition, dropSteps);
                    }
                }

                // reset the identifier after drop has been processed
                sDragSourceUniqueId = -1;
                mModel.EndTransaction();
            }
            else if(IsValidDropData_File(e, Props.TextResources.FileExtension))
            {
                // init
                string pathName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
                int curNumRows = mGridView.RowCount;

                // Same selection rule as the import button: when steps are imported, rows
                // curNumRows - 1 up to RowCount - 2 are selected.
                uint numImportedSteps = mModel.Import(pathName, this);
                if (numImportedSteps > 0)
                {
                    mGridView.ClearSelection();
                    mGridView.FocusedRowHandle = curNumRows - 1;
                    mGridView.MakeRowVisible(curNumRows - 1, true);
                    mGridView.SelectRows(curNumRows - 1, mGridView.RowCount - 2);
                }
            }

            // Hot tracking ends with every drop, whatever kind of data was dropped.
            mHotTrackRow = -1;
        }

        /// <summary>
        /// check if the data matches one of the registered data exchange formats and the target is a valid symbol field
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dataExchangeClient"></param>
        /// <returns></returns>
        private bool IsValidDropData_SymbolData(DragEventArgs e, out DataExchangeClient dataExchangeClient)
        {
            // Performs a trial drop into a DataExchangeClient for the step and column under the
            // cursor, then asks it whether that cell accepts the data. The client is handed back
            // through the out parameter, and GridControl_DragDrop uses it for the real drop.
            dataExchangeClient = null;
            // at first check if the drag data matches one of the supported data exchange formats
            if (e != null && e.Data != null)
            {
                int transferFormat = DataExchange.DragAndDrop.ExtractTransferFormat(e.Data);
                if (DataExchangeClient.IsSupportedDropFormat(transferFormat))
                {
                    // EventArgs are retrieved here because the grid does not know as yet that the dnd target is an element of the grid itself
                    DevExpress.Utils.DXMouseEventArgs mouseEventArgs = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(mGridControl, e);

                    // find out whether there is an symbol under the cursor and if the symbol is supported by the hit cell
                    GridHitInfo hitInfo = mGridView.CalcHitInfo(new Point(mouseEventArgs.X, mouseEventArgs.Y));
                    Step step = mGridView.GetRow(hitInfo.RowHandle) as Step;
                    int modelElementHandle = GetModelElementHandle(hitInfo.Column);
                    dataExchangeClient = new DataExchangeClient(mComponent, step, modelElementHandle);

                    // dnd check only
                    DataExchange.DragAndDrop.Drop(e.Data, dataExchangeClient);

                    // retrurn whether the drop target is a valid target
                    return dataExchangeClient.IsValidDropTarget();
                }
            }

            return false;
        }
        /// <summary>
        /// Refuses dropping steps from this control onto one of its own selected rows, because
        /// those are the rows being dragged. Steps from other controls are accepted anywhere.
        /// </summary>
        private bool IsValidDropData_StepArray(DragEventArgs e)
        {
            if (IsDropData_StepArray(e))
            {
                // Determinate whether the drag source is the same as the drop target: in this case, and if the drop target
                // is also a selected item in the data source, then this is not a valid drag operation (because this compromises
                // the application's logic
                DevExpress.Utils.DXMouseEventArgs mouseEventArgs = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(mGridControl, e);
                GridHitInfo hitInfo = mGridView.CalcHitInfo(new Point(mouseEventArgs.X, mouseEventArgs.Y));
                if(mComponent.UniqueID == sDragSourceUniqueId)
                {
                    List<int> rowsToProcess = new List<int>(GetSelectedRows());
                    if(rowsToProcess.Contains(hitInfo.RowHandle))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
        /// <summary>
        /// A null or empty step array counts as no step data.
        /// </summary>
        private bool IsDropData_StepArray(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Step[])))
            {
                Step[] steps = e.Data.GetData(typeof(Step[])) as Step[];
                if (steps == null || steps.Length == 0)
                {
                    return false;
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Only a single dropped file qualifies, and its extension must match, ignoring case;
        /// dropping two files is refused. A path without an extension compares as an empty string.
        /// </summary>
        private bool IsValidDropData_File(DragEventArgs e, string expectedExtension)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] pathName = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (pathName.Length != 1)
                {
                    return false;
                }

                string ext = System.IO.Path.GetExtension(pathName[0]) ?? string.Empty;
                if (ext.Equals(expectedExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Drag and Drop
    }
}
