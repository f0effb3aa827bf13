/*
 * Turns the commands collected by a CommandReceiver into source code in a chosen language and
 * shows it in a SyntaxTextBox, driven from a ToolStrip. The constructor builds the receiver and a
 * fixed generator list, and SetControl then binds the toolbar and text box. SetControl has to run
 * before any command or click arrives, because those handlers use the fields it assigns. Each
 * received command, undo, redo or clear refreshes the undo and redo buttons and reruns ReGenerate,
 * which transforms the whole command list again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers
{
    /// <summary>
    /// Provides code generation support via toolbar
    /// </summary>
    public class CodeGenToolbarController
    {
        /// <summary>
        /// Holds the command list that every regeneration transforms, and is what
        /// EnableCodeGeneration hands to the CodeGenManager as its engine.
        /// </summary>
        private readonly CommandReceiver mCommandReceiver;

        /// <summary>
        /// List of available code generator.
        /// </summary>
        private readonly List<ICodeGen> mGenerators;

        /// <summary>
        /// The buttons and combo box below are found by item name in SetControl; each stays null if
        /// the toolbar has no item of that name and type.
        /// </summary>
        private readonly IMainController mMainController;
        private ToolStripButton mBtnClear;
        private ToolStripButton mBtnCopy;
        private ToolStripButton mBtnHelp;
        private ToolStripButton mBtnRedo;
        private ToolStripButton mBtnSettings;
        private ToolStripButton mBtnUndo;
        private ToolStripComboBox mCbxLanguage;

        /// <summary>
        /// Gets or sets current chosen code generator.
        /// </summary>
        private ICodeGen mCurCodeGen;

        private ToolStrip mToolbar;
        private SyntaxTextBox mTxtCode;

        /// <summary>
        /// Receives mCommandReceiver as CodeGenEngine, or null, through EnableCodeGeneration.
        /// </summary>
        private readonly CodeGenManager mCodeGenManager;

        /// <summary>
        /// Write-only switch: true always attaches the receiver, while false still attaches it when
        /// the CaptureInBackground setting is on (false with the setting on still yields the
        /// receiver); only false with the setting off sets the engine to null.
        /// </summary>
        public bool EnableCodeGeneration
        {
            set
            {
                if (value || AppSettingsProvider.Instance.CaptureInBackground)
                    mCodeGenManager.CodeGenEngine = mCommandReceiver;
                else
                    mCodeGenManager.CodeGenEngine = null;
            }
        }

        /// <summary>
        /// The order of mGenerators fixes the combo box indices, since SetControl adds names in
        /// list order: index 0 is the CAPL generator, 1 C#, 2 VB.
        /// </summary>
        public CodeGenToolbarController(IMainController mainController, CodeGenManager codeGenManager)
        {
            mMainController = mainController;
            mCodeGenManager = codeGenManager;

            mCommandReceiver = new CommandReceiver();
            // Subscribed here, so commands that arrive before SetControl reach a handler whose
            // button and text box fields are still unset.
            mCommandReceiver.OnCommandReceived += mCommandReceiver_OnCommandReceived;

            // Fill in code generator list for code generation.
            mGenerators = new List<ICodeGen>
            {
                new CodeGenCAPL(AppSettingsProvider.Instance),
                new CodeGenCSharp(AppSettingsProvider.Instance, CANoeBasedDatabase.Instance),
                new CodeGenVB(AppSettingsProvider.Instance, CANoeBasedDatabase.Instance),
            };

            // Disable code generation.
            EnableCodeGeneration = false;
        }

        /// <summary>
        /// Copies the current code string into the operating system's clipboard (via windows forms).
        /// Checking for null or empty string is done before this function is called.
        /// </summary>
        private static void CopyCodeToClipboard(string text)
        {
            //*** Replace newline sequence with the systems specific sequence
            text = text.Replace("\n", Environment.NewLine);

            // Any exception from the clipboard call is caught and dropped, so a failed copy
            // reports nothing to the user.
            try
            {
                Clipboard.SetText(text);
            }
            catch (Exception)
            {
                //*** Do Nothing
            }
        }

        /// <summary>
        /// Re-generate command code and invoke updating the code window.
        /// </summary>
        private void ReGenerate()
        {
            // Rebuilds the full text from all commands, then puts the caret at the end and scrolls
            // there so the newest code is in view.
            try
            {
                mTxtCode.Text = mCurCodeGen.Transform(mCommandReceiver.Commands);
                mTxtCode.SelectionStart = mTxtCode.Text.Length;
                mTxtCode.ScrollToCaret();
            }
            catch (Exception exc)
            {
                // If Transform throws, the earlier text is kept and the error prefix plus message
                // is appended; a COMException adds nothing.
                if (!(exc is System.Runtime.InteropServices.COMException))
                    mTxtCode.Text += Resources.Strings.ErrorMessages.CodeGen + exc.Message;
            }
        }

        /// <summary>
        /// Refreshes the code window without re-reading the commands from the command receiver.
        /// Useful when the bus type changes, wherefor the label name might change.
        /// </summary>
        public void RefreshCodeWindow()
        {
            // Reuses the command list already held and transforms it again with the current
            // generator.
            ReGenerate();
        }

        /// <summary>
        /// Rebinding starts from an empty command list, because the receiver's commands are cleared
        /// here.
        /// </summary>
        public void SetControl(ToolStrip toolbar, SyntaxTextBox textbox)
        {
            mToolbar = toolbar;
            mTxtCode = textbox;

            if (mCommandReceiver != null) mCommandReceiver.ClearCommands();

            // The keys must match the toolbar item names exactly; the as casts yield null on a
            // mismatch rather than throwing.
            mCbxLanguage = mToolbar.Items["cbxLanguage"] as ToolStripComboBox;
            mBtnSettings = mToolbar.Items["btnSettings"] as ToolStripButton;
            mBtnHelp = mToolbar.Items["btnCodeHelp"] as ToolStripButton;
            mBtnUndo = mToolbar.Items["btnUndo"] as ToolStripButton;
            mBtnRedo = mToolbar.Items["btnRedo"] as ToolStripButton;
            mBtnCopy = mToolbar.Items["btnCopy"] as ToolStripButton;
            mBtnClear = mToolbar.Items["btnClear"] as ToolStripButton;

            // Sets up language combobox.
            if (mCbxLanguage != null)
            {
                // Removing before adding keeps one subscription when SetControl is called more
                // than once.
                mCbxLanguage.SelectedIndexChanged -= cbxLanguage_SelectedIndexChanged;
                mCbxLanguage.SelectedIndexChanged += cbxLanguage_SelectedIndexChanged;
                mCbxLanguage.Items.Clear();
                foreach (var t in mGenerators)
                    mCbxLanguage.Items.Add(t.Name);

                // Clamps the saved language index to the last item, so a saved 5 with three
                // generators selects 2; a negative saved value passes through unchanged. Selecting
                // an index after the clear raises SelectedIndexChanged, which sets mCurCodeGen.
                mCbxLanguage.SelectedIndex = Math.Min(AppSettingsProvider.Instance.ProgrammingLanguage,
                    mCbxLanguage.Items.Count - 1);
            }

            // Sets up helper buttons.
            mToolbar.ItemClicked -= mToolbar_ItemClicked;
            // Same remove-then-add pattern, so one click runs the handler once.
            mToolbar.ItemClicked += mToolbar_ItemClicked;
        }

        private void cbxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes mGenerators directly with the combo index, relying on both lists having the
            // same order, and saves the choice to the settings.
            mCurCodeGen = mGenerators[mCbxLanguage.SelectedIndex];
            AppSettingsProvider.Instance.ProgrammingLanguage = mCbxLanguage.SelectedIndex;
            ReGenerate();
        }

        private void mCommandReceiver_OnCommandReceived(EventArgs e)
        {
            // Refreshes the button states before regenerating, so the toolbar matches the receiver
            // after every new command.
            mBtnUndo.Enabled = mCommandReceiver.CanUndo;
            mBtnRedo.Enabled = mCommandReceiver.CanRedo;
            ReGenerate();
        }

        /// <summary>
        /// Single place to handles all events raised by all buttons at once.
        /// </summary>
        private void mToolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on reference equality with the items found in SetControl; a click on any
            // other item, such as the combo box, does nothing.
            if (e.ClickedItem == mBtnCopy)
            {
                // A selection takes priority over the whole text; with no selection and empty text
                // nothing is copied, which meets CopyCodeToClipboard's precondition.
                if (mTxtCode.SelectedText != "")
                    CopyCodeToClipboard(mTxtCode.SelectedText);
                else if (!string.IsNullOrEmpty(mTxtCode.Text))
                    CopyCodeToClipboard(mTxtCode.Text);
            }
            else if (e.ClickedItem == mBtnClear)
            {
                // Clear, undo and redo each change the command list first, then update undo and
                // redo from the receiver, then regenerate.
                mCommandReceiver.ClearCommands();
                mBtnUndo.Enabled = mCommandReceiver.CanUndo;
                mBtnRedo.Enabled = mCommandReceiver.CanRedo;
                ReGenerate();
            }
            else if (e.ClickedItem == mBtnUndo)
            {
                mCommandReceiver.Undo();
                mBtnUndo.Enabled = mCommandReceiver.CanUndo;
                mBtnRedo.Enabled = mCommandReceiver.CanRedo;
                ReGenerate();
            }
            else if (e.ClickedItem == mBtnRedo)
            {
                mCommandReceiver.Redo();
                mBtnUndo.Enabled = mCommandReceiver.CanUndo;
                mBtnRedo.Enabled = mCommandReceiver.CanRedo;
                ReGenerate();
            }
            else if (e.ClickedItem == mBtnHelp)
            {
                CANoeHelpProvider.Instance.ShowCodeGenDialogHelp();
            }
            else if (e.ClickedItem == mBtnSettings)
            {
                // The dialog is modal, and the code is regenerated afterwards whatever the dialog
                // returned, so changed settings show up at once.
                var configDialog = new Forms.ConfigDialog(1u, mMainController);
                configDialog.ShowDialog();
                ReGenerate();
            }
        }
    }
}
