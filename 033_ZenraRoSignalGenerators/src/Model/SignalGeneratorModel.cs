/*
 * Keeps the generator table of one shared dataset in step with the native generators reached
 * through CANoeServiceAdapter, and decides which user actions the current mode allows. Edits
 * follow one path: a Validate method checks for symbol conflicts and may ask the user, then
 * ModelData is changed and the matching adapter call is made. The many Is...Allowed checks combine
 * the adapter's mode flags (IsCANoePex, IsOnlineMode, IsMeasurementRunning) with each row's state,
 * type and symbol type. A lazily built singleton owns the dataset and hooks MeasurementStopped to
 * report active logfile generators whose symbols were not found. The static network-name flag,
 * when cleared, triggers deduplication of active rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.Data;

using JaldaNex.SignalGenerators;
using JaldaNex.SysVar.Signal;
using ZenraRo.SignalGenerators.Model.Can;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// The constructor is private, so Instance is the only way to reach the model and the single
    /// dataset it owns.
    /// </summary>
    internal class SignalGeneratorModel
    {
        #region Members

        /// <summary>
        /// Assigned only inside Instance, on first read, and never reset, so every caller shares
        /// one model and one generator table.
        /// </summary>
        private static SignalGeneratorModel sInstance = null;
        /// <summary>
        /// Backing value for IsNetworkNameNeeded; it starts false and should change only through
        /// that setter, so that deduplication and the change event both run.
        /// </summary>
        private static bool sNetworkNameNeeded = false;
        /// <summary>
        /// Dataset holding the generator table; ModelData hands out its Generator table, so every
        /// query and edit in this class works on this one instance.
        /// </summary>
        private SignalGeneratorData mSignalGeneratorData = new SignalGeneratorData();

        #endregion //Members

        #region Constructor

        private SignalGeneratorModel()
        {
            // Sets the DataSet name, which a DataSet uses as its root element name when written to
            // XML.
            mSignalGeneratorData.DataSetName = "SignalGeneratorData";
            // Runs once per process, since the constructor is reached only through Instance, so
            // the logfile symbol check is attached to measurement stop exactly once.
            CANoeServiceAdapter.MeasurementStopped += OnMeasurementStopped;
        }

        #endregion //Constructor

        #region Events

        /// <summary>
        /// Raised by the IsNetworkNameNeeded setter only when the flag's value really changes; the
        /// sender is the singleton.
        /// </summary>
        internal event EventHandler NetworkNameNeededChanged;

        #endregion //Events

        #region Properties

        /// <summary>
        /// Static members such as the IsNetworkNameNeeded setter also go through this getter, so
        /// using them can create the model and subscribe it to measurement stop.
        /// </summary>
        internal static SignalGeneratorModel Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new SignalGeneratorModel();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// All table work goes through this property, so the row queries and edits below always hit
        /// the same Generator table of the owned dataset.
        /// </summary>
        internal SignalGeneratorData.GeneratorDataTable ModelData
        {
            get
            {
                return mSignalGeneratorData.Generator;
            }
        }

        internal static bool IsNetworkNameNeeded
        {
            get
            {
                return sNetworkNameNeeded;
            }
            set
            {
                // The old value is kept so the event fires only on a real change: setting false
                // while it is already false deduplicates again but raises no event.
                bool networkNameNeeded = sNetworkNameNeeded;
                sNetworkNameNeeded = value;
                // Deduplication runs on every assignment of false, whether or not the value
                // changed; assigning true leaves the active rows as they are.
                if(!sNetworkNameNeeded)
                {
                    Instance.DeactivateDuplicates();
                }
                if(networkNameNeeded != sNetworkNameNeeded)
                {
                    Instance.OnRaiseNetworkNameNeededChanged(new EventArgs());
                }                
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Delegates to the table's InitializeGeneratorFound; the model keeps no state of its own
        /// for this step.
        /// </summary>
        internal void MeasurementInit()
        {
            this.ModelData.InitializeGeneratorFound();
        }
        internal int AddNewGeneratorForSymbol(SymbolID symbol)
        {
            // Each failure path returns 0: adding not allowed, null symbol, no default generator
            // from the adapter, or validation that does not yield exactly one new ID.
            int index = 0;
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (!IsAddGeneratorAllowed())
            {
                return index;
            }

            if (null == symbol)
            {
                return index;
            }

            SignalGenerator signalGenerator = CANoeServiceAdapter.CreateDefaultGenerator(symbol);
            if (signalGenerator == null)
            {
                return index;
            }
            // Wrapping the single generator in a one-element list sends it through the same
            // validation and add path as bulk adds.
            SignalGeneratorList sgList = new SignalGeneratorList(1);
            sgList.Add(signalGenerator);
            IList<int> integers = AddValidatedNewGenerators(sgList);
            if (integers.Count == 1)
            {
                // Exactly one ID is expected for one generator; an empty result (rejected by the
                // user) keeps the index at 0.
                index = integers[0];
            }
            return index;
        }

        /// <summary>
        /// Validation may ask the user, may deactivate existing rows and sets Active on the entries
        /// of sgList before they are added; a rejection yields an empty list, not null.
        /// </summary>
        internal IList<int> AddValidatedNewGenerators(SignalGeneratorList sgList)
        {
            if (ValidateSymbolSelection(sgList))
            {
                return AddNewGenerators(sgList);
            }
            else
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// This method adds generator rows to the ModelData 
        /// and to SignalGenerator in the native part.
        /// </summary>
        /// <param name="sgList">the list of signal generators</param>
        /// <returns>the list of the ids of the new added generators</returns>
        internal IList<int> AddNewGenerators(SignalGeneratorList sgList)
        {
            // Empty input skips both the table and the adapter and returns an empty list.
            IList<int> sgIDs = new List<int>(sgList.Count);
            if (sgList.Count > 0)
            {
                // Rows are added to the table before the native generators are created, and the
                // returned IDs are the ones the table assigned.
                sgIDs = this.ModelData.AddNewSignalGenerators(sgList);    
                CANoeServiceAdapter.AddGenerators(sgList);
            }
            return sgIDs;
        }

        /// <summary>
        /// Changes the symbol of the generator
        /// </summary>
        /// <param name="generatorRow">the row to change</param>
        /// <param name="symbolID">the new symbol</param>
        internal void ChangeSymbol(SignalGeneratorData.GeneratorRow generatorRow, SymbolID symbolID)
        {
            // On rejection neither the row nor the native generator changes; accepting may already
            // have deactivated one row.
            if (ValidateSymbolSelection(generatorRow, symbolID))
            {
                this.ModelData.ChangeSymbol(generatorRow, symbolID);
                // The row's Tag is read after the table applied the new symbol, so the native sync
                // sees the updated generator; a null Tag leaves the native side untouched.
                SignalGenerator sg = (SignalGenerator)generatorRow.Tag;
                if (sg != null)
                {
                    CANoeServiceAdapter.UpdateGeneratorSettings(sg);
                }
            }
        }

        /// <summary>
        /// Duplicates the generators.
        /// </summary>
        /// <param name="generatorRows">the rows to duplicate</param>
        /// <returns>the dictionary of created ids pairs: key - old id, value - new id</returns>
        internal IDictionary<int, int> DuplicateGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            // Null or empty input returns null rather than an empty dictionary, so callers must
            // check before using the result.
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return null;
            }
            // The table creates the copies first and reports old-to-new ID pairs, which the
            // adapter then uses to duplicate the native generators.
            IDictionary<int, int> duplicates = this.ModelData.DuplicateSignalGenerators(generatorRows);
            CANoeServiceAdapter.DuplicateGenerators(duplicates);
            return duplicates;
        }

        /// <summary>
        /// Removes the generators.
        /// </summary>
        /// <param name="generatorRows">the rows to remove</param>
        internal void RemoveGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return;
            }
            // Only the IDs the table reports as removed are sent to the adapter, one call per ID.
            IList<int> removedGeneratorIDs = this.ModelData.RemoveSignalGenerators(generatorRows);
            foreach (int generatorID in removedGeneratorIDs)
            {
                CANoeServiceAdapter.RemoveGenerator(generatorID);
            }
        }

        /// <summary>
        /// Writes the changes to the corresponding native generator.
        /// </summary>
        /// <param name="generatorRow">the row of the generator</param>
        internal static void SynchronizeNativeGeneratorSettings(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // Null rows are ignored, which lets callers pass the result of a table lookup straight
            // in.
            if (null == generatorRow)
            {
                return;
            }
            CANoeServiceAdapter.UpdateGeneratorSettings(generatorRow.SignalGenerator);
        }

        internal void ActivateGenerator(SignalGeneratorData.GeneratorRow generatorRow, bool activate)
        {
            // Wraps the single row in a list so it shares the native-then-table activation path of
            // ActivateGenerators.
            List<SignalGeneratorData.GeneratorRow> list = new List<SignalGeneratorData.GeneratorRow>(1);
            list.Add(generatorRow);
            ActivateGenerators(list, activate);
        }

        internal void ActivateGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows, bool activate)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return;
            }
            
            // Native activation is requested row by row first, then the table is updated in one
            // call; both use the same activate flag.
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                CANoeServiceAdapter.ActivateGenerator(row.UniqueGeneratorID, activate);
            }
            this.ModelData.ActivateGenerators(generatorRows, activate);
        }

        /// <param name="generatorRows">the rows to modify</param>
        /// <remarks>
        /// If a simulated or a monitored symbol is selected for the generator(s), only 1 of its generators can be active. 
        /// Other generator becomes active, the user has to confirm the changes. In this case this second generator will 
        /// become inactive.
        /// </remarks>
        internal IList<SignalGeneratorData.GeneratorRow> ValidateSymbolGeneratorActivation(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            // Collects rows that need no confirmation: rows already active and rows whose symbol
            // has no active generator in the table.
            IList<SignalGeneratorData.GeneratorRow> filtered = new List<SignalGeneratorData.GeneratorRow>();
            // During a measurement, or for null or empty input, an empty list is returned, so no
            // row passes.
            if (null == generatorRows || generatorRows.Count == 0 || CANoeServiceAdapter.IsMeasurementRunning)
            {
                return filtered;
            }

            List<SignalGeneratorData.GeneratorRow> activeGenerators = new List<SignalGeneratorData.GeneratorRow>();
            StringBuilder sb = new StringBuilder();
            foreach (SignalGeneratorData.GeneratorRow gr in generatorRows)
            {
                SignalGenerator sg = gr.SignalGenerator;

                // A row conflicts only when it is inactive and the table already holds an active
                // generator for it; that holder is gathered for possible deactivation.
                if (!gr.Active && ModelData.ContainsActiveGeneratorBySymbol(sg))
                {
                    sb.Append('\t');
                    sb.Append('\'');
                    sb.Append(sg.ToString());
                    sb.Append("'\n");

                    activeGenerators.Add(ModelData.GetActiveGeneratorBySymbol(sg.Symbol));
                }
                else
                {
                    filtered.Add(gr);
                }
            }

            // With no conflicts the caller's own list is returned, not the filtered copy.
            if (activeGenerators.Count == 0)
            {
                return generatorRows;
            }

            string textMessage = String.Format(Properties.Resources.AddSymbolError4, sb.ToString());
            // Example: row A conflicts and row B does not; Yes returns A and B after switching off
            // A's holder, No returns only B, any other answer returns nothing.
            DialogResult result = SignalGeneratorMessages.ShowQuestionMessage(textMessage);
            if (DialogResult.Yes == result)
            {
                // The holders are switched off first so that every requested row can become active
                // without leaving two active generators for one symbol.
                ActivateGenerators(activeGenerators, false);
                return generatorRows;
            }
            else if (DialogResult.No != result)
            {
                filtered.Clear();
            }

            return filtered;
        }

        /// <summary>
        /// Returns true only when the single row survives validation; null gives false without
        /// asking.
        /// </summary>
        internal bool ValidateSymbolGeneratorActivation(SignalGeneratorData.GeneratorRow generatorRow)
        {
            if (generatorRow == null)
            {
                return false;
            }
            List<SignalGeneratorData.GeneratorRow> list = new List<SignalGeneratorData.GeneratorRow>(1);
            list.Add(generatorRow);
            return (ValidateSymbolGeneratorActivation(list).Count == 1);
        }

        internal void CommonGeneratorSettings(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (generatorRows == null || generatorRows.Count == 0)
            {
                return;
            }

            // The dialog edits clones, so the rows and native generators stay untouched when it is
            // cancelled.
            SignalGeneratorList gens = new SignalGeneratorList();
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                gens.Add(row.SignalGenerator.Clone() as SignalGenerator);
            }

            // Every row adds one clone, so this is reached empty only if each Clone result failed
            // the cast to SignalGenerator.
            if (gens.Count == 0)
            {
                return;
            }

            // Activation is offered in the dialog only when IsActivateAllowed accepts the whole
            // selection.
            bool allowActivation = IsActivateAllowed(generatorRows);
            if (!SignalGeneratorDialogs.ShowCommonConfigDialog(gens, allowActivation))
            {
                return;
            }

            IList<SignalGeneratorData.GeneratorRow> activatedGenerators = new List<SignalGeneratorData.GeneratorRow>();
            IList<SignalGeneratorData.GeneratorRow> deactivatedGenerators = new List<SignalGeneratorData.GeneratorRow>();
            SignalGeneratorData.GeneratorRow gr;

            // Each edited clone is matched to its row by ID, and only rows whose Active value
            // differs are split into activations and deactivations.
            foreach (SignalGenerator sg in gens)
            {
                gr = ModelData.FindByUniqueGeneratorID(sg.SignalGeneratorID);
                if (gr != null)
                {
                    if (gr.Active != sg.Active)
                    {
                        if (sg.Active)
                        {
                            activatedGenerators.Add(gr);
                        }
                        else
                        {
                            deactivatedGenerators.Add(gr);
                        }
                    }
                }
            }
            // Deactivations run before the activation check, so rows switched off in the dialog no
            // longer count as active holders of a symbol when the activations are validated.
            ActivateGenerators(deactivatedGenerators, false);
            // The user's answer may shrink the list of rows to activate, or empty it.
            activatedGenerators = ValidateSymbolGeneratorActivation(activatedGenerators);
            ActivateGenerators(activatedGenerators, true);

            SignalGeneratorData.GeneratorRow sgRow;
            // Settings are written back for every clone, changed or not, and each updated row is
            // then pushed to its native generator; a null row is skipped by the sync.
            foreach (SignalGenerator sg in gens)
            {
                sgRow = ModelData.UpdateGeneratorSettings(sg.SignalGeneratorID, sg.Type, sg.AutomaticStart, sg.Repetitive, sg.CycleTime, sg.File, sg.Sampling);
                SynchronizeNativeGeneratorSettings(sgRow);
            }
        }

        internal bool IsChangeTypeToUDAllowed(SignalGeneratorList generators)
        {
            SignalGeneratorList existingGenerators = ModelData.GetAllGenerators();
            int replacedGeneratorsCount = 0;
            int udGeneratorCount = 0;
            // Counts the existing MessageUserDefined generators and how many candidates are
            // already among them, so those are not counted twice.
            foreach (SignalGenerator existingGenerator in existingGenerators)
            {
                if (existingGenerator.Type == GeneratorType.MessageUserDefined)
                {
                    udGeneratorCount++;
                    foreach (SignalGenerator newGenerator in generators)
                    {
                        if (newGenerator.SignalGeneratorID == existingGenerator.SignalGeneratorID)
                        {
                            replacedGeneratorsCount++;
                        }
                    }
                }

            }
            // Example with a limit of 20: 19 existing UD generators and 2 candidates, one of them
            // already UD, give 19 + 2 - 1 = 20, which is allowed; 21 is not.
            int resultUDGeneratorsCount = udGeneratorCount + generators.Count - replacedGeneratorsCount;
            if (resultUDGeneratorsCount > GetMaximalUDGeneratorsNumber())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// genRow is read without a null check, so callers must pass a row.
        /// </summary>
        internal bool IsChangeTypeToUDAllowed(SignalGeneratorData.GeneratorRow genRow)
        {
            SignalGeneratorList singleGenerator = new SignalGeneratorList();
            singleGenerator.Add(genRow.SignalGenerator);

            return this.IsChangeTypeToUDAllowed(singleGenerator);
        }

        /// <summary>
        /// Exceeded means strictly more than the limit; a count equal to the limit is not reported.
        /// </summary>
        internal bool IsMaxNumberUDGeneratorsExceeded()
        {
            SignalGeneratorList setupedGenerators = ModelData.GetAllGenerators();
            int generatorCount = 0;
            foreach (SignalGenerator generator in setupedGenerators)
            {
                if (generator.Type == GeneratorType.MessageUserDefined)
                {
                    generatorCount++;
                }
            }
            if (generatorCount > GetMaximalUDGeneratorsNumber())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Reads the limit from the ini section SignalGenerators, key MaximalUDGeneratorsNumber,
        /// with 20 when the adapter supplies no value.
        /// </summary>
        internal int GetMaximalUDGeneratorsNumber()
        {
            //SG_RS_28 - Introduce a new CNxx.ini file parameter "MaximalUDGeneratorsNumber" - TestCase 2
            return CANoeServiceAdapter.GetIniParameter("SignalGenerators", "MaximalUDGeneratorsNumber", 20);
        }

        internal static void ChangeGeneratorType(SignalGeneratorData.GeneratorRow generatorRow)
        {
            if (null == generatorRow)
            {
                return;
            }
            SignalGenerator signalGenerator = generatorRow.SignalGenerator;
            // The row's integer type is cast onto the generator, so the row must already hold the
            // new type before this is called.
            signalGenerator.Type = (GeneratorType)generatorRow.GeneratorType;
            // Logfile forces a single automatic run; every other type only gets Repetitive reset
            // to true and keeps its AutomaticStart.
            if ((int)GeneratorType.Logfile == generatorRow.GeneratorType)
            {
                signalGenerator.Repetitive = false;
                signalGenerator.AutomaticStart = true;
            }
            else
            {
                signalGenerator.Repetitive = true;
            }

            SynchronizeNativeGeneratorSettings(generatorRow);
        }

        internal static void StartStopGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return;
            }
            // All IDs go to the adapter in one call, in the order of the rows.
            IList<int> ids = new List<int>();
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                ids.Add(row.UniqueGeneratorID);
            }
            CANoeServiceAdapter.StartStopGenerators(ids);
        }

        internal static void PauseContinueGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return;
            }
            // As with start/stop, the whole selection is passed to the adapter as one list of IDs.
            IList<int> ids = new List<int>();
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                ids.Add(row.UniqueGeneratorID);
            }
            CANoeServiceAdapter.PauseContinueGenerators(ids);
        }

        internal static bool IsAddGeneratorAllowed()
        {
            // SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex ||!CANoeServiceAdapter.IsOnlineMode || CANoeServiceAdapter.IsMeasurementRunning)
            {
                return false;
            }

            return true;
        }

        internal static bool IsDuplicateAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // Besides the mode checks, a row whose generator state is NotFound cannot be
            // duplicated.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRow || !CANoeServiceAdapter.IsOnlineMode || SignalGeneratorState.NotFound == generatorRow.GeneratorState || CANoeServiceAdapter.IsMeasurementRunning)
            {
                return false;
            }
            return true;
        }

        internal static bool IsDuplicateAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return false;
            }
            // Every row must pass on its own; the first refusal ends the check, and a null or
            // empty list is refused.
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                if (!IsDuplicateAllowed(row))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool IsGeneratorConfigAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // Mode and row checks come first; a missing generator can never be configured.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRow || !CANoeServiceAdapter.IsOnlineMode || SignalGeneratorState.NotFound == generatorRow.GeneratorState)
            {
                return false;
            }
            // During a measurement only inactive generators of types other than Logfile and
            // MessageUserDefined may be configured.
            if (CANoeServiceAdapter.IsMeasurementRunning)
            {
                if ((int)GeneratorType.Logfile == generatorRow.GeneratorType ||
                    (int)GeneratorType.MessageUserDefined == generatorRow.GeneratorType ||
                    SignalGeneratorState.Inactive != generatorRow.GeneratorState)
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool IsGeneratorConfigAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (null == generatorRows || generatorRows.Count == 0)
            {
                return false;
            }
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                if (!IsGeneratorConfigAllowed(row))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool IsGeneratorRemoveAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRows || generatorRows.Count == 0 || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }
            // Outside a measurement any selection may be removed; during one, a single running or
            // paused row blocks the whole selection.
            if (!CANoeServiceAdapter.IsMeasurementRunning)
            {
                return true;
            }
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                if (SignalGeneratorState.Running == row.GeneratorState || SignalGeneratorState.Paused == row.GeneratorState)
                {
                    return false;
                }

            }
            return true;
        }

        internal static bool IsGeneratorRemoveAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // The single row is wrapped in a list, so the rules of the list version apply to it
            // unchanged.
            IList<SignalGeneratorData.GeneratorRow> generatorRows = new List<SignalGeneratorData.GeneratorRow>(1);
            generatorRows.Add(generatorRow);

            return SignalGeneratorModel.IsGeneratorRemoveAllowed(generatorRows);
        }

        internal static bool IsPauseContinueAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRows || generatorRows.Count == 0 || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }
            // -1 marks that no state has been seen yet; every later row must match the first row's
            // state, so one Running and one Paused row give false.
            int last = -1;
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                if (!IsPauseContinueAllowed(row))
                {
                    return false;
                }

                if (last == -1)
                {
                    last = row.GeneratorState;
                }
                else
                {
                    //if the states are different, ContinuePause is disallowed
                    if (last != row.GeneratorState)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        internal static bool IsPauseContinueAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex ||
                !CANoeServiceAdapter.IsMeasurementRunning ||
                null == generatorRow ||
                !CANoeServiceAdapter.IsOnlineMode ||
                !generatorRow.Active ||
                (int)GeneratorType.Logfile == generatorRow.GeneratorType ||
                (int)GeneratorType.MessageLogfile == generatorRow.GeneratorType ||
                (SignalGeneratorState.Running != generatorRow.GeneratorState && SignalGeneratorState.Paused != generatorRow.GeneratorState))
            {
                return false;
            }
            return true;
        }

        internal static bool IsStartStopAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRows || generatorRows.Count == 0 || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }
            // As for pause/continue, the rows must all share one state, so a mix of Inactive and
            // Running rows is refused.
            int last = -1;
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                if (!IsStartStopAllowed(row))
                {
                    return false;
                }

                if (last == -1)
                {
                    last = row.GeneratorState;
                }
                else
                {
                    //if the states of the generators are different, the Start Stop is not allowed
                    if (last != row.GeneratorState)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        internal static bool IsStartStopAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            //SG_RS_29 - The feature shall not be available for CANoe.EtherCAT.
            if (CANoeServiceAdapter.IsCANoePex || !CANoeServiceAdapter.IsOnlineMode || !CANoeServiceAdapter.IsMeasurementRunning || null == generatorRow)
            {
                return false;
            }
            // Start/Stop is offered for an inactive, running or paused state, so a running
            // generator can be stopped through the shared toggle.
            if (!generatorRow.Active ||
                (int)GeneratorType.Logfile == generatorRow.GeneratorType ||
                (int)GeneratorType.MessageLogfile == generatorRow.GeneratorType ||
                (SignalGeneratorState.Inactive != generatorRow.GeneratorState && SignalGeneratorState.Paused != generatorRow.GeneratorState && SignalGeneratorState.Running != generatorRow.GeneratorState))
            {
                return false;
            }
            return true;
        }

        internal static bool IsGeneratorTypeChangeAllowed(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // Type changes are allowed only outside a measurement and only for rows in state
            // Inactive.
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRow || !CANoeServiceAdapter.IsOnlineMode || CANoeServiceAdapter.IsMeasurementRunning)
            {
                return false;
            }
            if (SignalGeneratorState.Inactive == generatorRow.GeneratorState)
            {
                return true;
            }
            return false;
        }

        internal static bool IsAddReplayFileAllowed()
        {
            // Depends only on the mode flags, not on any row.
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }
            return true;
        }

        internal static bool IsDeactivateAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || null == generatorRows || generatorRows.Count == 0 || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }
            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                // A row that was not found or whose symbol type is VAR blocks the whole selection.
                if (SignalGeneratorState.NotFound == row.GeneratorState || SymbolTypeID.VAR == row.SymbolType)
                {
                    return false;
                }

            }
            return true;
        }

        internal static bool IsActivateAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || null == generatorRows || generatorRows.Count == 0 || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            foreach (SignalGeneratorData.GeneratorRow row in generatorRows)
            {
                // The same refusals as for deactivation apply to each row before the pairwise
                // check.
                if (SignalGeneratorState.NotFound == row.GeneratorState || SymbolTypeID.VAR == row.SymbolType)
                {
                    return false;
                }

                //SG_RS_25 - If one simulated symbol or monitored symbol is selected for a group of signals then deactivating one single generator for one signal can not be performed - TestCase 2,3
                //SG_RS_25 - If there is one symbol with at least 2 generators and the generators are selected then "Activate"/"Deactivate" can not be performed - TestCase 1
                foreach (SignalGeneratorData.GeneratorRow nextGeneratorRow in generatorRows)
                {
                    // ReferenceEquals skips the row itself, so a row fails only against another
                    // selected row that compares equal; each pair is compared twice.
                    if (!Object.ReferenceEquals(nextGeneratorRow, row) && row.Equals(nextGeneratorRow))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        internal static bool IsGeneratorValid(SignalGeneratorData.GeneratorRow generatorRow)
        {
            // Valid means present and not in state NotFound; mode flags are not consulted.
            if (null == generatorRow || SignalGeneratorState.NotFound == generatorRow.GeneratorState)
            {
                return false;
            }
            return true;
        }

        internal static bool IsChangeSymbolAllowed(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            // Symbol changes work on exactly one selected row; zero or several rows are refused.
            if (null == generatorRows || generatorRows.Count != 1)
            {
                return false;
            }

            SignalGeneratorData.GeneratorRow generatorRow = generatorRows[0];
            if (CANoeServiceAdapter.IsCANoePex || null == generatorRow || !CANoeServiceAdapter.IsOnlineMode || SignalGeneratorState.NotFound == generatorRow.GeneratorState || CANoeServiceAdapter.IsMeasurementRunning)
            {
                return false;
            }
            return true;
            
        }

        private void OnMeasurementStopped(object sender, EventArgs e)
        {
            // Runs after every measurement stop, once the native side has finished.
            ValidateSymbolsInLogfile();
        }


        private void ValidateSymbolsInLogfile()
        {
            // Only online mode reports anything; otherwise the check is skipped.
            if (!CANoeServiceAdapter.IsOnlineMode)
            {
                return;
            }

            // An empty result ends the check without writing any message.
            SignalGeneratorList list = ModelData.GetNotFoundActiveLogfileGenerators();
            if (list.Count == 0)
            {
                return;
            }

            string symbolsNames = "";

            // For all symbols in logfiles but not in the databases
            foreach (SignalGenerator generator in list)
            {
                // Each generator adds a line break followed by its name in single quotes, building
                // one string for the message.
                symbolsNames = symbolsNames + "\n'" + generator.ToString() + "'";
            }

            // The joined names are passed as the only argument of the message written to the write
            // window.
            SignalGeneratorMessages.WriteMessageToWriteWindow(1,
                new string[] { symbolsNames });
        }

        /// <summary>
        /// Checks if a generator with active state exists for the symbol that is added/replaced.
        /// The question is asked and the generators that have to be deactiavted will be collected
        /// in a list. 
        /// </summary>
        /// <param name="sgListToValidate">the list of the generators to add to</param>
        internal bool ValidateSymbolSelection(SignalGeneratorList sgListToValidate)
        {            
            StringBuilder symbolsStrBuilder = new StringBuilder();
            SignalGeneratorList activeSymbols = new SignalGeneratorList();
            List<SignalGeneratorData.GeneratorRow> rowsToDeactivate = new List<SignalGeneratorData.GeneratorRow>();

            // For all symbol generators that are to add
            foreach (SignalGenerator sg in sgListToValidate)
            {
                // Check if the generator is already exists and is active
                if (ModelData.ContainsActiveGeneratorBySymbol(sg.Symbol))
                {
                    // If it exists and is active then create a list of active symbols
                    symbolsStrBuilder.Append('\t');
                    symbolsStrBuilder.Append('\'');
                    symbolsStrBuilder.Append(sg.ToString());
                    symbolsStrBuilder.Append("'\n");
                    activeSymbols.Add(sg);
                    // The active holder row is kept for a Yes answer; a null lookup simply adds no
                    // row.
                    SignalGeneratorData.GeneratorRow row = ModelData.GetActiveGeneratorBySymbol(sg.Symbol);
                    if (row != null)
                    {
                        rowsToDeactivate.Add(row);
                    }

                }                
                // Active is set on every candidate here: true outside a measurement, false during
                // one; conflicting candidates may be cleared again below.
                sg.Active = !(CANoeServiceAdapter.IsMeasurementRunning);
            }

            // Without conflicts the candidates are accepted with the Active value just set.
            if (activeSymbols.Count == 0)
            {
                return true;
            }

            string textMessage;
            // During a measurement only a confirmation is asked and no row is changed; the
            // candidates are already inactive.
            if (CANoeServiceAdapter.IsMeasurementRunning)
            {
                //SG_RS_25 - If symbol with generator in state "Active" is configured during measurement, a message window indicates that a duplication occured - TestCase 5
                textMessage = String.Format(Properties.Resources.AddSymbolError5, symbolsStrBuilder.ToString());
                if (SignalGeneratorMessages.ShowConfirmMessage(textMessage) != DialogResult.OK)
                {
                    return false;
                }
                return true;
            }
            else
            {
                // SG_RS_25 - If a user attempts to select a symbol for a generator and the symbol is already selected for another generator which is in state "Active" a message appears. 
                // The question "Shall all generators of these symbols be deactivated?" indicates that some generator scan get activate / deactivate during replace.
                // If the question is answered with "Yes", then all generators of the symbols that were selected, become inactive - TestCase 1
                textMessage = String.Format(Properties.Resources.AddSymbolError4, symbolsStrBuilder.ToString());
                DialogResult result = SignalGeneratorMessages.ShowQuestionMessage(textMessage);

                // No keeps the existing active generators and adds the conflicting candidates as
                // inactive; candidates without a conflict stay active.
                if (result == DialogResult.No)
                {
                    foreach (SignalGenerator sg in activeSymbols)
                    {
                        // create list of symbol generators that can not be activated
                        // the generators which are overwritten are deactivated
                        sg.Active = false;
                    }
                    return true;
                }
                else if (result == DialogResult.Yes)
                {
                    // deactivate generators
                    ActivateGenerators(rowsToDeactivate, false);
                    return true;
                }
            }

            // Any other answer, such as Cancel, rejects the whole add.
            return false;
        }

        /// <summary>
        /// Checks if symbol generators can be added to the ModelData
        /// </summary>
        /// <param name="generatorRow">the generator row to add</param>
        /// <param name="symbolID">the new symbol to add</param>
        /// <returns>true if possible, false otherwise</returns>
        private bool ValidateSymbolSelection(SignalGeneratorData.GeneratorRow generatorRow, SymbolID symbolID)
        {
            // There is nothing to ask unless the edited row is active and the new symbol already
            // has an active generator.
            if (!(generatorRow.Active && ModelData.ContainsActiveGeneratorBySymbol(symbolID)))
            {
                return true;
            }

            StringBuilder symbolsStrBuilder = new StringBuilder();
            symbolsStrBuilder.Append('\t');
            symbolsStrBuilder.Append('\'');
            symbolsStrBuilder.Append(symbolID.ToString());
            symbolsStrBuilder.Append("'\n");
            string textMessage = String.Format(Properties.Resources.AddSymbolError4, symbolsStrBuilder.ToString());
            
            // The current active holder of the symbol is what a Yes answer deactivates.
            SignalGeneratorData.GeneratorRow rowToReplace = ModelData.GetActiveGeneratorBySymbol(symbolID);
            
            IList<SignalGeneratorData.GeneratorRow> rowsToDeactivate = new List<SignalGeneratorData.GeneratorRow>();
            DialogResult result = SignalGeneratorMessages.ShowQuestionMessage(textMessage);

            // No deactivates the edited row and lets the change proceed; Yes deactivates the
            // holder; any other answer returns false with nothing changed.
            if (result == DialogResult.No)
            {
                rowsToDeactivate.Add(generatorRow);
            }
            else if (result == DialogResult.Yes)
            {                
                rowsToDeactivate.Add(rowToReplace);
            }
            if (rowsToDeactivate.Count == 0)
            {
                return false;
            }

            ActivateGenerators(rowsToDeactivate, false);
            return true;
        }

        internal SignalGeneratorList ValidateLogfileSymbolSelection(File logFile, SignalGeneratorList sgListToValidate)
        {
            SignalGeneratorList filteredList = new SignalGeneratorList(sgListToValidate.Count);
            
            // Looks up the MessageLogfile generators already built for this log file, to filter
            // out repeats.
            SignalGeneratorList existingGens = ModelData.GetGeneratorsByLogfile(logFile, GeneratorType.MessageLogfile, false);
            // With no existing generators for this file the input list itself is returned, not a
            // copy.
            if (existingGens.Count == 0)
            {
                filteredList = sgListToValidate;
            }
            else
            {
                foreach (SignalGenerator gen in sgListToValidate)
                {      
                    // Candidates whose symbol already has a generator for this file are dropped;
                    // the others keep their order.
                    if(!existingGens.ContainsSymbol(gen.Symbol, false)) 
                    {
                        filteredList.Add(gen);
                    }
                }
            }
            return filteredList;
        }

        /// <summary>
        /// Sets the value Active = false for all rows that have duplicates as active.
        /// </summary>
        private void DeactivateDuplicates()
        {
            //SG_RS_25 - When the unique network name setting is changed, the duplicates must be recalculated, so that "Active-Duplication" state only indicates generators on the same network
            IList<SignalGeneratorData.GeneratorRow> activeRows = this.ModelData.GetAllActiveSignals();
            IList<SignalGeneratorData.GeneratorRow> rowsToDeactivate = new List<SignalGeneratorData.GeneratorRow>();
            // Example with three equal active rows A, B, C: A pairs with B and is queued, B skips
            // A and pairs with C, C finds only queued partners, so only C stays active.
            foreach (SignalGeneratorData.GeneratorRow r1 in activeRows)
            {
                foreach (SignalGeneratorData.GeneratorRow r2 in activeRows)
                {
                    // Rows already queued are skipped as partners, so the last row of each equal
                    // group finds no partner and keeps one generator active.
                    if (!Object.ReferenceEquals(r2, r1) && !rowsToDeactivate.Contains(r2))
                    {
                        //compare active rows with active rows
                        if (r1.Equals(r2))
                        {
                            rowsToDeactivate.Add(r1);                            
                            break;
                        }
                    }
                }
            }
            // The queued rows are switched off natively and in the table through the same path as
            // a user deactivation.
            ActivateGenerators(rowsToDeactivate, false);
        }

        private void OnRaiseNetworkNameNeededChanged(EventArgs e)
        {
            // The null check avoids an exception when no handler is subscribed.
            if (NetworkNameNeededChanged != null)
            {
                NetworkNameNeededChanged(this, e);
            }
        }

        #endregion //Methods
    }
}
