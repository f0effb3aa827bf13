/*
 * Answers every dialog request of the mapping dialog at once and without windows. Message texts go
 * into Messages, the symbol picker applies PickedSymbols, and file dialogs return FileName. Every
 * call reports OK or Yes, except the formula dialog, which reports Cancel. A test sets FileName or
 * PickedSymbols before the command that asks and reads Messages after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.CommonDialogs.WarnInfoDialog;
using JaldaNex.MappingDialog.ImEx;
using JaldaNex.MappingDialog.Interfaces;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.MappingDialog.Tests
{
    /// <summary>
    /// The dialog's modal dialogs answered without a user: message boxes are recorded and answered Yes/OK, the symbol
    /// picker applies the symbols a test gives, files are the ones a test gives.
    /// </summary>
    internal sealed class RecordingDialogService : IDialogService
    {
        /// <summary>
        /// Grows by one for each validation result, warning or message box shown; nothing here
        /// clears it, so counts run over the instance's whole life.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        public IEnumerable PickedSymbols { get; set; }

        public string FileName { get; set; }

        public DialogResult ShowSymbolSelectionDialog(SymbolTypes selectableSymbolTypes, Action<IEnumerable> onApply)
        {
            // onApply runs before this returns, so the command has the symbols at once;
            // PickedSymbols is passed as it is, null included.
            onApply(PickedSymbols);
            return DialogResult.OK;
        }

        public DialogResult ShowFormulaDialog(IMappingRelationModel selectedMappingRelation)
        {
            // Cancel, so a command that asks for the formula dialog changes nothing.
            return DialogResult.Cancel;
        }

        public DialogResult ShowValidationResultDialog(bool handleAsError, Control ParentControl, string DialogText)
        {
            Messages.Add(DialogText);
            return DialogResult.OK;
        }

        public DialogResult ShowSaveFileDialog(string filter, bool addExtension, string defaultExtension, out string dialogFileName)
        {
            // Save and open both return this one FileName, so a path a test sets is both the one
            // written and the one read.
            dialogFileName = FileName;
            return DialogResult.OK;
        }

        public DialogResult ShowOpenFileDialog(string filter, bool addExtension, string defaultExtension, bool checkFileExists, bool multiselect, out string dialogFileName)
        {
            dialogFileName = FileName;
            return DialogResult.OK;
        }

        public DialogResult ShowWarnInfoDialog(WarnInfoDialog.DlgStyles dlgStyle, string iniKey, string checkBoxText, string dialogText, string caption, out bool isCheckBoxChecked)
        {
            Messages.Add(dialogText);
            // The "do not show again" box is reported as unticked.
            isCheckBoxChecked = false;
            return DialogResult.OK;
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            Messages.Add(text);
            // Yes for a yes/no question, so the command that asks carries on; OK for any other
            // button set.
            return button == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
        }

        /// <summary>
        /// A file dropped for import does nothing here.
        /// </summary>
        public void ImportMappingRelationsUsingFileDropContextMenu(IMainModel mainModel, Importer importer, IValidationService validationService, string filePath, Point point)
        {
        }
    }
}
