namespace JaldaNex.Panels.Common
{
    using System.ComponentModel;
    using System.Linq.Expressions;
    using JaldaNex.Panels.Design.Properties;
	using Vector.CommonUtilities;
    using Vector.WinFormsMvvm;

	/// <summary>
	/// Derive from this class if you need a single symbol based control.
	/// </summary>
	[Designer(typeof(SingleSymbolPanelControlDesigner))]
	public class SingleSymbolPanelControl : PanelControl
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="SingleSymbolPanelControl"/> class.
		/// </summary>
		public SingleSymbolPanelControl()
		{
		}

		/// <summary>
		/// Initialize a panel interface.
		/// </summary>
		/// <param name="panel">Panel interface.</param>
		public override void Initialize(IHostPanel panel)
		{
			base.Initialize(panel);

			// TxValue sends nothing until this service is available.
			mSymbolService = ServiceContainer.Instance().SymbolService;
		}

		#endregion

		#region SymbolBasedPanelControl Implementation

		/// <summary>
		/// Gets a list of necessary designer properties.
		/// </summary>
		/// <value>List of properties.</value>
		public override System.Collections.Generic.List<string> SupportedProperties
		{
			get
			{
				System.Collections.Generic.List<string> supportedProperties = base.SupportedProperties;
				supportedProperties.Add("DesignerSymbolDisplay");
				supportedProperties.Add("DesignerSymbolFilter");

                // The array path property is offered only for service signal configurations that
                // are arrays.
                if (_SymbolConfiguration != null && _SymbolConfiguration is ServiceSignalConfiguration)
                {
                    var serviceSign = _SymbolConfiguration as ServiceSignalConfiguration;
                    if (serviceSign.IsArray())
                    {
                        supportedProperties.Add("DesignerPathArray");
                    }
                }

				return supportedProperties;
			}
		}

		/// <summary>
		/// Serialization.
		/// </summary>
		/// <param name="serializationComponent">Parent object.</param>
		/// <returns></returns>
		public override bool Serialize(SerializationComponent serializationComponent)
		{
			string symbolConfigurationBase64String = "";
			bool success = true;

			SerializationProperties serializationProperties = serializationComponent.Properties;

			// If property isn't there (for command line execution such as CANape), remove it and add it later
			RemoveSerializationProperty("SymbolConfiguration");

			if (Utility.SupportsSymbols(this) == true)
			{
				// Serialize symbol
				if (SerializationComponent.Serialize(_SymbolConfiguration, out symbolConfigurationBase64String) == false)
				{
					success = false;
				}
				else
				{
                    serializationProperties.Add(new SerializationProperty("SymbolConfiguration", symbolConfigurationBase64String));
				}
			}

			// The base class serializes even when the symbol failed, and the result is ANDed, so
			// one failure makes the whole result false.
			success &= base.Serialize(serializationComponent);

			return success;
		}

		/// <summary>
		/// Deserialization.
		/// </summary>
		/// <param name="serializationComponent">Parent object.</param>
		/// <returns></returns>
		public override bool Deserialize(SerializationComponent serializationComponent)
		{
			bool success = true;

			if (Utility.SupportsSymbols(this) == true)
			{
				// Symbol
				SerializationProperty symbolConfigurationBase64StringPair = serializationComponent.Properties["SymbolConfiguration"];
				// A missing or empty property leaves the current configuration unchanged rather
				// than clearing it.
				if ((symbolConfigurationBase64StringPair != null) && (symbolConfigurationBase64StringPair.Value != ""))
				{
					// Deserialize symbol (along with symbol properties)
					SymbolConfiguration symbolConfiguration;
					if (SerializationComponent.Deserialize(symbolConfigurationBase64StringPair.Value, out symbolConfiguration) == false)
					{
						success = false;
					}
					else
					{
						// Use property (otherwise it wouldn't result in inner state)
						SymbolConfiguration = symbolConfiguration;
					}
				}
			}

			// The base class state is read even if the symbol could not be deserialized, and any
			// failure makes the result false.
			success &= base.Deserialize(serializationComponent);

			return success;
		}

		#endregion

		#region Tx/Rx Implementation - Derive from these

		/// <summary>
		/// Transmit value.
		/// </summary>
		protected void TxValue(SymbolValueTypes valueType)
		{
			// Nothing is sent before Initialize has obtained the symbol service or while no
			// runtime symbol is linked.
			if (mSymbolService != null)
			{
				if (_RuntimeSymbol != null)
				{
					mSymbolService.TxValueChanged(this, _RuntimeSymbol, valueType);
				}
			}
		}

		/// <summary>
		/// Transmit value.
		/// </summary>
		protected void TxValue()
		{
			// Sending a value sets it, so any value-not-set indicator is cleared before
			// transmitting.
			if (mPanel.ShowValueNotSetIndicators == true)
			{
				RemoveValueNotSetIndicatorProvider();
			}

			// The parameterless overload always sends the physical value.
			TxValue(SymbolValueTypes.Phys);
		}

		#endregion

		#region SymbolSupport

		/// <summary>
		/// Return the symbol configuration. This must be overridden.
		/// </summary>
		/// <param name="symbolPropertyName">Property name.</param>
		/// <returns>Returns the SymbolConfiguration of the symbol attached to the control, or null if there is no symbol attached to the control.</returns>
		public override SymbolConfiguration GetSymbolConfiguration(string symbolPropertyName)
		{
			return _SymbolConfiguration;
		}

		/// <summary>
		/// Set symbol configuration.
		/// </summary>
		/// <param name="symbolConfiguration">Symbol configuration to change.</param>
		private void SetSymbolConfiguration(SymbolConfiguration symbolConfiguration)
		{
			SymbolConfiguration = symbolConfiguration;
		}

		/// <summary>
		/// Gets/sets the symbol configurations of this symbol based control.
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, SymbolConfiguration> SymbolConfigurations
		{
			get
			{
				return mSymbolDict;
			}

			set
			{
				mSymbolDict = value;
				NotifyPropertyChanged(NameOfHelper.GetNameOf(() => SymbolConfigurations));
			}
		}
		
		/// <summary>
		/// Return the symbol. This must be overridden.
		/// </summary>
		/// <param name="symbolConfiguration">Symbol configuration to change.</param>
		/// <returns>The symbol the property is mapped to.</returns>
		public override Symbol GetRuntimeSymbol(SymbolConfiguration symbolConfiguration)
		{
			return _RuntimeSymbol;
		}

		/// <summary>
		/// New symbol values received. This must be overridden.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		public override void OnRxValue(Symbol symbol)
		{
			IApplicationService applicationService = ServiceContainer.Instance().ApplicationService;
			if (applicationService != null)
			{
				// Outside CANape the indicator is updated only while a measurement runs and the
				// panel shows indicators; in CANape it is always updated.
				if ((mPanel.ShowValueNotSetIndicators == true && applicationService.IsMeasurementRunning == true) ||
					applicationService.HostApplication == HostApplications.CANape)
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
		/// Returns the desired type of raw, physical, or implementation values. This must be overridden.
		/// </summary>
		/// <param name="symbolConfiguration">SymbolConfiguration.</param>
		/// <returns>Value type.</returns>
		public override SymbolValueTypes GetSymbolValueType(SymbolConfiguration symbolConfiguration)
		{
			return SymbolValueTypes.Phys;
		}

		/// <summary>
		/// A SymbolConfiguration has been changed. This must be overridden.
		/// </summary>
		/// <param name="symbolPropertyName">One element of the SupportedProperties list provided by GetSupportedSymbolPropertyNames</param>
		/// <param name="symbolConfiguration">The SymbolConfiguration that has been changed.</param>
		/// <param name="defaultDatabaseSettings">Default database settings that shall be used, if the database information is missing from the SymbolConfiguration (this might be null).</param>
		/// <param name="initialize">True the method has been invoked to do initialization after loading this panel.</param>
		public override void SymbolChanged(string symbolPropertyName, SymbolConfiguration symbolConfiguration, DefaultDatabaseSettings defaultDatabaseSettings, bool initialize)
		{
			// An equal configuration is skipped on ordinary changes, but during initialization the
			// DisplayOnly default must still be applied, so the method carries on.
			if ((SymbolConfiguration == symbolConfiguration) && (initialize == false))
			{
				return;
			}

			SymbolConfiguration = symbolConfiguration;

			// Set control properties from symbol
			if (Utility.IsControlProhibited(this, true) == false)
			{
				if (Utility.IsControlRestricted(this, true) == false)
				{
					if (defaultDatabaseSettings != null)
					{
						if (initialize == true)
						{
							// The database read-only default is applied only at initialization
							// after loading, so a later symbol change keeps the user's DisplayOnly
							// choice.
							DisplayOnly = defaultDatabaseSettings.ReadOnly;
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks which symbol exchange data types are used by this control. This must be overridden.
		/// </summary>
		/// <param name="symbolConfiguration">Symbol reference.</param>
		/// <returns>Returns the wanted combination of symbol exchange data types.</returns>
		public override SymbolExchangeDataTypes WantsSymbolExchangeDataTypes(SymbolConfiguration symbolConfiguration)
		{
			return SymbolExchangeDataTypes.Unknown;
		}

		/// <summary>
		/// Called to prepare the control if a block of symbols should be linked. No
		/// symbols will be linked if this method throws an exception, but IsLocked Property
		/// will be restored. This must be overridden.
		/// </summary>
		public override void BeginUpdate()
		{
		}

		/// <summary>
		/// Called after all symbols have been linked. If no symbols are linked in one block this
		/// will be called anyways. This must be overridden.
		/// </summary>
		public override void EndUpdate()
		{
		}

		/// <summary>
		/// Add a runtime symbol, i.e. add a symbol defined at runtime to this SymbolBasedPanel. Usually
		/// this is called after BeginUpdate and/or before EndUpdate.
		/// </summary>
		/// <param name="symbolConfiguration">SymbolConfiguration that is used to retrieve this property later.</param>
		/// <param name="symbol">Actual symbol that was cached at runtime</param>
		public override void AddRuntimeSymbol(SymbolConfiguration symbolConfiguration, Symbol symbol)
		{
			// This control holds a single runtime symbol, so the configuration argument is ignored
			// and the newest symbol replaces any earlier one.
			_RuntimeSymbol = symbol;
		}

		/// <summary>
		/// Remove a runtime symbol, i.e. remove a symbol defined at runtime from this SymbolBasedPanel.
		/// Usually this is called after BeginUpdate and/or before EndUpdate.
		/// </summary>
		/// <param name="symbolConfiguration">SymbolConfiguration that is used to retrieve this property later.</param>
		public override void RemoveRuntimeSymbol(SymbolConfiguration symbolConfiguration)
		{
			_RuntimeSymbol = null;
		}

		/// <summary>
		/// Sets the symbol properties belonging to each SymbolConfiguration for later use (in
		/// SymbolChanged method), e.g. at startup or after panel has been configured.
		/// This must be overridden.
		/// </summary>
		public override void InitializeSymbolConfigurations()
		{
		}

		/// <summary>
		/// Checks whether the CANoe/CANape symbol data types match the expected data types.
		/// This must be overridden.
		/// </summary>
		/// <returns>List of errors that occurred during type check. Null if there is no problem.</returns>
		public override GeneralError CheckSymbolDataTypes()
		{
			SymbolValueDatas valueData = null;
			SymbolError symbolError = null;

			// With no linked runtime symbol there is nothing to check, so no error is reported.
			if (_RuntimeSymbol == null)
			{
				return null;
			}

			SymbolValueTypes valueType = GetSymbolValueType(_SymbolConfiguration);
			switch (valueType)
			{
				case SymbolValueTypes.Phys:
					valueData = _RuntimeSymbol.PhysValue;
					break;
				case SymbolValueTypes.Raw:
					valueData = _RuntimeSymbol.RawValue;
					break;
				case SymbolValueTypes.Impl:
					valueData = _RuntimeSymbol.ImplValue;
					break;
			}

			if (valueData != null)
			{ 
				IApplicationService application = ServiceContainer.Instance().ApplicationService;
				// CANape skips the data type check, so no error is raised there for unsupported
				// types.
				if (application.HostApplication != HostApplications.CANape
					&& Utility.SupportsSymbolDataType(this, valueData.SymbolDataType, "") == false)
				{
					symbolError = new SymbolError(this, this.SymbolConfiguration);
				}
			}

			return symbolError;
		}

		/// <summary>
		/// Returns new tooltip text if a symbol is linked to the control. This
		/// replaces the tooltip text only temporarily, it will be reset when the
		/// symbol is unlinked or when the symbol is not available.
		/// </summary>
		/// <param name="symbolType">Type of target symbol or variable (typically one character), e.g. for CAPL, e.g. 'v'.</param>
		/// <param name="tooltip">Portions from SymbolConfiguration, indicated by BrowsePath or Network/Bus/Message/Signal.</param>
		public override void GetControlTooltip(ref SymbolTypes symbolType, ref string tooltip)
		{
			// Local copies keep the whole tooltip consistent if the fields change while it is
			// being built.
			Symbol runtimeSymbol = _RuntimeSymbol;
			SymbolConfiguration symbolConfiguration = _SymbolConfiguration;

			// Return if the corresponding variable could not be found (not all systems will check this)
			if (symbolConfiguration == null)
			{
				return;
			}

			// Once a configuration exists, the caller's tooltip is replaced rather than appended
			// to.
			tooltip = "";

			// Always append the symbol
			symbolType = symbolConfiguration.SymbolType;
			// A custom tooltip takes the place of the name lines; value details may still be
			// appended after it.
			if (string.Empty == symbolConfiguration.CustomToolTip)
			{
				tooltip = symbolConfiguration.DisplaySymbolName;
                tooltip += "\n";
                tooltip += symbolConfiguration.QualifiedName;
            }
			else
			{
				tooltip = symbolConfiguration.CustomToolTip;
			}

			// If there is a value append the value type
			if (runtimeSymbol != null)
			{
				IControlDisplayCapabilities displayCapabilities = this as IControlDisplayCapabilities;
				if (displayCapabilities != null)
				{
					int signChars = 0;

					// Append value type, append significant hex or bin value range
					SymbolValueTypes valueType = displayCapabilities.ActiveTypeDisplay;
					SymbolValueDatas valueData = null;
					switch (valueType)
					{
						case SymbolValueTypes.Phys:
							valueData = runtimeSymbol.PhysValue;
							break;
						case SymbolValueTypes.Raw:
							valueData = runtimeSymbol.RawValue;
							break;
						case SymbolValueTypes.Impl:
							valueData = runtimeSymbol.ImplValue;
							break;
					}

					// This test runs after the switch, so a value type outside Phys, Raw and Impl
					// that is not the default still reaches the hex and bin branches below with
					// valueData left null.
					if (valueType == default(SymbolValueTypes))
					{
						return;
					}

					bool hexActive = displayCapabilities.SupportsHexadecimalDisplay == true && displayCapabilities.IsHexadecimalDisplayActive == true;
					bool binActive = displayCapabilities.SupportsBinaryDisplay == true && displayCapabilities.IsBinaryDisplayActive == true;

					if (hexActive == true)
					{
						// Two hex digits per byte, so a 4-byte value gives 8 significant
						// characters.
						signChars = valueData.ByteCount;
						signChars *= 2;
					}
					else if (binActive == true)
					{
						// One binary digit per bit, so a 12-bit value gives 12 significant
						// characters.
						signChars = valueData.BitCount;
					}

					// Zero means neither hex nor binary display is active, so no character count
					// is shown.
					if (signChars > 0)
					{
                        tooltip += "\n";
						tooltip += StringResources.ToolTipSignChars.Replace("{0}", signChars.ToString());
					}

					// Signed or unsigned value
					if (valueType == SymbolValueTypes.Raw)
					{
                        tooltip += "\n";
						if (runtimeSymbol.RawValue.IsUnsigned == true)
						{
							tooltip += StringResources.ToolTipRawValueUnsigned;
						}
						else
						{
							tooltip += StringResources.ToolTipRawValueSigned;
						}
						// Raw values show only signedness; the significant range below is shown
						// only for other value types.
						return;
					}

					// Significant value range
					if ((hexActive == true) || (binActive == true))
					{
						// A negative minimum selects the signed range text; otherwise a positive
						// maximum selects the unsigned one, and an all-zero range adds nothing.
						if (valueData.SignificantMinimum < 0)
						{
                            tooltip += "\n";
							string s = StringResources.ToolTipPhysValueSigned.Replace("{0}", valueData.SignificantMinimum.ToString());
							s = s.Replace("{1}", valueData.SignificantMaximum.ToString());
							tooltip += s;
						}
						else if (valueData.SignificantMaximum > 0)
						{
                            tooltip += "\n";
                            string s = StringResources.ToolTipPhysValueUnsigned.Replace("{0}", valueData.SignificantMinimum.ToString());
							s = s.Replace("{1}", valueData.SignificantMaximum.ToString());
							tooltip += s;
						}
					}
				}
			}
		}

		/// <summary>
		/// Indicate whether a symbol was found. This must be overridden.
		/// </summary>
		/// <param name="symbolConfiguration">Symbol reference.</param>
		/// <returns>List of errors that occurred during runtime symbol lookup. Null
		/// if there is no problem.</returns>
		public override GeneralError CheckRuntimeSymbol(SymbolConfiguration symbolConfiguration)
		{
			GeneralError generalError = null;

			// A missing runtime symbol is reported against this control's own configuration; the
			// argument is not used.
			if (_RuntimeSymbol == null)
			{
				generalError = new SymbolError(this, this.SymbolConfiguration);
			}

			return generalError;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Get/set the SymbolConfiguration for this control.
		/// </summary>
		public SymbolConfiguration SymbolConfiguration
		{
			get
			{
				return _SymbolConfiguration;
			}
			set
			{
                // Equality goes through SymbolConfiguration.Equals, so an equal but distinct
                // instance is ignored: the dictionary is not updated, the designer is not made
                // read-only and no change event fires.
                if ((_SymbolConfiguration == null && value == null)
                    || (_SymbolConfiguration != null && _SymbolConfiguration.Equals(value)))
				{
					return;
				}

				_SymbolConfiguration = value;
				// The dictionary always keeps exactly the "Symbol" key, so SymbolConfigurations
				// reflects the current configuration, or null when none is linked.
				mSymbolDict["Symbol"] = value;

				if (DesignerCore != null)
				{
					DesignerCore.SetReadOnly();
				}

				ISymbolProviderService symbolProvider = ServiceContainer.Instance().SymbolProviderService;
				if (symbolProvider != null)
				{
					symbolProvider.FireControlSymbolChanged(this);
				}

				NotifyPropertyChanged(NameOfHelper.GetNameOf(() => SymbolConfigurations));
			}
		}

		/// <summary>
		/// Get the Symbol for this control.
		/// </summary>
		public Symbol RuntimeSymbol
		{
			get
			{
				return _RuntimeSymbol;
			}
		}

		#endregion

		#region Fields

		private SymbolConfiguration _SymbolConfiguration;
		private Symbol _RuntimeSymbol = null;

		private System.Collections.Generic.Dictionary<string, SymbolConfiguration> mSymbolDict = new System.Collections.Generic.Dictionary<string, SymbolConfiguration>()
		{
			{ "Symbol", null }
		};

		private ISymbolService mSymbolService;

		#endregion
	}
}
