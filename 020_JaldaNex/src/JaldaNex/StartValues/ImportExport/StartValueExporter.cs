/*
 * Writes the start-value grid to a comma-separated file, one line per group or symbol row. Export
 * opens the file and walks the model's StartValues in order, skipping new-line rows. For each
 * remaining row, CreateCSVString builds the line into mCSVString, and Export reads it back through
 * CSVString and writes it. A group line carries ID, active flag, name and comment. A symbol line
 * carries the parent group ID, active flag, a '::'-qualified symbol path, the raw value and the
 * comment. Value fields go through CreateSerializedString, which quotes text containing a comma,
 * while comments are wrapped in [%C] marks instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Presenter;

namespace JaldaNex.StartValues.ImportExport
{
    #region Class StartValueExporter

    /// <summary>
    /// The StartValue exporter which is responsible for exporting a StartValue File.
    /// </summary>
    internal class StartValueExporter
    {
        #region Const Strings

        /// <summary>
        /// Field separator. The importer splits lines on the same character, so any field that
        /// contains it is quoted by CreateSerializedString.
        /// </summary>
        private const string kCSVSeparatorStr = ",";

        private const string kCSVStringMark = "\"";

        /// <summary>
        /// Joins the parts of a symbol path, e.g. Signal::Net::Db::Node::Msg::Sig, which the
        /// importer's SetConfiguredValueObject splits again.
        /// </summary>
        private const string kCSVObjectQualifier = "::";

        /// <summary>
        /// Brackets the comment field on both sides. The importer cuts the comment out on these
        /// marks before splitting on commas, so comments are written without quoting and may
        /// contain commas.
        /// </summary>
        private const string kCSVCommentMark = "[%C]";

        /// <summary>
        /// Written between the comment marks when a row has no comment, so the marks never enclose
        /// an empty piece. The importer's GetComment turns it back into an empty comment.
        /// </summary>
        private const string kVCSVDefaultComment = "-";

        private const string kCSVMessageNameMark = "[%M]";

        /// <summary>
        /// Prefix for symbol rows without a configured value object. The importer's CheckSymbolName
        /// strips it and still keeps such rows.
        /// </summary>
        private const string kCSVInvalidSymbolNameMark = "<Invalid_Symbol_Name>_";

        #endregion

        #region Members

        /// <summary>
        /// The StartValue Model.
        /// </summary>
        private StartValuesModel mModel;

        /// <summary>
        /// Holds the line built by the last CreateCSVString call.
        /// </summary>
        private string mCSVString = string.Empty;

        /// <summary>
        /// The path to the StartValue file.
        /// </summary>
        private string mFilePath;

        #endregion

        /// <summary>
        /// Initializes a new instance of the StartValueExporter class.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="model"></param>
        internal StartValueExporter(string filePath, StartValuesModel model)
        {
            mFilePath = filePath;
            mModel = model;
        }

        internal string CSVString
        {
            get { return mCSVString; }
        }

        /// <summary>
        /// Method for exporting a StartValue File.
        /// </summary>
        internal void Export()
        {
            FileInfo file = new FileInfo(mFilePath);

            // FileMode.Create overwrites an existing file, and FileShare.Read lets others read it
            // while it is written. The importer looks up a symbol row's group ID among the groups
            // already read, so each group row must come before its symbols in model order.
            using (StreamWriter outFile = new StreamWriter(file.Open(FileMode.Create, FileAccess.Write, FileShare.Read)))
            {
                // loop over the StartValues which are shown in the grid
                foreach (StartValuePresenter presenter in mModel.StartValues)
                {
                    // we don't want to export newline presenters
                    if (!presenter.IsNewLine)
                    {
                        CreateCSVString(presenter);
                        if (!string.IsNullOrEmpty(CSVString))
                        {
                            outFile.WriteLine(CSVString);
                        }
                    }
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Method for creating one line in the .CSV file.
        /// </summary>
        /// <param name="presenter">The StartValuePresenter which contains the information.</param>
        private void CreateCSVString(StartValuePresenter presenter)
        {
            // we need '[%C]' at the beginning and end of the comment! '[%C]' is used as the commentMark
            string comment = kCSVCommentMark + CreateSerializedString(kVCSVDefaultComment) + kCSVCommentMark;

            // Example group line for ID 3, active, named Init, with no comment: 3,1,Init,[%C]-[%C]
            // (four fields). A symbol line adds a value:
            // 3,1,Signal::Net::Db::Node::Msg::Sig,5,[%C]-[%C] (five fields). The importer tells
            // the two apart by this field count.
            List<string> stringParts = new List<string>();

            if (presenter.IsGroup)
            {
                // Group row: its own ID, then active flag, name and comment.
                stringParts.Add(CreateSerializedString(presenter.ID.ToString(CultureInfo.CurrentCulture)));
                stringParts.Add(CreateSerializedString(presenter.GroupIsActive ? "1" : "0"));
                stringParts.Add(CreateSerializedString(presenter.Name.Text));
                if (!string.IsNullOrEmpty(presenter.StartValueGroup.Comment))
                {
                    // A group comment replaces the default '-' and is inserted as is, since the
                    // marks delimit it.
                    comment = kCSVCommentMark + presenter.StartValueGroup.Comment + kCSVCommentMark;
                }
                stringParts.Add(comment);
            }
            else
            {
                // Symbol row: the owning group's ID comes first so the importer can attach the row
                // to that group.
                stringParts.Add(CreateSerializedString(presenter.ParentID.ToString(CultureInfo.CurrentCulture)));
                stringParts.Add(CreateSerializedString(presenter.Active ? "1" : "0"));
                if (presenter.StartValue.ConfiguredValueObject != null)
                {
                    stringParts.Add(CreateSerializedString(presenter.StartValue.ConfiguredValueObject, presenter.StartValue.DbConnectionLost));
                }
                else
                {
                    // Without a value object, the free-typed text is kept behind the
                    // invalid-symbol prefix so the row survives a re-import.
                    stringParts.Add(CreateSerializedString(kCSVInvalidSymbolNameMark + presenter.StartValue.SymbolFreeInputText));
                }
                stringParts.Add(CreateSerializedString(presenter.StartValue.RawValueString));
                if (!string.IsNullOrEmpty(presenter.StartValue.Comment))
                {
                    comment = kCSVCommentMark + presenter.StartValue.Comment + kCSVCommentMark;
                }
                stringParts.Add(comment);
            }
            mCSVString = string.Join(kCSVSeparatorStr, stringParts.ToArray());
        }

        /// <summary>
        /// Serializes a string. Check if it contains the separator and replaces in and out spaces.
        /// </summary>
        /// <param name="rawValue">The string which should be serialized.</param>
        /// <returns>The serialized string.</returns>
        private string CreateSerializedString(string rawValue)
        {
            // Strips surrounding whitespace, then quotation marks, then whitespace again; e.g. '
            // "Init" ' becomes Init.
            string tmp = rawValue.Trim().Trim(kCSVStringMark.ToCharArray()).Trim();

            // A value containing a comma is enclosed in quotation marks. The importer's
            // GetPartsFromCsvString rejoins the comma-split pieces between the marks.
            if (tmp.Contains(kCSVSeparatorStr))
            {
                return kCSVStringMark + rawValue + kCSVStringMark;
            }
            return tmp;
        }

        /// <summary>
        /// Serializes the configValueObject into a string.
        /// </summary>
        /// <param name="configValueObject">The ConfigValueObject.</param>
        /// <param name="dbConnectionLost">Indicator for lost database connectivity.</param>
        /// <returns>The serialized string.</returns>
        private string CreateSerializedString(IConfiguredValueObject configValueObject, bool dbConnectionLost)
        {
            // Returns an empty field when there is no value object or no symbolic data. Item types
            // not handled below also give an empty field.
            if (configValueObject == null)
            {
                return string.Empty;
            }
            SymbolSelectionItem symbolSelectionItem = configValueObject.GetSymbolicData();
            if (symbolSelectionItem == null)
            {
                return string.Empty;
            }
            string tmp = string.Empty;

            if (symbolSelectionItem.ItemType == SymbolItemType.itySignal)
            {
                tmp = "Signal" + kCSVObjectQualifier + symbolSelectionItem.NetworkName + kCSVObjectQualifier
                                + symbolSelectionItem.DatabaseName + kCSVObjectQualifier + symbolSelectionItem.NodeName
                                + kCSVObjectQualifier + symbolSelectionItem.MessageName + kCSVObjectQualifier
                                + symbolSelectionItem.SignalName;
            }
            else if (symbolSelectionItem.ItemType == SymbolItemType.itySymbolicValue)
            {
                string databaseName = symbolSelectionItem.DatabaseName;
                // When the database connection is lost, the database part is written as
                // <Undefined>.
                if (dbConnectionLost)
                {
                    databaseName = "<Undefined>";
                }
                tmp = "EnvVar" + kCSVObjectQualifier + databaseName + kCSVObjectQualifier + symbolSelectionItem.EnvVarName;
            }
            else if (symbolSelectionItem.ItemType == SymbolItemType.itySysVar)
            {
                tmp = "SysVar" + kCSVObjectQualifier + symbolSelectionItem.FullName;

                // The array index is appended in braces, e.g. SysVar::NS::Var{2}, and the importer
                // reads it after the last '{' that follows the last '.'. A negative index adds no
                // suffix.
                if (configValueObject is IConfiguredSysVar || configValueObject is IConfiguredSysVarMember)
                {
                    int arrayIndex;
                    int tmpBusType;
                    ValueHelpers.GetSystemVariableArrayInfo(configValueObject, out arrayIndex, out tmpBusType);

                    if (arrayIndex >= 0)
                    {
                        tmp += "{" + CreateSerializedString(arrayIndex.ToString(CultureInfo.CurrentCulture)) + "}";
                    }
                }
            }
            else if (symbolSelectionItem.ItemType == SymbolItemType.itySignal_SomeIp_ServiceSignal)
            {
                // Package and service interface names are bracketed by [%M] marks because they may
                // themselves contain '::'. The optional Name part is appended last.
                tmp = "Signal_SomeIp_ServiceSignal" + kCSVObjectQualifier + symbolSelectionItem.BusType + kCSVObjectQualifier
                    + symbolSelectionItem.DatabaseName + kCSVObjectQualifier + symbolSelectionItem.ID + kCSVMessageNameMark
                    + symbolSelectionItem.MessageName + kCSVMessageNameMark + kCSVObjectQualifier + symbolSelectionItem.SignalName;
                if (!string.IsNullOrEmpty(symbolSelectionItem.Name))
                {
                    tmp += kCSVObjectQualifier + symbolSelectionItem.Name;
                }
            }
            // The whole path goes through quoting as well, so a comma in any part quotes the
            // entire field.
            return CreateSerializedString(tmp);
        }

        #endregion
    }

    #endregion // class StartValueExporter
}
