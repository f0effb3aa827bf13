using System;
using System.Collections.Generic;
using JaldaNex.StartValues.GUI;
using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.ImportExport;

namespace JaldaNex.StartValues.Helpers.Commands
{
  /// <summary>
  /// Cmd strategy implementation for the MainStartValuesControl
  /// </summary>
  public interface ITreeListCommandHandler
  {

    #region Cmd execution

    /// <summary>
    /// Executes a create group command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="insertIndex">Index where to insert the group so the index of the other entries stay the same
    /// as soon as the group is created.</param>
    /// <param name="startValueList">Selected StartValues</param>
    void ExecCreateGroupCmd(
      int insertIndex, Dictionary<int, StartValuePresenter> startValueList);

    /// <summary>
    /// Executes a remove command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="startValueList">Selected StartValues mapped to an TreeList Index</param>
    void ExecRemoveCmd(
      Dictionary<int, StartValuePresenter> startValueList);

    /// <summary>
    /// Executes an add command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="startValueList">List of symbols to create start values for mapped to
    /// an ITreeList.Index where to insert the symbols.</param>
    void ExecAddCmd(
      Dictionary<int, StartValueBaseDataExchange> startValueList);

    /// <summary>
    /// Executes a move command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="targetData">Target start value</param>
    /// <param name="startValueList">List of symbols to paste</param>
    /// <param name="moveAtEnd">True if the source start values should be inserted at the end of
    /// their new position id they are the first inside a group</param>
    void ExecMoveCmd(
      StartValuePresenter targetData,
      Dictionary<int, StartValuePresenter> startValueList,
      bool moveAtEnd);

    /// <summary>
    /// Executes an inser symbol command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="targetData">Target start value</param>
    /// <param name="startValueList">List of symbols to paste</param>
    void ExecInsertSymbolCmd(
      StartValuePresenter targetData,
      List<StartValuePresenter> startValueList);

    /// <summary>
    /// Executes a copy command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="targetData">Target start value</param>
    /// <param name="startValueList">List of symbols to paste</param>
    /// <param name="copyAtEnd">True if the source start values should be inserted at the end of
    /// their new position id they are the first inside a group</param>
    void ExecCopyCmd(
      StartValuePresenter targetData,
      Dictionary<int, StartValuePresenter> startValueList,
      bool copyAtEnd);

    /// <summary>
    /// Executes a paste command via the ITreeViewCommandStrategy
    /// </summary>
    /// <param name="targetData">Target start value</param>
    /// <param name="startValueList">List of symbols to paste</param>
    void ExecPasteCmd(
      StartValuePresenter targetData,
      List<StartValuePresenter> startValueList);

    /// <summary>
    /// Performs an export with the given file
    /// </summary>
    /// <param name="filePath">File path of *.sv file</param>
    void ExecExportCmd(
      string filePath); 

    /// <summary>
    /// Performs an import with the given file
    /// </summary>
    /// <param name="filePath">File path of *.sv file</param>
    /// <param name="mode">How to handle new data in relation to existing data</param>
    void ExecImportCmd(
      string filePath, ImportMode mode); 
    
    /// <summary>
    /// Executes a cmd for resetting SymbolValues to startValues
    /// </summary>
    /// <param name="cmdType">The type of command</param>
    void ExecResetStartValuesToInitialValuesCmd(StartValuesService.Command cmdType);

    /// <summary>
    /// Executes a cmd for resetting startValues to symbol values
    /// </summary>
    /// <param name="cmdType">The type of command</param>
    void ExecResetStartValuesToCurrentValuesCmd(StartValuesService.Command cmdType);

    /// <summary>
    /// Executes a cmd for setting symbol values to start values
    /// </summary>
    /// <param name="cmdType">The type of command</param>
    void ExecSetSymbolsToStartValuesCmd(StartValuesService.Command cmdType);

    /// <summary>
    /// Executes a cmd for resetting SymbolValues to startValues
    /// </summary>
    /// <param name="cmdType">The type of command</param>
    void ExecResetSymbolsToInitialValuesCmd(StartValuesService.Command cmdType);
    
    /// <summary>
    /// Executes a expand selected start values command 
    /// </summary>
    void ExecExpandSelectedCmd();

    /// <summary>
    /// Executes a expand start values command 
    /// </summary>
    void ExecExpandAllCmd();

    /// <summary>
    /// Executes a collapse selected start values command 
    /// </summary>
    void ExecCollapseSelectedCmd();

    /// <summary>
    /// Executes a collapse start values command 
    /// </summary>
    void ExecCollapseAllCmd();
    #endregion

  }
}
