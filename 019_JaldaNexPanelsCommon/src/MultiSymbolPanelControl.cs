/*
 * Keeps several named symbol bindings for one panel control and moves values between them and the
 * symbol service. The constructor creates one empty slot per supported data type name. Designer
 * edits through SymbolChanged and loading through Deserialize fill those slots, and Serialize
 * writes them back as numbered properties. AddRuntimeSymbol ties each configuration to its live
 * Symbol. Initialize must run before values arrive, because it builds the key-name table that
 * OnRxValue uses to call the handlers from Property2OnRx. The public TxValue overloads write a
 * value into a slot's runtime symbol and send it through the symbol service, using the shared
 * mTemporaryRuntimeSymbol field as the hand-off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Vector.WinFormsMvvm;
using Vector.ValidationFramework;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Subclasses supply the receive handlers (Property2OnRx) and the property descriptions; the
    /// attribute attaches the design-time designer.
    /// </summary>
    [Designer(typeof(MultiSymbolPanelControlDesigner))]
    public abstract class MultiSymbolPanelControl : PanelControl
    {
        #region Member variables

        /// <summary>
        /// A public TxValue overload writes this field and the parameterless TxValue() reads it, so
        /// they must run in that order. It is not cleared after sending.
        /// </summary>
        private Symbol mTemporaryRuntimeSymbol = null;
        /// <summary>
        /// Keyed by symbol property name, meaning a supported data type name. A value stays null
        /// until a configuration is assigned. The enumeration order sets the N in the
        /// SymbolConfigurationN keys that Serialize writes.
        /// </summary>
        private Dictionary<String, SymbolConfiguration> mSymbolConfigurations = new Dictionary<string, SymbolConfiguration>();
        /// <summary>
        /// Live symbols keyed by configuration. RemoveRuntimeSymbol keeps the key and stores null,
        /// so a key can be present with no symbol.
        /// </summary>
        private Dictionary<SymbolConfiguration, Symbol> mRuntimeSymbols = new Dictionary<SymbolConfiguration, Symbol>();
        /// <summary>
        /// Built by Initialize. Each configuration KeyName maps to every receive handler bound to a
        /// slot with that key name, so one received symbol can run several handlers.
        /// </summary>
        private Dictionary<string, List<Func<Symbol, bool>>> mRxMethods = new Dictionary<string, List<Func<Symbol, bool>>>();

        /// <summary>
        /// Fetched in Initialize. Until then the TxValue send paths do nothing.
        /// </summary>
        private ISymbolService mSymbolService = null;
        /// <summary>
        /// Only stored here. SymbolChanged and Deserialize set it to true.
        /// </summary>
        private bool mResetSymbolFilter = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Adds a null entry for each supported data type name. A repeated name would make
        /// Dictionary.Add throw. If the list is null, no slots exist, and SymbolChanged and
        /// Deserialize then ignore every property name.
        /// </summary>
        public MultiSymbolPanelControl()
        {
            IList<Utility.SupportedSymbolDataType> supportedDataTypes = Utility.GetSupportedSymbolDataTypes(this);
            if (supportedDataTypes != null)
            {
                foreach (Utility.SupportedSymbolDataType sdt in supportedDataTypes)
                {
                    SymbolConfigurations.Add(sdt.Name, null);
                }
            }
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Maps a symbol property name to the handler run when that symbol is received. Initialize
        /// drops any entry whose handler is null or whose slot has no configuration yet.
        /// </summary>
        protected abstract IDictionary<string, Func<Symbol, bool>> Property2OnRx
        {
            get;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Handlers are grouped by the configuration's KeyName, not by property name. A
        /// configuration assigned after this call has no handlers until Initialize runs again.
        /// </summary>
        public override void Initialize(IHostPanel panel)
        {
            base.Initialize(panel);
            mSymbolService = ServiceContainer.Instance().SymbolService;

            // Clearing first stops a repeated Initialize from registering every handler twice.
            mRxMethods.Clear();
            if (Property2OnRx != null)
            {
                foreach (KeyValuePair<string, Func<Symbol, bool>> value in Property2OnRx)
                {
                    SymbolConfiguration configuration = null;
                    if (value.Value != null)
                    {
                        if (SymbolConfigurations.TryGetValue(value.Key, out configuration))
                        {
                            if (configuration != null)
                            {
                                List<Func<Symbol, bool>> methodsList = null;
                                if (!mRxMethods.TryGetValue(configuration.KeyName, out methodsList))
                                {
                                    methodsList = new List<Func<Symbol, bool>>();
                                    mRxMethods.Add(configuration.KeyName, methodsList);
                                }
                                methodsList.Add(value.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one display and one filter designer property per slot, numbered from 1. With two
        /// slots it adds DesignerSymbolDisplay1, DesignerSymbolFilter1, DesignerSymbolDisplay2 and
        /// DesignerSymbolFilter2.
        /// </summary>
        public override List<string> SupportedProperties
        {
            get
            {
                List<string> retSupProp = base.SupportedProperties;
                for (int designerLoop = 1; designerLoop <= SymbolConfigurations.Keys.Count; designerLoop++)
                {
                    retSupProp.Add("DesignerSymbolDisplay" + designerLoop.ToString());
                    retSupProp.Add("DesignerSymbolFilter" + designerLoop.ToString());
                }
                return retSupProp;
            }
        }

        /// <summary>
        /// Writes each slot as SymbolConfigurationN, counting from 1, and null slots go through
        /// SerializationComponent.Serialize as well. A failed slot sets the result to false, but
        /// the loop carries on and the base serialization still runs.
        /// </summary>
        public override Boolean Serialize(SerializationComponent serializationComponent)
        {
            string symbolConfigDeserialized = "";
            Boolean result = true;

            SerializationProperties props = serializationComponent.Properties;
            int i = 0;
            foreach (KeyValuePair<string, SymbolConfiguration> pair in mSymbolConfigurations)
            {
                i++;
                //Remove the old property first
                RemoveSerializationProperty("SymbolConfiguration" + i.ToString());
                if (pair.Value != null)
                {
                    // Deserialize puts each entry back by this stamped PropertyName, not by its
                    // number N.
                    pair.Value.PropertyName = pair.Key;
                }
                if (!SerializationComponent.Serialize(pair.Value, out symbolConfigDeserialized))
                {
                    result = false;
                }
                else
                {
                    props.Add(new SerializationProperty("SymbolConfiguration" + i.ToString(), symbolConfigDeserialized));
                }
            }
            // &= keeps an earlier false even when the base call succeeds.
            result &= base.Serialize(serializationComponent);
            return result;
        }

        /// <summary>
        /// Reads SymbolConfiguration1, 2, 3 and so on, stopping at the first missing number, so a
        /// gap ends the scan. Empty or unreadable entries are skipped, and they do not change the
        /// result; only the base call can make it false.
        /// </summary>
        public override Boolean Deserialize(SerializationComponent serializationComponent)
        {
            Boolean result = true;
            int symbolCount = 1;
            SerializationProperty sp = null;

            SerializationProperties props = serializationComponent.Properties;
            while (true)
            {
                sp = props["SymbolConfiguration" + symbolCount.ToString()];
                if (sp == null)
                {
                    //Exit from the while loop
                    break;
                }
                else
                {
                    SymbolConfiguration tempSymbolConfig;
                    if (!String.IsNullOrEmpty(sp.Value))
                    {
                        if (SerializationComponent.Deserialize(sp.Value, out tempSymbolConfig))
                        {
                            if (tempSymbolConfig != null)
                            {
                                // An entry whose PropertyName is not a supported slot is dropped,
                                // for example a data type name the control no longer lists.
                                if (SymbolConfigurations.ContainsKey(tempSymbolConfig.PropertyName))
                                {
                                    SymbolConfigurations[tempSymbolConfig.PropertyName] = tempSymbolConfig;
                                }
                            }
                        }
                    }
                }
                symbolCount++;
            }
            result &= base.Deserialize(serializationComponent);
            // Asks for a filter reset after loading, as SymbolChanged does after an edit.
            ResetSymbolFilter = true;
            return result;
        }

        public abstract string GetSymbolPropertyDescription(string symbolPropertyName);


        #region TxValue

        /// <summary>
        /// Looks up the runtime symbol, stores the string as its current physical value, and sends
        /// it through TxValue(). Nothing is sent when the configuration has no runtime symbol, or
        /// when that symbol has no physical current value.
        /// </summary>
        public virtual void TxValue(SymbolConfiguration symbolConfig, string value)
        {
            mTemporaryRuntimeSymbol = GetRuntimeSymbol(symbolConfig);

            //When the symbol or its value is undefined simply return from the function - silently ignore
            if ((null == mTemporaryRuntimeSymbol) || 
                (null == mTemporaryRuntimeSymbol.PhysValue) || 
                (null == mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue))
                return;
            
            mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue.StringValue = value;
            TxValue();
        }

        /// <summary>
        /// Same path as the string overload, but the int goes into LongValue.
        /// </summary>
        public virtual void TxValue(SymbolConfiguration symbolConfig, int value)
        {
            mTemporaryRuntimeSymbol = GetRuntimeSymbol(symbolConfig);

            //When the symbol or its value is undefined simply return from the function - silently ignore
            if ((null == mTemporaryRuntimeSymbol) ||
                (null == mTemporaryRuntimeSymbol.PhysValue) ||
                (null == mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue))
                return;

            mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue.LongValue = value;
            TxValue();
        }

        /// <summary>
        /// Same path, but the float is widened into DoubleValue.
        /// </summary>
        public virtual void TxValue(SymbolConfiguration symbolConfig, float value)
        {
            mTemporaryRuntimeSymbol = GetRuntimeSymbol(symbolConfig);

            //When the symbol or its value is undefined simply return from the function - silently ignore
            if ((null == mTemporaryRuntimeSymbol) ||
                (null == mTemporaryRuntimeSymbol.PhysValue) ||
                (null == mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue))
                return;

            mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue.DoubleValue = value;
            TxValue();
        }

        /// <summary>
        /// Same path, but the array is assigned to ByteArray as it is.
        /// </summary>
        public virtual void TxValue(SymbolConfiguration symbolConfig, byte[] value)
        {
            mTemporaryRuntimeSymbol = GetRuntimeSymbol(symbolConfig);

            //When the symbol or its value is undefined simply return from the function - silently ignore
            if ((null == mTemporaryRuntimeSymbol) ||
                (null == mTemporaryRuntimeSymbol.PhysValue) ||
                (null == mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue))
                return;

            mTemporaryRuntimeSymbol.PhysValue.SymbolCurrentValue.ByteArray = value;
            TxValue();
        }

        public bool ResetSymbolFilter
        {
            get { return mResetSymbolFilter; }
            set { mResetSymbolFilter = value; }
        }

        #endregion

        #endregion

        #region Protected methods

        /// <summary>
        /// Sends mTemporaryRuntimeSymbol with the given value type. It does nothing before
        /// Initialize has fetched the service, or while no symbol has been resolved.
        /// </summary>
        protected void TxValue(SymbolValueTypes valueType)
        {
            if (null != mSymbolService)
            {
                if (null != mTemporaryRuntimeSymbol)
                {
                    mSymbolService.TxValueChanged(this, mTemporaryRuntimeSymbol, valueType);
                }
            }
        }

        /// <summary>
        /// A sent value means the symbol is now set, so when the panel shows indicators the
        /// value-not-set indicator is removed before sending. This reads mPanel, so the panel must
        /// already be assigned.
        /// </summary>
        protected void TxValue()
        {
            if (mPanel.ShowValueNotSetIndicators)
            {
                RemoveValueNotSetIndicatorProvider();
            }

            //Undefined values do not exist anymore
            TxValue(SymbolValueTypes.Phys);
        }

        /// <summary>
        /// Same as TxValue(SymbolValueTypes), but the caller passes the symbol instead of using the
        /// shared field.
        /// </summary>
        protected void TxValue(Symbol runtimeSymbol, SymbolValueTypes valueType)
        {
            if (null != mSymbolService)
            {
                if ((null != runtimeSymbol))
                {
                    mSymbolService.TxValueChanged(this, runtimeSymbol, valueType);
                }
            }
        }

        /// <summary>
        /// Same as TxValue(), but for a symbol the caller passes, so mTemporaryRuntimeSymbol is not
        /// touched.
        /// </summary>
        protected void TxValue(Symbol runtimeSymbol)
        {
            if (mPanel.ShowValueNotSetIndicators)
            {
                RemoveValueNotSetIndicatorProvider();
            }

            //Undefined values do not exist anymore
            TxValue(runtimeSymbol, SymbolValueTypes.Phys);
        }

        /// <summary>
        /// Returns null both for an unknown property name and for a known slot that has no
        /// configuration yet.
        /// </summary>
        public override SymbolConfiguration GetSymbolConfiguration(string symbolPropertyName)
        {
            SymbolConfiguration configuration = null;
            SymbolConfigurations.TryGetValue(symbolPropertyName, out configuration);
            return configuration;
        }

        public override Dictionary<string, SymbolConfiguration> SymbolConfigurations
        {
            get
            {
                return mSymbolConfigurations;
            }
            set
            {
                // Replacing the dictionary does not rebuild mRxMethods; that waits for the next
                // Initialize.
                mSymbolConfigurations = value;
            }
        }

        /// <summary>
        /// Returns null for a null configuration, for a configuration that was never added, and for
        /// one whose symbol was removed.
        /// </summary>
        public override Symbol GetRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
            Symbol retSymbol = null;
            if (symbolConfiguration != null)
            {
                mRuntimeSymbols.TryGetValue(symbolConfiguration, out retSymbol);
            }
            return retSymbol;
        }

        /// <summary>
        /// Two steps: property name to configuration, then configuration to runtime symbol. A null
        /// or empty name, or an empty slot, gives null.
        /// </summary>
        public Symbol GetRuntimeSymbol(string symbolPropertyName)
        {
            Symbol retSymbol = null;

            if (!String.IsNullOrEmpty(symbolPropertyName))
            {
                SymbolConfiguration symConfig =     GetSymbolConfiguration(symbolPropertyName);
                if (null != symConfig)
                {
                    retSymbol = GetRuntimeSymbol(symConfig);
                }

            }

            return retSymbol;
        }

        /// <summary>
        /// Runs every handler registered for the symbol's KeyName and ignores their bool results. A
        /// symbol whose key name has no handlers only reaches the indicator step.
        /// </summary>
        public override void OnRxValue(Symbol symbol)
        {
            if (symbol == null)
            {
                return;
            }

            List<Func<Symbol, bool>> methodsList = null;
            if (mRxMethods.TryGetValue(symbol.KeyName, out methodsList))
            {
                foreach (Func<Symbol, bool> method in methodsList)
                {
                    method(symbol);
                }
            }

            IApplicationService appService = ServiceContainer.Instance().ApplicationService;
            if (appService != null)
            {
                // The indicator is switched only while a measurement runs with indicators enabled,
                // or at any time when the host matches the single HostApplications value tested
                // here.
                if ((mPanel.ShowValueNotSetIndicators && appService.IsMeasurementRunning) ||
                    (HostApplications.CANape == appService.HostApplication))
                {
                    if (symbol.ValueNotSetIndicator == true)
                    {
                        AddValueNotSetIndicatorProvider();
                    }
                    else
                    {
                        RemoveValueNotSetIndicatorProvider();
                    }
                }
            }
        }

        
        /// <summary>
        /// Always physical, so TxValue and CheckSymbolDataTypes use PhysValue unless a subclass
        /// overrides this.
        /// </summary>
        public override SymbolValueTypes GetSymbolValueType(SymbolConfiguration symbolConfiguration)
        {
            return SymbolValueTypes.Phys;
        }

        /// <summary>
        /// Unknown property names, and setting the same configuration again, return early, so no
        /// designer transaction is opened for a change that does nothing. Otherwise the property
        /// name is stamped on the configuration and stored; null empties the slot.
        /// </summary>
        public override void SymbolChanged(string symbolPropertyName, SymbolConfiguration symbolConfiguration, DefaultDatabaseSettings defaultDatabaseSettings, bool initialize)
        {
            if (!mSymbolConfigurations.ContainsKey(symbolPropertyName))
            {
                return;
            }

            if (mSymbolConfigurations[symbolPropertyName] == symbolConfiguration)
            {
                return;
            }

            DesignerTransaction tran = StartTransaction("Multi SymbolChanged");

            if (symbolConfiguration != null)
            {
                symbolConfiguration.PropertyName = symbolPropertyName;
            }
            SymbolConfigurations[symbolPropertyName] = symbolConfiguration;


            //If the control is read only based on Control policies then no need to set
            //the default database based settings
            if ((Utility.IsControlProhibited(this, true) == false) && (Utility.IsControlRestricted(this, true) == false))
            {
                if (defaultDatabaseSettings != null)
                {
                    if (initialize)
                    {
                        this.DisplayOnly = defaultDatabaseSettings.ReadOnly;
                    }
                }
            }

            ResetSymbolFilter = true;
            CommitTransaction(tran);
        }

        public override SymbolExchangeDataTypes WantsSymbolExchangeDataTypes(SymbolConfiguration symbolConfiguration)
        {
            return SymbolExchangeDataTypes.Unknown;
        }

        #region BeginUpdate, EndUpdate, Add/RemoveRuntimeSymbol

        /// <summary>
        /// No batching is done; BeginUpdate and EndUpdate are both empty.
        /// </summary>
        public override void BeginUpdate()
        {
        }

        public override void EndUpdate()
        {
        }

        /// <summary>
        /// Adds or replaces the symbol for a configuration, and a null symbol can be stored. A null
        /// configuration is ignored.
        /// </summary>
        public override void AddRuntimeSymbol(SymbolConfiguration symbolConfiguration, Symbol symbol)
        {
            if (symbolConfiguration == null || mRuntimeSymbols == null)
            {
                return;
            }

            if (mRuntimeSymbols.ContainsKey(symbolConfiguration))
            {
                mRuntimeSymbols[symbolConfiguration] = symbol;
            }
            else
            {
                mRuntimeSymbols.Add(symbolConfiguration, symbol);
            }
        }

        /// <summary>
        /// Stores null instead of removing the key. GetRuntimeSymbol then returns null,
        /// CheckRuntimeSymbol reports an error, and CheckSymbolDataTypes skips the entry.
        /// </summary>
        public override void RemoveRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
            if (symbolConfiguration == null || mRuntimeSymbols == null)
            {
                return;
            }

            if (mRuntimeSymbols.ContainsKey(symbolConfiguration))
            {
                mRuntimeSymbols[symbolConfiguration] = null;
            }
        }

        #endregion

        /// <summary>
        /// Nothing to do, because the constructor creates the slots.
        /// </summary>
        public override void InitializeSymbolConfigurations()
        {
        }

        #region Check Symbol (DataTypes)

        /// <summary>
        /// For each bound runtime symbol, picks the value data matching GetSymbolValueType and asks
        /// Utility whether the control supports that data type for the slot's property name. It
        /// returns a SymbolError for the last unsupported slot found, or null.
        /// </summary>
        public override GeneralError CheckSymbolDataTypes()
        {
            SymbolValueDatas symbolValueData = null;
            SymbolError symbolError = null;

            foreach (KeyValuePair<SymbolConfiguration, Symbol> pair in mRuntimeSymbols)
            {
                if (pair.Value != null)
                {
                    SymbolConfiguration symbolConfiguration = pair.Key;
                    Symbol runtimeSymbol = pair.Value;
                    SymbolValueTypes symValueType = GetSymbolValueType(symbolConfiguration);
                    switch (symValueType)
                    {
                        case SymbolValueTypes.Phys:
                            symbolValueData = runtimeSymbol.PhysValue;
                            break;
                        case SymbolValueTypes.Raw:
                            symbolValueData = runtimeSymbol.RawValue;
                            break;
                        case SymbolValueTypes.Impl:
                            symbolValueData = runtimeSymbol.ImplValue;
                            break;
                    }

                    if (symbolValueData != null)
                    {
                        IApplicationService appService = ServiceContainer.Instance().ApplicationService;
                        // The data type check is skipped entirely for the one host application
                        // tested here.
                        if (appService.HostApplication != HostApplications.CANape)
                        {
                        if (!Utility.SupportsSymbolDataType(this, symbolValueData.SymbolDataType, symbolConfiguration.PropertyName))
                        {
                            symbolError = new SymbolError(this, symbolConfiguration);
                        }
                        }
                    }
                }
            }

            return symbolError;
        }

        #endregion
        
        #region Check symbol (pollute runtime symbol list)

        /// <summary>
        /// A null configuration, one that was never added, or one whose symbol was removed all
        /// produce a SymbolError.
        /// </summary>
        public override GeneralError CheckRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
            GeneralError retError = null;

            Symbol runtimeSym = GetRuntimeSymbol(symbolConfiguration);

            if (runtimeSym == null)
            {
                retError = new SymbolError(this, symbolConfiguration);
            }

            return retError;
        }

        #endregion

        /// <summary>
        /// Builds one block per assigned slot whose symbol type has a header. Example: a Signal
        /// slot named Value with no custom tooltip gives the signal header plus " (Value)", then
        /// two lines indented by two spaces with the display name and the qualified name.
        /// symbolType ends as the type of the last assigned slot.
        /// </summary>
        public override void GetControlTooltip(ref SymbolTypes symbolType, ref String tooltip)
        {
            tooltip = "";
            Boolean firstElement = true;

            foreach (KeyValuePair<String, SymbolConfiguration> pair in SymbolConfigurations)
            {
                SymbolConfiguration symboolConfiguration = pair.Value;
                
                if (symboolConfiguration != null)
                {
                    symbolType = symboolConfiguration.SymbolType;

                    string readableSymbolType = "";
                    switch (symbolType)
                    {
                        case SymbolTypes.EnvironmentVariable:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipEnvVarHeader;
                            break;
                        case SymbolTypes.Signal:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipSignalHeader;
                            break;
                        case SymbolTypes.SystemVariable:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipSysVarHeader;
                            break;
                        case SymbolTypes.Label:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipLabelHeader;
                            break;
                        case SymbolTypes.SystemVariableMember:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipSysVarHeader;
                            break;
                        case SymbolTypes.DiagnosticParameter:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipDiagParamHeader;
                            break;
                        case SymbolTypes.ServiceSignal:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipServiceParamHeader;
                            break;

                        case SymbolTypes.FunctionBusPort:
                            readableSymbolType = JaldaNex.Panels.Design.Properties.StringResources.ToolTipFunctionBusValue;
                            break;

                        default:
                            break;
                    }
                    if (readableSymbolType != "")
                    {
                        if (!firstElement)
                        {
                            tooltip = tooltip + Environment.NewLine;
                        }

                        tooltip += readableSymbolType + " " + "(" + symboolConfiguration.PropertyName + ")";

                        // Only an exactly empty CustomToolTip picks the name lines. A null
                        // CustomToolTip goes to the else branch.
                        if (string.Empty == symboolConfiguration.CustomToolTip)
                        {
                            tooltip = tooltip + Environment.NewLine + "  " + symboolConfiguration.DisplaySymbolName;
                            tooltip = tooltip + Environment.NewLine + "  " + symboolConfiguration.QualifiedName;
                        }

                        else
                        {
                            tooltip = tooltip + Environment.NewLine + "  " + symboolConfiguration.CustomToolTip;      
                        }
                    }
                    // Set for every assigned slot, even one whose type has no header, so the next
                    // block still gets a leading newline.
                    firstElement = false;
                }
            }
        }

        #endregion
    }
}
