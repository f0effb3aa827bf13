/*
 * Reads a start-value CSV file back into the model in two phases. First, ParseCsvFile reads each
 * line and splits it with GetPartsFromCsvString. By field count, it builds group presenters into
 * mGroups, keyed by group ID, and symbol presenters into mSymbols, as lists keyed by the owning
 * group's ID. SetConfiguredValueObject turns each '::'-qualified symbol path back into a
 * SymbolSelectionItem. Only after a successful parse does Import clear the model in Load mode and
 * call ImportObjects, which appends each group, its symbols and a new-line row. A failed parse
 * returns -1 without adding or deleting model rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Presenter;

namespace JaldaNex.StartValues.ImportExport
{
    #region Class StartValueImporter

    /// <summary>
    /// The StartValue importer class. It manages the handling of the csv files.
    /// </summary>
    internal class StartValueImporter
    {
        #region Const Strings

        private const string kCSVSeparatorStr = ",";
        /// <summary>
        /// Character array form of the separator for string.Split.
        /// </summary>
        private readonly char[] kCSVSplitChars = kCSVSeparatorStr.ToCharArray();

        /// <summary>
        /// Split argument for '::'-qualified paths; the string[] form makes Split match the
        /// two-character qualifier as a whole.
        /// </summary>
        readonly string[] kCSVObjectSplitStrings = { "::" };

        private const string kCSVObjectQualifier = "::";

        private const string kCSVStringMark = "\"";

        private const string kCSVCommentMark = "[%C]";

        /// <summary>
        /// Comment text meaning no comment; GetComment maps it to an empty string.
        /// </summary>
        private const string kVCSVDefaultComment = "-";

        private const string kCSVMessageNameMark = "[%M]";

        /// <summary>
        /// Prefix the exporter writes for symbols without a value object; CheckSymbolName removes
        /// it.
        /// </summary>
        private const string kCSVInvalidSymbolNameMark = "<Invalid_Symbol_Name>_";

        #endregion

        private string mFilePath;

        /// <summary>
        /// Load clears the model before the imported rows are added; any other mode appends them.
        /// </summary>
        private ImportMode mMode;

        private StartValuesController mController;

        private StartValuesModel mModel;

        /// <summary>
        /// Group presenters keyed by the group ID read from the file, or by the dummy group's ID
        /// for three-field lines. Dictionary.Add throws on a repeated ID, and ParseCsvFile's catch
        /// turns that into a failed parse.
        /// </summary>
        private Dictionary<int, StartValuePresenter> mGroups = new Dictionary<int, StartValuePresenter>();

        /// <summary>
        /// Symbol presenters per group ID, in file order; ImportObjects adds them right after their
        /// group.
        /// </summary>
        private Dictionary<int, List<StartValuePresenter>> mSymbols = new Dictionary<int, List<StartValuePresenter>>();

        /// <summary>
        /// Split arguments for the comment and message-name marks.
        /// </summary>
        private string[] commentMark = { "[%C]" };
        private string[] messageMark = { "[%M]" };

        /// <summary>
        /// Initializes a new instance of the StartValueImporter class.
        /// </summary>
        /// <param name="filePath">The file path to the target file.</param>
        /// <param name="mode">The import mode.</param>
        /// <param name="controller">The StartValuesController.</param>
        /// <param name="model">The StartValuesModel.</param>
        internal StartValueImporter(string filePath, ImportMode mode, StartValuesController controller, StartValuesModel model)
        {
            mFilePath = filePath;
            mMode = mode;
            mController = controller;
            mModel = model;
        }

        /// <summary>
        /// A property for accessing the groups dictionary.
        /// </summary>
        internal Dictionary<int, StartValuePresenter> Groups
        {
            get { return mGroups; }
        }

        /// <summary>
        /// A property for accessing the symbols dictionary.
        /// </summary>
        internal Dictionary<int, List<StartValuePresenter>> Symbols
        {
            get { return mSymbols; }
        }

        /// <summary>
        /// Method for importing the start values.
        /// </summary>
        /// <returns>An integer representing the count of imported lines.</returns>
        internal int Import()
        {
            // The model is touched only after the whole file has parsed, so a failed parse leaves
            // its rows as they were.
            if (!ParseCsvFile())
            {
                return -1;
            }

            int count = 0;
            // With no groups there is nothing to add, and in Load mode the existing rows are kept
            // rather than deleted.
            if (mGroups.Count > 0)
            {
                if (mMode.Equals(ImportMode.Load))
                {
                    // when we load the start values then we have to delete all start values from the model at first
                    mModel.DeleteAll();
                }

                // Returns the number of rows added, new-line rows included.
                count = ImportObjects();
            }

            return count;
        }

        #region Private methods

        /// <summary>
        /// Method for parsing the CSV file.
        /// </summary>
        /// <returns>true/false - depending on the success of parsing the file.</returns>
        private bool ParseCsvFile()
        {
            FileInfo file = new FileInfo(mFilePath);

            StartValuePresenter tmpGroupPresenter = null;
            bool foundSymbol = false;
            // A file must use one layout: three-field lines may not be mixed with four- or
            // five-field lines. foundSymbol and foundGroup detect such a mix and fail the parse.
            bool foundGroup = false;

            // IsInitializing is reset to false in the finally block, also when parsing fails or
            // throws.
            mModel.IsInitializing = true;

            try
            {
                using (StreamReader file2Read = new StreamReader(file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!file2Read.EndOfStream)
                    {
                        // get the next line from the file
                        string line = file2Read.ReadLine();

                        // Lines with any other field count are skipped; a blank line, for example,
                        // gives one empty field.
                        string[] parts = GetPartsFromCsvString(line);

                        // Three fields: active flag, symbol path and value, with no group ID or
                        // comment.
                        if (parts.Length == 3)
                        {
                            if (foundGroup)
                            {
                                return false;
                            }
                            foundSymbol = true;
                            // All three-field symbols share one unnamed, active group, created on
                            // the first such line.
                            if (tmpGroupPresenter == null)
                            {
                                // we found a symbol, but no group, so we have to create a dummy group
                                tmpGroupPresenter = StartValuePresenter.CreateGroupPresenter(mController, "", "", true);
                                mGroups.Add(Convert.ToInt32(tmpGroupPresenter.ID), tmpGroupPresenter);
                            }

                            StartValuePresenter tmpPresenter = StartValuePresenter.CreateSymbolPresenter(mController, tmpGroupPresenter, IsActive(parts[0]), parts[1], parts[2],
                                                                                                                                            string.Empty);

                            // Rows whose symbol path does not resolve to a value object are not
                            // kept.
                            if (SetConfiguredValueObject(parts[1], tmpPresenter))
                            {
                                tmpPresenter.StartValue.RawValueString = parts[2];
                                if (mSymbols.ContainsKey(tmpGroupPresenter.ID))
                                {
                                    mSymbols[tmpGroupPresenter.ID].Add(tmpPresenter);
                                }
                                else
                                {
                                    mSymbols.Add(tmpGroupPresenter.ID, new List<StartValuePresenter>() {tmpPresenter});
                                }
                            }

                        }
                        else if (parts.Length == 4)
                        {
                            // Four fields: group ID, active flag, name and comment. A group line
                            // after three-field lines fails the parse.
                            if (foundSymbol)
                            {
                                return false;
                            }

                            foundGroup = true;
                            StartValuePresenter tmpPresenter = StartValuePresenter.CreateGroupPresenter(mController,
                                                                                                        GetComment(parts[3]),
                                                                                                        parts[2], IsActive(parts[1]));
                            // Convert.ToInt32 throws on a non-numeric ID; the catch below turns
                            // that into a failed parse.
                            mGroups.Add(Convert.ToInt32(parts[0]), tmpPresenter);
                        }
                        else if (parts.Length == 5)
                        {
                            // Five fields: group ID, active flag, symbol path, value and comment.
                            if (foundSymbol)
                            {
                                return false;
                            }

                            // mGroups[groupNumber] throws when the group's line has not been read
                            // yet, so a group row must come before its symbols.
                            int groupNumber = Convert.ToInt32(parts[0]);
                            string symbolName = CheckSymbolName(parts[2]);
                            StartValuePresenter tmpPresenter = StartValuePresenter.CreateSymbolPresenter(mController,
                                                                                                        mGroups[groupNumber],
                                                                                                        IsActive(parts[1]),
                                                                                                        symbolName,
                                                                                                        parts[3],
                                                                                                        GetComment(parts[4]));

                            // A row is kept when its path resolves, or when CheckSymbolName
                            // removed the invalid-symbol prefix. Exported rows without a value
                            // object therefore come back with their free text as the name.
                            if (SetConfiguredValueObject(parts[2], tmpPresenter) || symbolName != parts[2])
                            {
                                tmpPresenter.StartValue.RawValueString = parts[3];
                                tmpPresenter.StartValue.Comment = GetComment(parts[4]);

                                if (mGroups.ContainsKey(groupNumber))
                                {
                                    if (mSymbols.ContainsKey(groupNumber))
                                    {
                                        mSymbols[groupNumber].Add(tmpPresenter);
                                    }
                                    else
                                    {
                                        mSymbols.Add(groupNumber, new List<StartValuePresenter>() {tmpPresenter});
                                    }
                                }
                                else // .. this should never happen
                                {
                                    mSymbols.Add(groupNumber, new List<StartValuePresenter>() { tmpPresenter });
                                }

                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while opening, reading or parsing makes the parse fail, e.g. a
                // missing file, a bad number or an array index without a closing brace. Groups and
                // symbols collected so far stay in the dictionaries but are not imported.
                return false;
            }
            finally
            {
                mModel.IsInitializing = false;
            }

            return true;
        }

        private string CheckSymbolName(string symbolName)
        {
            string symbolNameCorrected = symbolName;
            // Example: <Invalid_Symbol_Name>_Foo becomes Foo; names without the prefix are
            // returned unchanged.
            if (symbolName.Contains(kCSVInvalidSymbolNameMark))
            {
                symbolNameCorrected = symbolName.Replace(kCSVInvalidSymbolNameMark, "");
            }
            return symbolNameCorrected;
        }

        /// <summary>
        /// Method for importing all objects.
        /// </summary>
        private Int32 ImportObjects()
        {
            int count = 0;
            // Set while rows are appended and reset afterwards; SetModified is then called once
            // for the whole import.
            mModel.IsInitializing = true;

            if (mGroups.Count > 0)
            {
                // Each group is followed by its symbols and one new-line row. For example, two
                // groups with three and zero symbols add 2 + 3 + 2 = 7 rows.
                foreach (Int32 id in mGroups.Keys)
                {
                    // get the group
                    StartValuePresenter group = mGroups[id];

                    // add the group
                    mModel.StartValues.Add(group);
                    count++;

                    // check if any symbols are available in the symbols dictionary
                    if (mSymbols.Count > 0 && mSymbols.ContainsKey(id))
                    {
                        // get the symbol list
                        List<StartValuePresenter> symbols = mSymbols[id];
                        foreach (StartValuePresenter symbol in symbols)
                        {
                            // add the symbol
                            mModel.StartValues.Add(symbol);
                            count++;
                        }
                    }
                    // add a new line presenter
                    mModel.StartValues.Add(StartValuePresenter.CreateNewLinePresenter(mController, group));
                    count++;
                }
            }
            mModel.IsInitializing = false;
            mModel.SetModified();

            return count;
        }

        /// <summary>
        /// Method for splitting a csv string considering the commas inside of strings.
        /// </summary>
        /// <param name="line">The csv string.</param>
        /// <returns>A string array containing the splitted parts of the csv string.</returns>
        private string[] GetPartsFromCsvString(string line)
        {
            // The comment is taken out first so commas inside it do not create extra fields. It is
            // appended back as the last value.
            string comment = RetrieveCommentFromCsvString(ref line);
            
            List<string> values = new List<string>();
            // Splitting on every comma cuts quoted fields apart. The loop below rejoins pieces
            // from an opening to a closing quotation mark, restoring the commas between them.
            string[] helper = line.Split(kCSVSplitChars);

            bool foundStringStart = false;
            string currentString = string.Empty;

            foreach (string part in helper)
            {
                if (!foundStringStart)
                {
                    if (part.StartsWith(kCSVStringMark))
                    {
                        // A piece that both starts and ends with a mark is a whole quoted field,
                        // e.g. "x" gives x. The length check makes a lone mark open a field
                        // instead.
                        if (part.Length > kCSVStringMark.Length && part.EndsWith(kCSVStringMark))
                        {
                            values.Add(part.Substring(kCSVStringMark.Length, part.Length - 2 * kCSVStringMark.Length));
                        }
                        else
                        {
                            foundStringStart = true;
                            currentString = part.Substring(kCSVStringMark.Length);
                        }
                    }
                    else
                    {
                        values.Add(part);
                    }
                }
                else
                {
                    // Example: 3,1,"a,b",5 splits into 3, 1, "a, b" and 5. The opening piece
                    // starts currentString as a, and this piece closes it as a,b.
                    if (part.EndsWith(kCSVStringMark))
                    {
                        // A quoted field without a comma is closed on its opening piece; this
                        // branch closes a field that spans several pieces.
                        currentString += kCSVSeparatorStr + part.Substring(0, part.Length - kCSVStringMark.Length);
                        values.Add(currentString);
                        foundStringStart = false;
                    }
                    else
                    {
                        currentString += kCSVSeparatorStr + part;
                    }
                }
            }
            // If the line ends while a quoted field is still open, the collected text is not
            // added. The extracted comment, when present, becomes the last value.
            if (!comment.Equals(string.Empty))
            {
                values.Add(comment);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Method for setting the value object to the StartValuePresenter.
        /// </summary>
        /// <param name="configValueObjectName">The string which identifies the value object.</param>
        /// <param name="data">The StartValuePresenter.</param>
        /// <returns>true/false - depending on the success of setting the value object to the presenter.</returns>
        private bool SetConfiguredValueObject(string configValueObjectName, StartValuePresenter data)
        {
            // Splits a path such as Signal::Net::Db::Node::Msg::Sig into parts; the first part
            // names the item type.
            string[] values = configValueObjectName.Split(kCSVObjectSplitStrings, StringSplitOptions.None);

            // A path without any qualifier is rejected, and the presenter's selection item is not
            // assigned.
            if (values.Length < 2)
            {
                return false;
            }

            SymbolSelectionItem selectionItem = new SymbolSelectionItem();

            // Signal paths must have exactly six parts; other lengths are not matched here.
            if (values.Length == 6 && values[0].Equals("Signal"))
            {
                selectionItem.ItemType = SymbolItemType.itySignal;
                selectionItem.NetworkName = values[1];
                selectionItem.DatabaseName = values[2];
                selectionItem.NodeName = values[3];
                selectionItem.MessageName = values[4];
                selectionItem.SignalName = values[5];
            }
            else if (values.Length > 4 && values[0].Equals("Signal_SomeIp_ServiceSignal"))
            {
                // SOME/IP paths need at least five parts, and the bus type must equal the name of
                // BusType.btyEthernet. Otherwise the row is rejected.
                string busType = values[1];
                if (string.IsNullOrEmpty(busType))
                    return false;
                if (!BusType.btyEthernet.ToString().Equals(busType))
                {
                    return false;
                }
                //signaltype can only be itySignal_SomeIp_ServiceSignal if busType is Ethernet
                selectionItem.ItemType = SymbolItemType.itySignal_SomeIp_ServiceSignal;
                selectionItem.BusType = BusType.btyEthernet;
                selectionItem.NetworkName = "::0";
                selectionItem.DatabaseName = values[2];
                // values[3] must be the integer ID, and values[4] must start with the [%M] mark.
                int packageAndServiceInterfaceId = -1;
                if (!Int32.TryParse(values[3], out packageAndServiceInterfaceId))
                {
                    return false;
                }
                selectionItem.ID = packageAndServiceInterfaceId;
                int nextAfterPackageAndServiceInterfaceNrs = 4;
                int nextAfterPackageAndServiceInterface = -1;
                if (values[4].StartsWith(kCSVMessageNameMark))
                {
                    // The text between the two [%M] marks is the package and service interface
                    // name, which may contain '::' and so span several parts. Example:
                    // ...::12::[%M]Pkg::Iface[%M]::Sig::Nm gives Pkg::Iface, which has two parts.
                    // The name therefore ends at index 4 + 2 - 1 = 5.
                    string packageAndServiceInterfaceNames = this.RetrievePackageAndServiceInterfaceName(ref configValueObjectName);
                    if (string.IsNullOrEmpty(packageAndServiceInterfaceNames))
                    {
                        return false;
                    }
                    selectionItem.MessageName = packageAndServiceInterfaceNames;
                    string[] serviceInterfaceParts = packageAndServiceInterfaceNames.Split(kCSVObjectSplitStrings, StringSplitOptions.None);
                    nextAfterPackageAndServiceInterface = nextAfterPackageAndServiceInterfaceNrs + serviceInterfaceParts.Length - 1;
                }
                else
                {
                    return false;
                }
                // The signal name is the part after the name (index 6 in the example). A further
                // part (index 7) becomes both Name and NodeName. Either part may be absent.
                if ((values.Length-1) >= (nextAfterPackageAndServiceInterface+1))
                {
                    selectionItem.SignalName = values[nextAfterPackageAndServiceInterface + 1];
                }
                if ((values.Length-1) > (nextAfterPackageAndServiceInterface + 1))
                {
                    selectionItem.Name = values[(nextAfterPackageAndServiceInterface + 1) + 1];
                    selectionItem.NodeName = values[(nextAfterPackageAndServiceInterface + 1) + 1];
                }
            }
            else if (values.Length == 3 && values[0].Equals("EnvVar"))
            {
                // EnvVar paths need exactly three parts: database and variable name.
                selectionItem.ItemType = SymbolItemType.itySymbolicValue;
                selectionItem.DatabaseName = values[1];
                selectionItem.EnvVarName = values[2];
            }
            else if (values.Length >= 2 && values[0].Equals("SysVar"))
            {
                selectionItem.ItemType = SymbolItemType.itySysVar;
                // Only the last part can carry an array index suffix.
                string tmp = values[values.Length-1];

                // Get last '.' which marks the end of the var name
                int pointPos = tmp.LastIndexOf('.');

                // Look if we have a system variable array element with index at the end. This is described in brackets {}
                int arrayPos = tmp.LastIndexOf('{');

                // Cut out the index and remove it from the var name
                int arrayIndex = -1;
                // A '{' before the last '.' belongs to an earlier name part, not to the index
                // suffix. Example: Var{2} gives index 2 and name Var.
                if (arrayPos > -1 && arrayPos > pointPos)
                {
                    int endArray = tmp.LastIndexOf('}');
                    string indexString = tmp.Substring(arrayPos + 1, endArray - arrayPos - 1);
                    tmp = tmp.Substring(0, arrayPos);
                    Int32.TryParse(indexString, out arrayIndex);
                }
                values[values.Length - 1] = tmp;

                // build sysVarPath
                selectionItem.FullName = string.Join(kCSVObjectQualifier,values, 1, values.Length-1);
                // FullName rejoins all parts after SysVar, e.g. NS::Sub::Var, and is also used as
                // the DatabaseName.
                selectionItem.DatabaseName = selectionItem.FullName;

                // set the raw value node name
                selectionItem.Name = GetSysVarName(selectionItem.FullName);
                // The parsed index, or -1 when there is no suffix, is stored in the BusType field.
                selectionItem.BusType = (BusType)arrayIndex;
            }

            // Success is judged by whether assigning the selection item gave the start value a
            // configured value object. Paths that matched no branch are assigned too, with the
            // item left at its defaults.
            data.SymbolSelectionItem = selectionItem;

            return data.StartValue.ConfiguredValueObject != null;
        }

        private string GetSysVarName(string sysVarPath)
        {
            if (string.IsNullOrEmpty(sysVarPath))
            {
                return sysVarPath;
            }

            // the name starts with the latest qualifier '::'
            int pos = sysVarPath.LastIndexOf(kCSVObjectQualifier);
            // Without a qualifier the whole path is the name. With one, NS::Sub::Var gives Var.
            if (pos == -1)
            {
                return sysVarPath;
            }

            // two because the qualifier consists of two chars
            return sysVarPath.Substring(pos + 2);
        }

        /// <summary>
        /// Method for getting the comment.
        /// </summary>
        /// <param name="comment">The comment as string.</param>
        /// <returns>The modified comment as string.</returns>
        private string GetComment(string comment)
        {
            string tmp = comment;

            // Only the exact default '-' maps to empty; any other text, including one with
            // surrounding spaces, is kept as is.
            if (comment.Equals(kVCSVDefaultComment))
            {
                return string.Empty;
            }

            return tmp;
        }

        /// <summary>
        /// Method for returning the boolean equivalent of the active state.
        /// </summary>
        /// <param name="activeState">The active state as string.</param>
        /// <returns>true/false - depending on the activeState string.</returns>
        private bool IsActive(string activeState)
        {
            // Only the exact text 1 counts as active; 0 and anything else give false.
            return activeState.Equals("1");
        }

        private string RetrieveCommentFromCsvString(ref string line)
        {
            string comment = "";
            // RemoveEmptyEntries drops the empty piece after the closing mark, so a line with one
            // comment yields two pieces. Example: 3,1,Init,[%C]-[%C] gives "3,1,Init," and "-".
            string[] helper = line.Split(commentMark, StringSplitOptions.RemoveEmptyEntries);
            if (helper.Length == 2)
            {
                // Removes the comma in front of the opening mark. With any other number of pieces,
                // the line is left as is and no comment is returned.
                line = helper[0].Substring(0, helper[0].Length - 1);
                comment = helper[1];
            }
            return comment;
        }

        private string RetrievePackageAndServiceInterfaceName(ref string line)
        {
            string tmpName = "";
            // Exactly three pieces are expected: text before, between and after the marks.
            // Otherwise an empty name is returned and the caller rejects the path.
            string[] helper = line.Split(messageMark, StringSplitOptions.RemoveEmptyEntries);
            if (helper.Length == 3)
            {
                tmpName = helper[1];
            }
            return tmpName;
        }

        #endregion
    }

    #endregion // class StartValueImporter

}
