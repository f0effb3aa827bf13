/*
 * Keeps typed DataSet tables in step with signal generator objects. In the generator table, each
 * row stores its generator in Tag and copies the symbol, type and log file into columns. Every
 * change goes to the generator first, and FillRow then refreshes those columns. Rows are found by
 * their unique generator ID: NextID hands out one above the highest ID present, while
 * InitilizeDataTable keeps the IDs it is given. Adding, duplicating, removing, activating and
 * state updates each gather the affected IDs and raise one event per batch, only when the batch is
 * not empty. The parse/verify table records, per generator, whether its symbol was found while
 * scanning a log file.
 */
using System;
using System.Collections.Generic;
using JaldaNex.SignalGenerators;

namespace ZenraRo.SignalGenerators.Model
{
    public partial class SignalGeneratorData
    {
        /// <summary>
        /// The model logic of the generator table: the rows mirror the generators kept in their Tag.
        /// </summary>
        public partial class GeneratorDataTable
        {
            /// <summary>
            /// Raised by AddNewSignalGenerators and DuplicateSignalGenerators; InitilizeDataTable
            /// adds rows without raising it.
            /// </summary>
            internal event GeneratorsAddedEventHandler GeneratorsAdded;
            /// <summary>
            /// Raised only by RemoveSignalGenerators, with the IDs of the rows actually removed.
            /// </summary>
            internal event GeneratorsRemovedEventHandler GeneratorsRemoved;
            /// <summary>
            /// Raised by UpdateGeneratorsState; UpdateGeneratorFound changes the state column
            /// without raising it.
            /// </summary>
            internal event GeneratorsStateChangedHandler GeneratorsStateChanged;
            /// <summary>
            /// Raised by ActivateGenerators with only those IDs whose row flag really changed.
            /// </summary>
            internal event GeneratorsActivationChangedHandler GeneratorsActivationChanged;

            /// <summary>
            /// Replaces the rows by the given generators, which keep their IDs.
            /// </summary>
            internal void InitilizeDataTable(SignalGeneratorList sgList)
            {
                // Clear drops every row first, so a null list leaves the table empty.
                Clear();
                if (sgList != null)
                {
                    foreach (SignalGenerator generator in sgList)
                    {
                        // Unlike AddNewSignalGenerators, each generator keeps its own
                        // SignalGeneratorID and no GeneratorsAdded event is raised.
                        AddRow(generator);
                    }
                }
                // Marks the loaded rows as unchanged, so they form the table's base state rather
                // than pending additions.
                AcceptChanges();
            }

            /// <summary>
            /// Takes over the states the host reports and tells the listeners.
            /// </summary>
            internal void UpdateGeneratorsState(IList<StateInfo> generatorStates)
            {
                List<StateInfo> changed = new List<StateInfo>();
                foreach (StateInfo info in generatorStates)
                {
                    // States for IDs without a row are skipped and left out of the event.
                    GeneratorRow row = FindByUniqueGeneratorID(info.UniqueID);
                    if (row == null)
                    {
                        continue;
                    }
                    // The generator always takes the new state, even while the row shows NotFound;
                    // UpdateGeneratorFound later copies it into the column.
                    row.SignalGenerator.State = info.State;
                    // A row showing NotFound keeps that display until its symbol is reported
                    // found.
                    if (row.GeneratorState != SignalGeneratorState.NotFound)
                    {
                        row.GeneratorState = (int)info.State;
                    }
                    // Counted as changed whenever the row exists, even if the state equals the
                    // previous one.
                    changed.Add(info);
                }
                if (changed.Count > 0 && GeneratorsStateChanged != null)
                {
                    GeneratorsStateChanged(this, new StateEventArgs(changed));
                }
            }

            /// <summary>
            /// Marks the generator's symbol found.
            /// </summary>
            internal void UpdateGeneratorFound(int uniqueID)
            {
                GeneratorRow row = FindByUniqueGeneratorID(uniqueID);
                if (row == null)
                {
                    return;
                }
                row.SignalGenerator.Found = true;
                // Only a row still showing NotFound switches to the generator's stored state; a
                // row already showing a state keeps it. An unknown ID does nothing.
                if (row.GeneratorState == SignalGeneratorState.NotFound)
                {
                    row.GeneratorState = (int)row.SignalGenerator.State;
                }
            }

            /// <summary>
            /// Takes over the settings of a generator the host changed.
            /// </summary>
            internal GeneratorRow UpdateGeneratorSettings(int uniqueID, SignalGenerator sigGen)
            {
                GeneratorRow row = FindByUniqueGeneratorID(uniqueID);
                // With a null sigGen, the row is returned untouched; for an unknown ID the result
                // is null.
                if (row == null || sigGen == null)
                {
                    return row;
                }
                SignalGenerator generator = row.SignalGenerator;
                // The caller's object is given the row's ID before Update takes it over, so the
                // object passed to Update carries the row's key.
                sigGen.SignalGeneratorID = uniqueID;
                generator.Update(sigGen);
                // Sampling is copied here in addition to whatever Update takes over.
                generator.Sampling = sigGen.Sampling;
                // Refreshes the type, symbol and log file columns; Active and GeneratorState stay
                // as they were.
                FillRow(row, generator);
                return row;
            }

            /// <summary>
            /// Takes over the settings of a configuration dialog.
            /// </summary>
            internal GeneratorRow UpdateGeneratorSettings(int uniqueID, GeneratorType type, bool automaticStart, bool repetitive, long cycleTime, File file, bool sampling)
            {
                GeneratorRow row = FindByUniqueGeneratorID(uniqueID);
                if (row == null)
                {
                    // An unknown ID changes nothing and returns null.
                    return null;
                }
                SignalGenerator generator = row.SignalGenerator;
                generator.Type = type;
                generator.AutomaticStart = automaticStart;
                generator.Repetitive = repetitive;
                generator.CycleTime = cycleTime;
                // The generator stores the result of file.Clone() rather than the dialog's
                // instance; a null file clears it, which empties the Logfile column in FillRow.
                generator.File = (file != null) ? file.Clone() as File : null;
                generator.Sampling = sampling;
                // No event is raised for settings changes; callers get the refreshed row back.
                FillRow(row, generator);
                return row;
            }

            /// <summary>
            /// Sets the log file of a generator.
            /// </summary>
            internal void UpdateGeneratorLogFile(int uniqueID, File file)
            {
                GeneratorRow row = FindByUniqueGeneratorID(uniqueID);
                if (row == null)
                {
                    return;
                }
                // Unlike the dialog overload, the given File instance is stored as it is.
                row.SignalGenerator.File = file;
                // The Logfile column holds the file's ToString text, which GetGeneratorsByLogfile
                // compares against; no file gives an empty string.
                row.Logfile = (file != null) ? file.ToString() : "";
            }

            internal SignalGeneratorList GetAllGenerators()
            {
                // Includes every row, active or not, in table order.
                SignalGeneratorList list = new SignalGeneratorList(Rows.Count);
                foreach (GeneratorRow row in Rows)
                {
                    list.Add(row.SignalGenerator);
                }
                return list;
            }

            /// <summary>
            /// The generators of the given type that play the given file; inactive ones only with includeInactive.
            /// </summary>
            internal SignalGeneratorList GetGeneratorsByLogfile(File logFile, GeneratorType type, bool includeInactive)
            {
                SignalGeneratorList list = new SignalGeneratorList();
                // A null logFile becomes the empty string, so it matches the generators of that
                // type that have no file at all.
                string path = (logFile != null) ? logFile.ToString() : "";
                foreach (GeneratorRow row in Rows)
                {
                    // Type is compared as an int because FillRow stores the enum that way; with
                    // includeInactive false, rows whose Active is false are skipped, and paths
                    // differing only in letter case match.
                    if (row.GeneratorType == (int)type && (includeInactive || row.Active) &&
                        String.Equals(row.Logfile, path, StringComparison.OrdinalIgnoreCase))
                    {
                        list.Add(row.SignalGenerator);
                    }
                }
                return list;
            }

            internal GeneratorRow GetActiveGeneratorBySymbol(SymbolID symbol)
            {
                foreach (GeneratorRow row in Rows)
                {
                    // Returns the first active row in table order whose generator is on the
                    // symbol; inactive rows never match.
                    if (row.Active && row.SignalGenerator.Symbol.Equals(symbol))
                    {
                        return row;
                    }
                }
                return null;
            }

            internal bool ContainsActiveGeneratorBySymbol(SymbolID symbol)
            {
                return GetActiveGeneratorBySymbol(symbol) != null;
            }

            /// <summary>
            /// True when another generator than the given one is active on its symbol.
            /// </summary>
            internal bool ContainsActiveGeneratorBySymbol(SignalGenerator generator)
            {
                foreach (GeneratorRow row in Rows)
                {
                    // Comparing IDs keeps the generator from matching its own row, so only a
                    // second active generator on the same symbol counts.
                    if (row.Active && row.UniqueGeneratorID != generator.SignalGeneratorID && row.SignalGenerator.Symbol.Equals(generator.Symbol))
                    {
                        return true;
                    }
                }
                return false;
            }

            internal bool ContainsReplayLogfile(File logFile)
            {
                // Inactive replay generators count too.
                return GetGeneratorsByLogfile(logFile, GeneratorType.Replay, true).Count > 0;
            }

            internal IList<GeneratorRow> GetAllActiveSignals()
            {
                // Returns rows, not generators, in table order.
                List<GeneratorRow> rows = new List<GeneratorRow>();
                foreach (GeneratorRow row in Rows)
                {
                    if (row.Active)
                    {
                        rows.Add(row);
                    }
                }
                return rows;
            }

            /// <summary>
            /// The active log file generators whose symbol the host did not find.
            /// </summary>
            internal SignalGeneratorList GetNotFoundActiveLogfileGenerators()
            {
                SignalGeneratorList list = new SignalGeneratorList();
                foreach (GeneratorRow row in Rows)
                {
                    // Uses the generator's Found flag, not the GeneratorState column, and
                    // considers only Logfile and Replay types.
                    if (row.Active && !row.SignalGenerator.Found &&
                        (row.GeneratorType == (int)GeneratorType.Logfile || row.GeneratorType == (int)GeneratorType.Replay))
                    {
                        list.Add(row.SignalGenerator);
                    }
                }
                return list;
            }

            /// <summary>
            /// At measurement start no symbol counts as found until the host reports it.
            /// </summary>
            internal void InitializeGeneratorFound()
            {
                foreach (GeneratorRow row in Rows)
                {
                    // Only the flag is reset; the GeneratorState column keeps its value until the
                    // next state or found report.
                    row.SignalGenerator.Found = false;
                }
            }

            /// <summary>
            /// Adds rows for new generators; each gets the next free ID.
            /// </summary>
            internal IList<int> AddNewSignalGenerators(SignalGeneratorList sgList)
            {
                List<int> ids = new List<int>(sgList.Count);
                List<NewGeneratorInfo> infos = new List<NewGeneratorInfo>(sgList.Count);
                foreach (SignalGenerator generator in sgList)
                {
                    // Any ID already on the generator is overwritten. Because each row is added
                    // before the next NextID call, the IDs run consecutively: with rows 3 and 7
                    // present, two new generators get 8 and 9.
                    generator.SignalGeneratorID = NextID();
                    GeneratorRow row = AddRow(generator);
                    ids.Add(generator.SignalGeneratorID);
                    // The event info carries the Active value the row received from the generator.
                    infos.Add(new NewGeneratorInfo(generator.SignalGeneratorID, generator.State, generator.Symbol, row.Active));
                }
                if (infos.Count > 0 && GeneratorsAdded != null)
                {
                    GeneratorsAdded(this, new AddedEventArgs(infos));
                }
                // IDs are in the order of sgList; an empty list returns no IDs and raises no
                // event.
                return ids;
            }

            /// <summary>
            /// Adds an inactive copy of each row's generator; returns the source IDs with the copies' IDs.
            /// </summary>
            internal IDictionary<int, int> DuplicateSignalGenerators(IList<GeneratorRow> generatorRows)
            {
                Dictionary<int, int> duplicates = new Dictionary<int, int>();
                List<NewGeneratorInfo> infos = new List<NewGeneratorInfo>();
                foreach (GeneratorRow source in generatorRows)
                {
                    // The copy starts from the source generator's clone, then gets a fresh ID and
                    // is made inactive and Idle whatever the source's state.
                    SignalGenerator copy = source.SignalGenerator.Clone() as SignalGenerator;
                    copy.SignalGeneratorID = NextID();
                    copy.Active = false;
                    copy.State = GeneratorStatus.Idle;
                    AddRow(copy);
                    // Keys are source IDs, so each source row may appear only once in
                    // generatorRows; Dictionary.Add throws on a repeated key.
                    duplicates.Add(source.UniqueGeneratorID, copy.SignalGeneratorID);
                    // The copy is reported to listeners as inactive.
                    infos.Add(new NewGeneratorInfo(copy.SignalGeneratorID, copy.State, copy.Symbol, false));
                }
                if (infos.Count > 0 && GeneratorsAdded != null)
                {
                    GeneratorsAdded(this, new AddedEventArgs(infos));
                }
                return duplicates;
            }

            internal IList<int> RemoveSignalGenerators(IList<GeneratorRow> generatorRows)
            {
                List<int> removed = new List<int>();
                foreach (GeneratorRow row in generatorRows)
                {
                    // Null rows and rows already removed or deleted are skipped, so a row listed
                    // twice is removed and reported once.
                    if (row == null || row.RowState == System.Data.DataRowState.Detached || row.RowState == System.Data.DataRowState.Deleted)
                    {
                        continue;
                    }
                    removed.Add(row.UniqueGeneratorID);
                    // Rows.Remove takes the row out of the collection; if it held the highest ID,
                    // NextID can hand that ID out again.
                    Rows.Remove(row);
                }
                if (removed.Count > 0 && GeneratorsRemoved != null)
                {
                    GeneratorsRemoved(this, new RemovedEventArgs(removed));
                }
                return removed;
            }

            internal void ActivateGenerators(IList<GeneratorRow> generatorRows, bool activate)
            {
                List<int> changed = new List<int>();
                foreach (GeneratorRow row in generatorRows)
                {
                    // The generator always takes the flag, but the row column and the event only
                    // when it actually changes, so activating rows that are already active raises
                    // no event.
                    row.SignalGenerator.Active = activate;
                    if (row.Active != activate)
                    {
                        row.Active = activate;
                        changed.Add(row.UniqueGeneratorID);
                    }
                }
                if (changed.Count > 0 && GeneratorsActivationChanged != null)
                {
                    // One event carries all changed IDs together with the common activate value.
                    GeneratorsActivationChanged(this, new ActivationEventArgs(changed, activate));
                }
            }

            internal void ChangeSymbol(GeneratorRow generatorRow, SymbolID symbolID)
            {
                generatorRow.SignalGenerator.Symbol = symbolID;
                // Refills the row's columns from the generator; no event is raised.
                FillRow(generatorRow, generatorRow.SignalGenerator);
            }

            /// <summary>
            /// Points the replay generators of the old file at the new one.
            /// </summary>
            internal IList<GeneratorRow> ReplaceReplayLogfile(File oldFile, File newFile)
            {
                List<GeneratorRow> replaced = new List<GeneratorRow>();
                // Includes inactive replay generators. The list is built before any row changes,
                // so updating Logfile inside the loop does not change which generators are
                // visited.
                foreach (SignalGenerator generator in GetGeneratorsByLogfile(oldFile, GeneratorType.Replay, true))
                {
                    GeneratorRow row = FindByUniqueGeneratorID(generator.SignalGeneratorID);
                    // Each generator receives its own Clone of newFile, stored through the
                    // non-cloning UpdateGeneratorLogFile.
                    UpdateGeneratorLogFile(generator.SignalGeneratorID, newFile.Clone() as File);
                    replaced.Add(row);
                }
                return replaced;
            }

            private int NextID()
            {
                // Starts at 0, so an empty table hands out 1; gaps below the maximum are never
                // filled.
                int max = 0;
                foreach (GeneratorRow row in Rows)
                {
                    max = Math.Max(max, row.UniqueGeneratorID);
                }
                return max + 1;
            }

            private GeneratorRow AddRow(SignalGenerator generator)
            {
                GeneratorRow row = NewGeneratorRow();
                row.UniqueGeneratorID = generator.SignalGeneratorID;
                // Tag is what GeneratorRow.SignalGenerator returns; every later update goes
                // through this object.
                row.Tag = generator;
                FillRow(row, generator);
                // Active and GeneratorState are set here and by the update methods only, since
                // FillRow leaves them alone.
                row.Active = generator.Active;
                // A generator whose symbol is not yet found shows NotFound instead of its state.
                row.GeneratorState = generator.Found ? (int)generator.State : SignalGeneratorState.NotFound;
                AddGeneratorRow(row);
                return row;
            }

            private static void FillRow(GeneratorRow row, SignalGenerator generator)
            {
                // Null symbol texts become empty strings; enum values are stored as ints, which is
                // why lookups compare against casts like (int)type.
                SymbolID symbol = generator.Symbol;
                row.GeneratorType = (int)generator.Type;
                row.SymbolName = symbol.Name ?? "";
                row.SymbolType = (int)symbol.Type;
                row.Database = symbol.DatabaseName ?? "";
                row.Network = symbol.Network ?? "";
                row.Node = symbol.NodeName ?? "";
                row.Message = symbol.MessageName ?? "";
                row.Logfile = (generator.File != null) ? generator.File.ToString() : "";
            }
        }

        public partial class GeneratorRow
        {
            /// <summary>
            /// The generator of the row.
            /// </summary>
            public SignalGenerator SignalGenerator
            {
                // Null when Tag holds no SignalGenerator.
                get { return Tag as SignalGenerator; }
            }

            /// <summary>
            /// Rows are equal when their generators are on the same symbol.
            /// </summary>
            public override bool Equals(object obj)
            {
                GeneratorRow other = obj as GeneratorRow;
                // Rows without a generator, and arguments that are not rows, are equal only to the
                // same reference.
                if (other == null || SignalGenerator == null || other.SignalGenerator == null)
                {
                    return ReferenceEquals(this, obj);
                }
                // Rows for different generators on the same symbol count as equal.
                return SignalGenerator.Symbol.Equals(other.SignalGenerator.Symbol);
            }

            public override int GetHashCode()
            {
                // Hashes only the symbol name; rows without a generator or without a name all hash
                // to 0.
                return SignalGenerator != null && SignalGenerator.Symbol.Name != null ? SignalGenerator.Symbol.Name.GetHashCode() : 0;
            }
        }

        /// <summary>
        /// The model logic of the parse/verify table. Found: 0 not yet known, 1 found, 2 missing.
        /// </summary>
        public partial class ParseVerifyDataTable
        {
            /// <summary>
            /// Values of the Found column. A scan runs SetAllSignalsInLogfileToUnknown, then
            /// FoundExistingGenerator for each symbol met, then
            /// SetUnkwnonSignalsInLogfileToMissing, after which CheckAllSignalsFoundInLogfile gives
            /// the result.
            /// </summary>
            private const int cFoundUnknown = 0;
            private const int cFound = 1;
            private const int cMissing = 2;

            /// <summary>
            /// Adds a row for a generator found in the log file.
            /// </summary>
            internal void AddNewSignalGenerator(SignalGenerator generator)
            {
                // Rows added here get no UniqueGeneratorID, unlike those from
                // AddSignalGeneratorToVerify.
                AddRow(generator, cFound);
            }

            /// <summary>
            /// Adds a row for a generator whose symbol is to be looked for in the log file.
            /// </summary>
            internal void AddSignalGeneratorToVerify(SignalGenerator generator)
            {
                ParseVerifyRow row = NewParseVerifyRow();
                row.UniqueGeneratorID = generator.SignalGeneratorID;
                // A generator already marked found starts as found, otherwise as unknown.
                FillRow(row, generator, generator.Found ? cFound : cFoundUnknown);
                AddParseVerifyRow(row);
            }

            /// <summary>
            /// Marks the row of a generator whose symbol the log file holds found.
            /// </summary>
            internal void FoundExistingGenerator(SignalGenerator found)
            {
                foreach (ParseVerifyRow row in Rows)
                {
                    SignalGenerator generator = row.Tag as SignalGenerator;
                    // Every row on the symbol is marked, not only the first; both the generator's
                    // flag and the row's column are set.
                    if (generator != null && generator.Symbol.Equals(found.Symbol))
                    {
                        generator.Found = true;
                        row.Found = cFound;
                    }
                }
            }

            internal void SetAllSignalsInLogfileToUnknown()
            {
                foreach (ParseVerifyRow row in Rows)
                {
                    row.Found = cFoundUnknown;
                }
            }

            /// <summary>
            /// After a finished scan, the symbols not found are missing.
            /// </summary>
            internal void SetUnkwnonSignalsInLogfileToMissing()
            {
                foreach (ParseVerifyRow row in Rows)
                {
                    // Rows already found stay found, so a second call changes nothing.
                    if (row.Found == cFoundUnknown)
                    {
                        row.Found = cMissing;
                    }
                }
            }

            internal bool CheckAllSignalsFoundInLogfile()
            {
                foreach (ParseVerifyRow row in Rows)
                {
                    // Unknown and missing both count as not found; an empty table returns true.
                    if (row.Found != cFound)
                    {
                        return false;
                    }
                }
                return true;
            }

            private void AddRow(SignalGenerator generator, int found)
            {
                ParseVerifyRow row = NewParseVerifyRow();
                FillRow(row, generator, found);
                AddParseVerifyRow(row);
            }

            private static void FillRow(ParseVerifyRow row, SignalGenerator generator, int found)
            {
                SymbolID symbol = generator.Symbol;
                // Tag keeps the generator so FoundExistingGenerator can compare symbols.
                row.Tag = generator;
                row.Active = generator.Active;
                row.Found = found;
                row.SymbolName = symbol.Name ?? "";
                row.Database = symbol.DatabaseName ?? "";
                row.Network = symbol.Network ?? "";
                row.Node = symbol.NodeName ?? "";
                row.Message = symbol.MessageName ?? "";
            }
        }
    }
}
