/*
 * Wraps the Windows Forms and host dialogs that the signal generator module opens: log file and
 * SIG file pickers, removal confirmations, generator configuration editors, symbol selection and
 * log file parsing. Each entry point builds or fetches a dialog, sets it up, shows it modally and
 * turns its result into model changes through SignalGeneratorModel or into calls on
 * CANoeServiceAdapter. Three static fields carry state between a shown dialog and its callbacks:
 * the running log file parser, the caller's list that receives new generator IDs, and the single
 * picked symbol. Each field is set before ShowDialog and read or cleared after it returns, so a
 * second call made while a dialog is open would replace the first call's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;

using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.GUI;
using ZenraRo.SignalGenerators.Model;

namespace ZenraRo.SignalGenerators
{
    internal static class SignalGeneratorDialogs
    {
        #region REF

        /// <summary>
        /// Exposed through LogFileParser only while a parse or validate dialog is open; it is null
        /// before and after.
        /// </summary>
        private static LogFileParser sLogFileParser;
        /// <summary>
        /// Caller-owned list that symbol selection fills with the IDs of generators added by Apply
        /// or OK; it stays referenced here after the dialog closes.
        /// </summary>
        private static IList<int> sSigGenIDList;
        /// <summary>
        /// Symbol picked in single-selection mode; reset to null at the start of each such call.
        /// </summary>
        private static SymbolID sSymbol;

        #endregion REF

        /// <summary>
        /// Lets code that runs during the parser dialog reach that parser; returns null when no
        /// such dialog is showing.
        /// </summary>
        internal static LogFileParser LogFileParser { get { return sLogFileParser; } }

        /// <summary>
        /// Returns the chosen log file, or null when the user cancels, the path fails
        /// File.IsPathValid, or (with replay true) the model already holds that file as a replay
        /// log file; the last two cases show an error box first.
        /// </summary>
        internal static File SelectLogfileDialog(string initialPath, bool replay)
        {
            File resultFile = null;
            OpenFileDialog fileDlg = new OpenFileDialog();

            // set the properties of the selection dialog
            fileDlg.CheckFileExists = true;
            fileDlg.CheckPathExists = true;

            string filter = "";
            // The host fills the filter string with the log formats it can read.
            CANoeServiceAdapter.GetSupportedFormats(ref filter);
            fileDlg.Filter = filter; 

            fileDlg.Multiselect = false;
            fileDlg.RestoreDirectory = true;

            // Set InitialDirectory
            if (string.IsNullOrEmpty(initialPath))
            {
                initialPath = CANoeServiceAdapter.CANoeConfigPath;
            }
            // Cuts the last backslash and everything after it so the dialog opens in the
            // containing folder, e.g. "C:\Cfg\Test.cfg" becomes "C:\Cfg"; a path without a
            // backslash is used as is. A caller-supplied path is trimmed too, so a folder path
            // would lose its last part.
            int p = initialPath.LastIndexOf('\\');
            if (0 <= p && initialPath.Length > p)
            {
                initialPath = initialPath.Substring(0, p);
            }
            fileDlg.InitialDirectory = initialPath;

            if (DialogResult.OK == fileDlg.ShowDialog())
            {
                if (!File.IsPathValid(fileDlg.FileName))
                {
                    SignalGeneratorMessages.ShowFileTypeErrorBox();
                }
                else
                {
                    // file path is valid >
                    //   create a File object and reject it if it is already used for replay
                    resultFile = new File(fileDlg.FileName);
                    // The duplicate check runs only for replay, so the same file can still be
                    // picked for other uses.
                    if (replay && SignalGeneratorModel.Instance.ModelData.ContainsReplayLogfile(resultFile))
                    {
                        SignalGeneratorMessages.ShowFileAlreadyAddedErrorBox();
                        resultFile = null;
                    }
                }
            }
            return resultFile;
        }

        /// <summary>
        /// Returns true when the user answers Yes; an empty list returns true without showing
        /// anything.
        /// </summary>
        internal static bool PromptRemoveFile(IList<string> filesToRemove)
        {
            bool result = true;
            if (0 < filesToRemove.Count)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string path in filesToRemove)
                {
                    // Each path becomes a tab-indented quoted line, e.g. "a.asc" yields
                    // "\t'a.asc'\n", and the joined block fills the placeholder of the
                    // ConfirmFileRemove resource.
                    sb.Append("\t'");
                    sb.Append(path);
                    sb.Append("'\n");
                }
                string question = string.Format(Properties.Resources.ConfirmFileRemove, sb.ToString());
                result = DialogResult.Yes == MessageBox.Show(question, Properties.Resources.ConfirmFileRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the common configuration dialog closes with OK; the form is
        /// disposed before returning.
        /// </summary>
        internal static bool ShowCommonConfigDialog(SignalGeneratorList generators, bool allowActivate)
        {
            CommonConfiguration commonCfg = new CommonConfiguration(generators, allowActivate);
            bool result = (DialogResult.OK == commonCfg.ShowDialog());
            commonCfg.Dispose();
            return result;
        }

        /// <summary>
        /// Nothing happens for a null row or when the model disallows configuration for it. Log
        /// file replay and user-defined generators get this module's own editors; every other type
        /// goes to the host's native dialog, with the row's Tag as the generator.
        /// </summary>
        internal static void ShowConfigDialog(SignalGeneratorData.GeneratorRow generatorRow)
        {
            if (null != generatorRow && SignalGeneratorModel.IsGeneratorConfigAllowed(generatorRow))
            {
                if ((int)TypeOfGenerator.tgLogfileReplay == generatorRow.GeneratorType)
                {
                    ShowLogfileConfigDialog(generatorRow.Tag as SignalGenerator);
                }
                else if ((int)TypeOfGenerator.tgUserDefined == generatorRow.GeneratorType)
                {
                    ShowUserDefinedConfigDialog(generatorRow.Tag as SignalGenerator);
                }
                else
                {
                    CANoeServiceAdapter.ShowNativeConfigDialog(generatorRow.Tag as SignalGenerator);
                }
            }
        }

        /// <summary>
        /// Multi-select picker that adds a generator for each new symbol and reports the new IDs by
        /// filling sgIDList.
        /// </summary>
        internal static void ShowSymbSelDialog(SymbolType symbType, IList<int> sgIDList)
        {
            sSigGenIDList = sgIDList;
            // The caller's list is emptied first, so it also comes back empty when no dialog is
            // available.
            sSigGenIDList.Clear();
            Vector.SymbolSelection.Controls.SymbolSelectionDialog dialog = GetSymbolSelectionDlg(symbType);
            if (null == dialog)
            {
                return;
            }

            // Each Apply click adds the current selection at once; OK runs the same step for the
            // final selection, and all resulting IDs accumulate in the same list.
            dialog.DialogApplied += SymbSelDlg_OnApply_DialogApplied;
            if (DialogResult.OK == dialog.ShowDialog())
            {
                SymbSelDlg_OnApply(dialog.SelectedItems);
            }
            // Detaching the handler keeps it from firing if the same dialog object is shown again
            // later.
            dialog.DialogApplied -= SymbSelDlg_OnApply_DialogApplied;
        }

        /// <summary>
        /// symbol receives the chosen symbol, or null on cancel, when no dialog is available, or
        /// when the selection gives no usable symbol.
        /// </summary>
        internal static void ShowSymbSelDialog(SymbolType symbType, out SymbolID symbol)
        {
            sSymbol = null;

            Vector.SymbolSelection.Controls.SymbolSelectionDialog dialog = GetSymbolSelectionDlg(symbType);
            if (null == dialog)
            {
                symbol = null;
                return;
            }

            // Overrides the multi-select default set by GetSymbolSelectionDlg and hides Apply, so
            // the choice is made with OK; an Apply handler is still attached.
            dialog.Options.MultiSelect = false;
            dialog.ShowApplyButton = false;
            dialog.DialogApplied += SymbSelDlg_OnApply_Symbol_DialogApplied;
            if (DialogResult.OK == dialog.ShowDialog())
            {
                SymbSelDlg_OnApply_Symbol(dialog.SelectedItems);
            }
            dialog.DialogApplied -= SymbSelDlg_OnApply_Symbol_DialogApplied;

            // Read only after the dialog has closed and the handler is detached, since both the
            // Apply and OK paths write sSymbol.
            symbol = sSymbol;
        }

        /// <summary>
        /// Runs the parser dialog with both flags true and hands back the generators it kept and
        /// those it removed; both lists are read from the parser before it is disposed.
        /// </summary>
        internal static DialogResult ShowLogFileValidateDlg(File file, SignalGeneratorList generatorsToValidate, out SignalGeneratorList resultList, out SignalGeneratorList removedList)
        {
            LogFileParser parser = new LogFileParser(SignalGeneratorModel.Instance.ModelData, file, generatorsToValidate, true, true);

            // Published during ShowDialog so LogFileParser can return it, and cleared as soon as
            // the dialog closes.
            sLogFileParser = parser;
            DialogResult result = parser.ShowDialog();
            sLogFileParser = null;

            removedList = parser.RemovedGenerators;
            resultList = parser.ResultGenerators;
            parser.Dispose();
            return result;
        }

        /// <summary>
        /// Same validation dialog with the first flag false and the caller's activation flag; only
        /// the dialog result is returned.
        /// </summary>
        internal static DialogResult ShowLogFileValidateDlg(File file, SignalGeneratorList generatorsToValidate, bool allowActivate)
        {
            LogFileParser parser = new LogFileParser(SignalGeneratorModel.Instance.ModelData, file, generatorsToValidate, false, allowActivate);

            sLogFileParser = parser;
            DialogResult result = parser.ShowDialog();
            sLogFileParser = null;
            parser.Dispose();
            return result;
        }

        /// <summary>
        /// resultList is assigned by the parser's constructor, before the dialog is shown.
        /// </summary>
        internal static DialogResult ShowLogFileParseDlg(File file, out SignalGeneratorList resultList)
        {
            LogFileParser parser = new LogFileParser(SignalGeneratorModel.Instance.ModelData, file, out resultList);

            sLogFileParser = parser;
            DialogResult result = parser.ShowDialog();
            sLogFileParser = null;
            parser.Dispose();
            return result;
        }

        /// <summary>
        /// Returns the save path chosen for a SIG export, or null on cancel; the dialog asks before
        /// overwriting and accepts a file name that does not yet exist.
        /// </summary>
        internal static string SelectSIGForExportDialog(string initialDir)
        {
            string resultPath = null;
            SaveFileDialog fileDlg = new SaveFileDialog();

            // set the properties of the selection dialog
            fileDlg.CheckFileExists = false;
            fileDlg.CheckPathExists = true;
            fileDlg.OverwritePrompt = true;

            fileDlg.Filter = Properties.Resources.DlgSigFileFilter;
            fileDlg.RestoreDirectory = true;

            // Set InitialDirectory
            if (string.IsNullOrEmpty(initialDir))
            {
                // Only the defaulted configuration path is trimmed to its folder; a
                // caller-supplied initialDir is used unchanged, unlike in SelectLogfileDialog.
                initialDir = CANoeServiceAdapter.CANoeConfigPath;
                int p = initialDir.LastIndexOf('\\');
                if (0 <= p && initialDir.Length > p)
                {
                    initialDir = initialDir.Substring(0, p);
                }
            }
            fileDlg.InitialDirectory = initialDir;

            if (DialogResult.OK == fileDlg.ShowDialog())
            {
                resultPath = fileDlg.FileName;
            }

            fileDlg.Dispose();
            return resultPath;
        }

        /// <summary>
        /// Returns an existing SIG file path for import, or null on cancel; folder defaulting
        /// matches the export dialog.
        /// </summary>
        internal static string SelectSIGForImportDialog(string initialDir)
        {
            string resultPath = null;
            OpenFileDialog fileDlg = new OpenFileDialog();

            // set the properties of the selection dialog
            fileDlg.CheckFileExists = true;
            fileDlg.CheckPathExists = true;

            fileDlg.Multiselect = false;

            fileDlg.Filter = Properties.Resources.DlgSigFileFilter;
            fileDlg.RestoreDirectory = true;

            // Set InitialDirectory
            if (string.IsNullOrEmpty(initialDir))
            {
                initialDir = CANoeServiceAdapter.CANoeConfigPath;
                int p = initialDir.LastIndexOf('\\');
                if (0 <= p && initialDir.Length > p)
                {
                    initialDir = initialDir.Substring(0, p);
                }
            }
            fileDlg.InitialDirectory = initialDir;

            if (DialogResult.OK == fileDlg.ShowDialog())
            {
                resultPath = fileDlg.FileName;
            }

            fileDlg.Dispose();
            return resultPath;
        }

        /// <summary>
        /// The host shows the import dialog and fills points; path is passed by ref so the host can
        /// update it.
        /// </summary>
        internal static void ShowImportDlgAndGetValues(out IList<EditPoint> points, ref string path)
        {
            CANoeServiceAdapter.ShowImportDlgAndGetValues(out points, ref path);
        }

        #region Private functions

        /// <summary>
        /// Edits a replay generator on a clone so Cancel leaves the original untouched; on OK the
        /// activation change and the log file are written back to the model by generator ID.
        /// </summary>
        private static void ShowLogfileConfigDialog(SignalGenerator sigGen)
        {
            if (null == sigGen)
            {
                return;
            }

            SignalGenerator clonedSigGen = sigGen.Clone() as SignalGenerator;  // cloned for possible cancel

            LogFileConfig cfgDialog = new LogFileConfig(SignalGeneratorModel.Instance.ModelData, clonedSigGen);

            if (DialogResult.OK != cfgDialog.ShowDialog())
            {
                cfgDialog.Dispose();
                return;
            }

            // try to find generator with id from clonedSigGen
            SignalGeneratorData.GeneratorRow genRow = SignalGeneratorModel.Instance.ModelData.FindByUniqueGeneratorID(clonedSigGen.SignalGeneratorID);
            // Activation is touched only when the edited state differs from the row; a row not
            // found in the model skips this step.
            if (null != genRow && genRow.Active != clonedSigGen.Active)
            {
                // just 1 item! for ValidateSymbolGeneratorActivation(IList<SignalGeneratorData.GeneratorRow> generators)
                IList<SignalGeneratorData.GeneratorRow> genToActivateList = new List<SignalGeneratorData.GeneratorRow>(1);
                genToActivateList.Add(genRow);
                if (clonedSigGen.Active)
                {
                    // When switching on, the model validates the one-item list and may return a
                    // different list, which is what gets activated; switching off passes the row
                    // directly.
                    genToActivateList = SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(genToActivateList);
                }
                SignalGeneratorModel.Instance.ActivateGenerators(genToActivateList, clonedSigGen.Active);
            }
            // save data
            SignalGeneratorModel.Instance.ModelData.UpdateGeneratorLogFile(sigGen.SignalGeneratorID, clonedSigGen.File);
            // After the model is updated, the row's settings are pushed to the host's native
            // generator.
            SignalGeneratorModel.SynchronizeNativeGeneratorSettings(genRow);

            cfgDialog.Dispose();
        }

        /// <summary>
        /// Loads the generator's symbol info, configuration and edit points from the host, shows
        /// the editor on a clone, and on OK writes settings to the model and points and
        /// configuration back to the host.
        /// </summary>
        private static void ShowUserDefinedConfigDialog(SignalGenerator sigGen)
        {
            if (null == sigGen)
            {
                return;
            }

            SignalGenerator clonedSigGen = sigGen.Clone() as SignalGenerator;  // cloned for possible cancel

            UserDefinedConfig cfgDialog = new UserDefinedConfig(clonedSigGen);

            SymbolDBInfo dbInfo;
            UserDefinedConfigInfo configInfo;
            // Each host call returns 0 on success; any other value shows the matching error and
            // ends the method before the editor is shown.
            int result = CANoeServiceAdapter.RetrieveSymbolDBInfo(sigGen.Symbol, out dbInfo);
            if (0 != result)
            {
                SignalGeneratorMessages.ShowErrorMessage(Properties.Resources.ErrorNotFoundSymbol);
                return;
            }

            result = CANoeServiceAdapter.GetConfigInfoForUDGen(sigGen.SignalGeneratorID, out configInfo);
            if (0 != result)
            {
                SignalGeneratorMessages.ShowErrorMessage(Properties.Resources.ErrorUDGeneratorNotFound);
                return;
            }

            IList<EditPoint> editPoints;
            result = CANoeServiceAdapter.GetEditPointsForUDGen(sigGen.SignalGeneratorID, out editPoints);
            if (0 != result)
            {
                SignalGeneratorMessages.ShowErrorMessage(Properties.Resources.ErrorNotRetrievedPoints);
                return;
            }

            // The point limit is read from the SignalGenerators section of the host's ini
            // settings, with 512 passed as the default value.
            cfgDialog.SetMaximalPointsNumber(CANoeServiceAdapter.GetIniParameter("SignalGenerators", "MaximalPointsNumber", 512));
            cfgDialog.InitializeInfoAndPoints(dbInfo, configInfo, editPoints);

            // Cancel leaves both model and host unchanged.
            if (DialogResult.OK != cfgDialog.ShowDialog())
            {
                cfgDialog.Dispose();
                return;
            }

            // try to find generator with id from clonedSigGen
            SignalGeneratorData.GeneratorRow genRow = SignalGeneratorModel.Instance.ModelData.FindByUniqueGeneratorID(clonedSigGen.SignalGeneratorID);
            // Same activation handling as for replay generators: validate when switching on, then
            // apply the new state.
            if (null != genRow && genRow.Active != clonedSigGen.Active)
            {
                // just 1 item! for ValidateSymbolGeneratorActivation(IList<SignalGeneratorData.GeneratorRow> generators)
                IList<SignalGeneratorData.GeneratorRow> genToActivateList = new List<SignalGeneratorData.GeneratorRow>(1);
                genToActivateList.Add(genRow);
                if (clonedSigGen.Active)
                {
                    genToActivateList = SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(genToActivateList);
                }
                SignalGeneratorModel.Instance.ActivateGenerators(genToActivateList, clonedSigGen.Active);
            }
            // save data
            SignalGeneratorModel.Instance.ModelData.UpdateGeneratorSettings(sigGen.SignalGeneratorID, clonedSigGen.Type,
                                        clonedSigGen.AutomaticStart, clonedSigGen.Repetitive, clonedSigGen.CycleTime, clonedSigGen.File, clonedSigGen.Sampling);
            SignalGeneratorModel.SynchronizeNativeGeneratorSettings(genRow);

            // Points and configuration go to the host only after the model settings are saved and
            // synchronized.
            CANoeServiceAdapter.SetEditPointsForUDGen(sigGen.SignalGeneratorID, cfgDialog.GetPoints());
            CANoeServiceAdapter.SetConfigInfoForUDGen(sigGen.SignalGeneratorID, cfgDialog.GetConfigInfo());

            cfgDialog.Dispose();
        }

        /// <summary>
        /// Returns null when the host gives no dialog or one of another type; otherwise the dialog
        /// comes back in multi-select mode, limited to the kinds that fit symbType.
        /// </summary>
        private static Vector.SymbolSelection.Controls.SymbolSelectionDialog GetSymbolSelectionDlg(SymbolType symbType)
        {
            Vector.SymbolSelection.Controls.SymbolSelectionDialog symbSelDlg = CANoeServiceAdapter.CANoeApplication.GetSymbolSelectionDialog()
                                                                                            as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
            if (null == symbSelDlg)
            {
                return null;
            }

            // adjust properties of the gui symbol selection dialog
            symbSelDlg.Options.MultiSelect = true;
            // Bus symbols allow networks and nodes; signals allow environment variables, system
            // variables and signals. Other symbol types keep the selectable kinds the dialog
            // already had.
            switch (symbType)
            {
                case SymbolType.synBusSymbol:
                    symbSelDlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes.Network |
                                                          Vector.SymbolSelection.Controls.SymbolTypes.Node);
                    break;
                case SymbolType.synSignal:
                    symbSelDlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes.EnvVar |
                                                          Vector.SymbolSelection.Controls.SymbolTypes.SysVar |
                                                          Vector.SymbolSelection.Controls.SymbolTypes.Signal);
                    break;
            }

            return symbSelDlg;
        }

        /// <summary>
        /// Apply handler for multi-select mode; it processes the sender's current selection while
        /// the dialog stays open.
        /// </summary>
        private static void SymbSelDlg_OnApply_DialogApplied(object sender, Vector.SymbolSelection.Controls.DialogAppliedEventArgs e)
        {
            Vector.SymbolSelection.Controls.SymbolSelectionDialog symbSelDlg = sender as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
            if (null == symbSelDlg)
            {
                return;
            }
            SymbSelDlg_OnApply(symbSelDlg.SelectedItems);
        }

        /// <summary>
        /// Turns the selected items into default generators, drops items with no usable symbol and
        /// symbols repeated within this batch, then lets the model add the list and appends the IDs
        /// it returns to sSigGenIDList.
        /// </summary>
        private static void SymbSelDlg_OnApply(System.Collections.IList symbSelItems)
        {
            SignalGeneratorList list = new SignalGeneratorList();

            // Create list with signal generator items to add
            // We do not add symbols, which are already in the list
            foreach (JaldaNex.SymbolSelectionItem symbSelItem in symbSelItems)
            {
                SignalGenerator sigGen = CreateSignalGeneratorFromSymbselItem(symbSelItem);
                if (null != sigGen)
                {
                    // Duplicates are checked only within this batch; generators already in the
                    // model are left to AddValidatedNewGenerators.
                    if (!list.ContainsSymbol(sigGen.Symbol, /*ignoreVarActivation*/ false))
                    {
                        list.Add(sigGen);
                    }
                }
            }

            IList<int> addedGens = SignalGeneratorModel.Instance.AddValidatedNewGenerators(list);
            foreach (int sigGenId in addedGens)
            {
                sSigGenIDList.Add(sigGenId);
            }
        }

        private static void SymbSelDlg_OnApply_Symbol_DialogApplied(object sender, Vector.SymbolSelection.Controls.DialogAppliedEventArgs e)
        {
            Vector.SymbolSelection.Controls.SymbolSelectionDialog symbSelDlg = sender as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
            if (null == symbSelDlg)
            {
                return;
            }
            SymbSelDlg_OnApply_Symbol(symbSelDlg.SelectedItems);
        }

        /// <summary>
        /// Only the first selected item counts; an empty or null selection leaves sSymbol
        /// unchanged.
        /// </summary>
        private static void SymbSelDlg_OnApply_Symbol(System.Collections.IList symbSelItems)
        {
            if (null == symbSelItems || 0 == symbSelItems.Count || null == symbSelItems[0])
            {
                return;
            }
            JaldaNex.SymbolSelectionItem symbSelItem = (JaldaNex.SymbolSelectionItem)symbSelItems[0];
            SymbolID symbol = CreateSymbolFromSymbselItem(symbSelItem);
            // The symbol is kept only when a default generator can also be created for it; the
            // generator itself is discarded.
            SignalGenerator sigGen = CreateSignalGeneratorFromSymbselItem(symbSelItem);
            if (null != symbol && null != sigGen)
            {
                sSymbol = symbol;
            }
        }


        /// <summary>
        /// Returns null when the item yields no symbol, otherwise the host's default generator for
        /// that symbol.
        /// </summary>
        private static SignalGenerator CreateSignalGeneratorFromSymbselItem(JaldaNex.SymbolSelectionItem symbSelItem)
        {
            SymbolID symbol = CreateSymbolFromSymbselItem(symbSelItem);
            if (null == symbol)
            {
                return null;
            }
            return CANoeServiceAdapter.CreateDefaultGenerator(symbol);
        }

        private static SymbolID CreateSymbolFromSymbselItem(JaldaNex.SymbolSelectionItem symbSelItem)
        {
            SymbolID symbol = null;

            // Environment variables, signals, system variables and the two function-block kinds
            // are mapped; any other item type leaves symbol null, so callers skip the item.
            switch (symbSelItem.ItemType)
            {
                case JaldaNex.SymbolItemType.SymbolItemTypeEnvVar:
                    symbol = SignalGeneratorServices.Instance.CreateEnvVarSymbol(symbSelItem.EnvVarName, symbSelItem.DatabaseName);
                    break;
                case JaldaNex.SymbolItemType.SymbolItemTypeSignal:
                    symbol = SignalGeneratorServices.Instance.CreateSignalSymbol(symbSelItem.SignalName, symbSelItem.DatabaseName, symbSelItem.NodeName, symbSelItem.MessageName, symbSelItem.NetworkName);
                    break;
                case JaldaNex.SymbolItemType.SymbolItemTypeSysvar:
                    symbol = SignalGeneratorServices.Instance.CreateSysVarSymbol(symbSelItem.Name);
                    break;
                case JaldaNex.SymbolItemType.SymbolItemTypeFbUserVariable://CANoe
                case JaldaNex.SymbolItemType.SymbolItemTypeFbInterface://CANoe
                    symbol = SignalGeneratorServices.Instance.CreateFBPortSymbol(symbSelItem.Name, symbSelItem.ID);
                    break;
            }
            return symbol;
        }

        #endregion // Private functions
    }
}
