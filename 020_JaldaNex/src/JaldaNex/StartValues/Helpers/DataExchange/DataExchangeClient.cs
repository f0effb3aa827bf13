using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.StartValues.Model;
using JaldaNex.ValueObjects;
using Vector.COMdbLib;

namespace JaldaNex.StartValues.Helpers.DataExchange
{
    /// <summary>
    /// Data exchange client implementation for start values
    /// </summary>
    internal class DataExchangeClient : IDataExchangeClient
    {
        private readonly StartValuesController mController;

        private readonly StartValuesModel mModel;

        /// <summary>
        /// Entries collected for the current drop, in processing order; groups and start values
        /// share this list.
        /// </summary>
        private List<StartValueBaseDataExchange> mDropList = new List<StartValueBaseDataExchange>();
        /// <summary>
        /// Becomes true once a signal or SOME/IP service parameter is processed; nothing in this
        /// class resets it, so it also holds for later drops handled by the same instance.
        /// </summary>
        private bool mSignalDropped;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExchangeClient"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public DataExchangeClient(StartValuesController controller)
        {
            mController = controller;

            // With a null controller the model stays null, IsInitialized is false and no drop is
            // ever reported as valid.
            if (mController != null)
            {
                mModel = mController.Model;
            }
        }

        /// <summary>
        /// Determines whether the specified format is supported by drop area of StartValues.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>
        /// <c>True</c> if supports the specified format; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSupportedDropFormat(int format)
        {
            // LIST is accepted in addition to the symbolic item types.
            return (IsSupportedSymbolicFormat(format) || (format == TransferFormat.LIST));
        }

        /// <summary>
        /// Determines whether the specified format is supported by drop area of StartValues.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>
        /// <c>True</c> if supports the specified format; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSupportedSymbolicFormat(int format)
        {
            // The cases are SymbolItemType values compared as integers; ProcessSymbolicInfo casts
            // ItemType before calling this.
            switch (format)
            {
                case (int)SymbolItemType.Signal:
                case (int)SymbolItemType.EnvVar:
                case (int)SymbolItemType.Frame:
                case (int)SymbolItemType.SysVar:
                case (int)SymbolItemType.SomeIPServiceParameter:
                    return true;

                default:
                    break;
            }

            return false;
        }

        public void DataProcessingStarting()
        {
            // Each drop starts empty so entries from an earlier drag do not carry over.
            mDropList.Clear();
        }

        public void DataProcessingEnded()
        {
        }

        public void ProcessControlData(object controlData)
        {
            AddGroupDataExchangeObject(controlData);
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
            // For StartValues, we don't support non-symbolic info, so we can ignore this particular method
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            if (symbolicData != null && IsSupportedSymbolicFormat((int)symbolicData.ItemType))
            {
                // While no signal has been dropped, a frame is replaced by its mapped signals,
                // each keeping the frame's database, node and message names. Once a signal has
                // been seen, frames go to the else branch and are added as frames.
                if (symbolicData.ItemType == SymbolItemType.Frame && !mSignalDropped)
                {
                    // Drop not possible because we dropped some messages which contains signals. Now we need to unpack each frame and add the signals itself
                    try
                    {
                        using (var configuredEvent = mController.GetConfiguredEvent(symbolicData))
                        {
                            if (configuredEvent is IConfiguredFrameOrPDU)
                            {
                                var iFrameOrPDU = configuredEvent as IConfiguredFrameOrPDU;
                                var frameOrPDU = iFrameOrPDU.GetFrameOrPDU();
                                if (frameOrPDU != null)
                                {
                                    var mappedSignalset = frameOrPDU.MappedSignals;

                                    // The cast throws if MappedSignals cannot be enumerated as
                                    // IMappedSignal; that ends up in the catch below.
                                    foreach (IMappedSignal signal in (IEnumerable<IMappedSignal>)mappedSignalset)
                                    {
                                        var signalSelectionItem = new SymbolSelectionItem();
                                        signalSelectionItem.ItemType = SymbolItemType.Signal;
                                        signalSelectionItem.DatabaseName = symbolicData.DatabaseName;
                                        signalSelectionItem.NodeName = symbolicData.NodeName;
                                        signalSelectionItem.MessageName = symbolicData.MessageName;

                                        // Mapped signals without a signal object are skipped.
                                        if (signal.Signal != null)
                                        {
                                            signalSelectionItem.SignalName = signal.Signal.Name;
                                            this.AddStartValueDataExchangeObject(symbolicData.BusType, signalSelectionItem, controlData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is only reported; signals added before it stay in the drop
                        // list.
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    if (symbolicData.ItemType == SymbolItemType.Signal || symbolicData.ItemType == SymbolItemType.SomeIPServiceParameter)
                    {
                        // The first explicit signal or service parameter removes all signal-type
                        // entries collected so far, including those unpacked from frames, so
                        // explicitly dropped signals replace frame contents. Later ones are only
                        // added.
                        if (!mSignalDropped)
                        {
                            RemoveAllSignals();
                        }

                        mSignalDropped = true;
                    }

                    // The bus type is taken from the dropped item, also for signals unpacked from
                    // a frame.
                    this.AddStartValueDataExchangeObject(symbolicData.BusType, symbolicData, controlData);
                }
            }
        }

        private void RemoveAllSignals()
        {
            // Matches are collected first because removing from mDropList inside its own foreach
            // would throw InvalidOperationException.
            List<StartValueDataExchange> rDeleteList = new List<StartValueDataExchange>();

            foreach (StartValueBaseDataExchange baseObject in mDropList)
            {
                if (baseObject is StartValueDataExchange)
                {
                    var wDataExchangeObject = baseObject as StartValueDataExchange;
                    if (wDataExchangeObject.SymbolSelectionItem.ItemType == SymbolItemType.Signal || wDataExchangeObject.SymbolSelectionItem.ItemType == SymbolItemType.SomeIPServiceParameter)
                    {
                        rDeleteList.Add(wDataExchangeObject);
                    }
                }
            }

            foreach (StartValueDataExchange signal in rDeleteList)
            {
                mDropList.Remove(signal);
            }
        }

        /// <summary>
        /// This method creates a StartValuesDataExchangeObject and adds it into the internal list of symbolic objects
        /// </summary>
        /// <param name="busType">The bus type</param>
        /// <param name="symbolicData">The symbolic data.</param>
        /// <param name="controlData">The control data.</param>
        private void AddStartValueDataExchangeObject(BusType busType, SymbolSelectionItem symbolicData, object controlData)
        {
            // System variables are accepted only with a data type listed in IsValidSystemVariable.
            // Signals are accepted only on a bus type in mModel.SignalBusTypes, and a signal
            // resolving to a SOME/IP service parameter also needs a data type declaration. Every
            // other item type is added unchecked. The configured value object is disposed after
            // the check.
            using (var configValueObject = mController.GetConfiguredValueObject(symbolicData))
            {
                // check for valid sytem variables
                if (IsSystemVariable(configValueObject))
                {
                    if (IsValidSystemVariable(configValueObject))
                    {
                        this.AddSymbol(symbolicData, controlData);
                    }
                }
                else if (symbolicData.ItemType == SymbolItemType.Signal)
                {
                    // Check if signal is in bus type list.
                    if (mModel.SignalBusTypes.Contains(busType))
                    {
                        var wSomeIpSignal = configValueObject as IConfiguredSomeIpServiceParameter;
                        if (wSomeIpSignal != null)
                        {
                            var dataType = wSomeIpSignal.DataTypeDeclaration;
                            if (dataType == null)
                            {
                                return;
                            }
                        }

                        this.AddSymbol(symbolicData, controlData);
                    }
                }
                else
                {
                    this.AddSymbol(symbolicData, controlData);
                }
            }
        }

        private void AddSymbol(SymbolSelectionItem symbolicData, object controlData)
        {
            StartValueDataExchange vEntry;
            // A StartValueDataExchange passed as control data is reused, keeping its values,
            // Active flag and comment; only its symbol is replaced. Otherwise a new entry without
            // initialized values is created.
            if (controlData is StartValueDataExchange)
            {
                vEntry = controlData as StartValueDataExchange;
                vEntry.SymbolSelectionItem = symbolicData;
            }
            else
            {
                vEntry = new StartValueDataExchange(symbolicData);
            }

            mDropList.Add(vEntry);
        }

        /// <summary>
        /// Determines whether the given symbolic info contains a system variable
        /// </summary>
        /// <param name="configValueObject">The configured value object.</param>
        /// <returns>
        ///   <c>True</c> if the symbolic info contains a system variable.
        /// </returns>
        private bool IsSystemVariable(IConfiguredValueObject configValueObject)
        {
            bool ret = false;
            // A null value object counts as no system variable, so the item goes through the
            // signal or default branch.
            if (configValueObject != null)
            {
                if (configValueObject is IConfiguredSysVar || configValueObject is IConfiguredSysVarMember)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the given symbolic info contains a valid system variable
        /// </summary>
        /// <param name="configValueObject">The configured value object.</param>
        /// <returns>
        ///   <c>True</c> if the symbolic info contains a valid system variable.
        /// </returns>
        private bool IsValidSystemVariable(IConfiguredValueObject configValueObject)
        {
            bool ret = false;

            if (configValueObject != null
                && (configValueObject is IConfiguredSysVar || configValueObject is IConfiguredSysVarMember))
            {
                // A null value object, or an underlying object that is not an IElement, gives
                // false.
                var valueObject = configValueObject.GetValueObject();
                var element = valueObject?.GetUnderlyingObject() as ZenraRo.SystemVariables.IElement;
                // Accepted system variable types: integer, double, string, data, and the integer,
                // double and data arrays.
                List<ZenraRo.SystemVariables.SVDataType> svTypes =
                    new List<ZenraRo.SystemVariables.SVDataType>(
                        new ZenraRo.SystemVariables.SVDataType[] {
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeInteger,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeDouble,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeString,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeData,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeIntegerArray,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeDoubleArray,
                    ZenraRo.SystemVariables.SVDataType.SVDataTypeDataArray});

                // accept svTypes only
                if (element != null && svTypes.Contains(element.DataType))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// This method creates a StartValuesDataExchangeObject and adds it into the internal list of symbolic objects
        /// </summary>
        /// <param name="controlData">The control data.</param>
        private void AddGroupDataExchangeObject(object controlData)
        {
            // Control data that is not a group is ignored.
            var groupObject = controlData as GroupDataExchange;

            if (groupObject != null)
            {
                mDropList.Add(groupObject);
            }
        }

        #region Internal properties

        internal bool DropSymbolsAsNewStartValues
        {
            // Requires controller, model and at least one collected entry.
            get { return IsInitialized && mDropList.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this object is initialized.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is initialized; otherwise, <c>false</c>.
        /// </value>
        private bool IsInitialized
        {
            get
            {
                return mController != null && mModel != null;
            }
        }

        #endregion Internal properties

        #region Internal methods

        /// <summary>
        /// Gets the SymbolSelectionItem of the single dropped start value
        /// </summary>
        /// <returns>
        /// The SymbolSelectionItem of the single dropped start value
        /// </returns>
        internal SymbolSelectionItem GetItem()
        {
            if (IsValidDropTarget())
            {
                // Only a single symbol entry yields an item; a group or several entries give null.
                if (mDropList.Count == 1)
                {
                    if (mDropList[0] is StartValueDataExchange)
                    {
                        return (mDropList[0] as StartValueDataExchange).SymbolSelectionItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether the drop target of the data currently held by the DataExchangeClient is valid.
        /// </summary>
        /// <returns>
        ///   <c>True</c> if [is valid drop target]; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsValidDropTarget()
        {
            return DropSymbolsAsNewStartValues;
        }

        /// <summary>
        /// Gets the drop data.
        /// </summary>
        /// <returns></returns>
        internal List<StartValueBaseDataExchange> GetDropData()
        {
            // Returns the live list, not a copy; the next DataProcessingStarting clears it under
            // any caller still holding it.
            return mDropList;
        }

        #endregion Internal methods
    }
}
