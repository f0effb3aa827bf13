using Vector.SymbolSelection.Controls;
using System.Collections;
using System;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.ImEx;
using Vector.SymbolSelection.DataModel;
using System.Drawing;
using Vector.SymbolSelection.Helpers;
using JaldaNex.CommonDialogs.WarnInfoDialog;

namespace JaldaNex.MappingDialog
{
  /// <summary>
  /// Abstracts the modal dialogs so view models can drive them without referencing forms directly.
  /// </summary>
  public interface IDialogService
  {
    // Opens the SymbolSelection dialog
    System.Windows.Forms.DialogResult ShowSymbolSelectionDialog(SymbolTypes selectableSymbolTypes,
      Action<IEnumerable> onApply);

    // Opens the formula dialog
    System.Windows.Forms.DialogResult ShowFormulaDialog(IMappingRelationModel selectedMappingRelation);

    // Opens the ValidationResult dialog
    System.Windows.Forms.DialogResult ShowValidationResultDialog(bool handleAsError, 
      System.Windows.Forms.Control ParentControl, string DialogText);

    // Opens the SaveFileDialog
    System.Windows.Forms.DialogResult ShowSaveFileDialog(string filter, bool addExtension, string defaultExtension,
      out string dialogFileName);

    // Opens the OpenFileDialog
    System.Windows.Forms.DialogResult ShowOpenFileDialog(string filter, bool addExtension, string defaultExtension,
      bool checkFileExists, bool multiselect, out string dialogFileName);

    // Shows the warn info dialog
    System.Windows.Forms.DialogResult ShowWarnInfoDialog(WarnInfoDialog.DlgStyles dlgStyle, string iniKey, 
      string checkBoxText, string dialogText, string caption, out bool isCheckBoxChecked);

    // Shows a msg box
    System.Windows.Forms.DialogResult ShowMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons button, 
      System.Windows.Forms.MessageBoxIcon icon);

    // Imports or appends mapping relations depending on where the import was triggered
    void ImportMappingRelationsUsingFileDropContextMenu(IMainModel mainModel, Importer importer,
      IValidationService validationService, string filePath, Point point);
  }
}
