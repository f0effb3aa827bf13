using System;
using System.Linq;
using Vector.COMdbLib;
using JaldaNex.BasicTypes;
using JaldaNex.DatabaseUtils;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.Properties;
using ZenraRo.SystemVariables;
using Vector.PopupList.Data;
using Vector.SymbolSelection.Data;
using Vector.ValidationFramework;
using JaldaNex.ValueObjects;
using JaldaNex.StartValues.Helpers;
using SVDataType = JaldaNex.ValueObjects.SVDataType;
using SysVarDataTypes = Vector.PopupList.Data.SysVarDataTypes;
using EnvVarDataTypes = Vector.PopupList.Data.EnvVarDataTypes;
using SignalDataTypes = Vector.PopupList.Data.SignalDataTypes;
using SignalBusFilterTypes = Vector.PopupList.Data.BusTypes;

namespace JaldaNex.StartValues.Model
{
  /// <summary>
  /// Validator of a single start value
  /// </summary>
  internal class StartValueValidator
  {
    #region private fields

    /// <summary>
    /// The whole start value model
    /// </summary>
    private StartValuesModel mModel;

    /// <summary>
    /// Presenter belonging to the underlying start value
    /// </summary>
    private StartValuePresenter mPresenter;

    /// <summary>
    /// Underlying start value
    /// </summary>
    private StartValue mStartValue;

    /// <summary>
    /// Overall validity of the underlying start value
    /// </summary>
    private bool mIsValid;

    /// <summary>
    /// Is configured value object valid?
    /// </summary>
    private bool mConfiguredValueObjectIsValid;

    /// <summary>
    /// Result collector of validation framework
    /// </summary>
    private IModelValidationResultCollector mResultCollector;

    #endregion private fields

    #region c'tor

    /// <summary>
    /// Creates a new instance of the <see cref="StartValueValidator"/> class based on a presenter and its corresponding model
    /// ("live-object-validation")
    /// </summary>
    /// <param name="presenter">The presenter with the start value</param>
    /// <param name="model">The model to which data of the presenter belongs.</param>
    public StartValueValidator(StartValuePresenter presenter, StartValuesModel model)
    {
      mModel = model;
      mPresenter = presenter;
      // The COM-mode constructor leaves mPresenter null; error paths that pass mPresenter then
      // hand null to the result collector or read ObjectToolTip from it.
      mStartValue = mPresenter.StartValue;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="StartValueValidator"/> class based on a start value and its corresponding
    /// model ("COM-object-validation")
    /// </summary>
    /// <param name="model">The model to which data of the presenter belongs.</param>
    /// <param name="startValue">The start value</param>
    public StartValueValidator(StartValuesModel model, StartValue startValue)
    {
      mModel = model;
      // mPresenter stays null here, so existence failures for a missing DB symbol would
      // dereference it when reading ObjectToolTip.
      mStartValue = startValue;
    }

    #endregion c'tor

    #region internal properties

    /// <summary>
    /// Is underlying start value valid?
    /// </summary>
    internal bool IsValid
    {
      get
      {
        return mIsValid;
      }
    }

    /// <summary>
    /// Indicates whether theValueObject belonging to the Symbol object is valid
    /// </summary>
    internal bool ConfiguredValueObjectIsValid
    {
      get
      {
        return mConfiguredValueObjectIsValid;
      }
      set
      {
        // The setter only ever ANDs: once false, assigning true leaves it false until Validate
        // resets it at the start of a round.
        mConfiguredValueObjectIsValid &= value;
      }
    }

    #endregion internal properties

    #region internal members

    /// <summary>
    /// Validates a start value and reports the result in a validation result collector
    /// </summary>
    /// <param name="resultCollector">The result collector of the validation framework</param>
    /// <param name="dataRefreshRequired">returns true if the symbol associated with the start value is invalid and the symbol list needs to be refreshed</param>
    /// <returns>true, if start value is valid, otherwise false</returns>
    internal bool Validate(IModelValidationResultCollector resultCollector, out bool dataRefreshRequired)
    {
      // Initialize before any early exit so callers always get a defined value, even when
      // validation is skipped.
      dataRefreshRequired = false;
      // Validation can only be performed if all needed members are initialized. Otherwise, we need to
      // take a further validation round that also refreshes the data.
      // The following method modifies properties of the start value, therefore the initialized state must be
      // checked and retriggered within the same validation cycle
      if (!this.mStartValue.IsInitialized)
      {
        // InitMembers changes start value properties, so it runs before the ValidationRequired
        // check below, letting this same cycle pick up the change.
        this.mStartValue.InitMembers(false); // do not initialize the raw/phys value if it is unknown
        dataRefreshRequired = true;
      }

      // A previously valid start value is only re-checked when it reports that validation is
      // required; an invalid one is always re-checked.
      if ((!mIsValid) || (mStartValue.ValidationRequired))
      {
        mResultCollector = resultCollector;
        // Every check below only ANDs false into these flags, so they must start true for each
        // round.
        mIsValid = true; // first mark all objects as valid, set them to false only if they are not valid
        mConfiguredValueObjectIsValid = true;
        // Inactive start values are never checked and count as valid.
        if (mStartValue.Active)
        {
          IConfiguredValueObject configValueObject = mStartValue.ConfiguredValueObject;
          IValueObject valueObject = null;
          if (configValueObject != null)
          {
            valueObject = configValueObject.GetValueObject();
          }

          // The existence check runs even when configValueObject is null and reports the missing
          // symbol; a failure here also skips all value checks.
          mStartValue.DbConnectionLost = !ValidateConfigValueObjectExistence(configValueObject);
          if (mStartValue.DbConnectionLost)
          {
            // Data refresh is required if connection to the DB is lost
            dataRefreshRequired = true;
          }
          else
          {
            if (mConfiguredValueObjectIsValid)
            {
              // Type and bus checks need the resolved DB symbol, so they run only when the
              // existence check passed.
              ValidateValueObject(configValueObject, valueObject);
            }
            ValidateRawValue(valueObject);
            ValidatePhysicalValue(valueObject);
          }
        }
        // Marks this round done, so ValidationRequired no longer forces another round until
        // something changes.
        mStartValue.SetValidated();
        // The collector is only borrowed for this call; the checks test it for null to tell
        // whether to report.
        mResultCollector = null;
      }

      return mIsValid;
    }

    /// <summary>
    /// Checks whether the object of a start value is existing in the start value model.
    /// Sets the error text for "live object validation" or sets the flag "ErrorText" within the start value in COM mode.
    /// </summary>
    /// <param name="configValueObject">The value object that contains the db object of the start value.</param>
    /// <returns>True, if db object of the start value is existing, otherwise false</returns>
    private bool ValidateConfigValueObjectExistence(IConfiguredValueObject configValueObject)
    {
      // An empty message means no problem was found; every branch below signals failure only by
      // setting it.
      string errorMessage = string.Empty;
      bool resultFlag = true;
      if (configValueObject == null)
      {
        // No value object found for start value.
        errorMessage = Resources.Validation_SymbolMissing;
      }
      else
      {
        IConfiguredDBSignal configDBSignalValueObject = configValueObject as IConfiguredDBSignal;
        IConfiguredEnvVar configEnvVarValueObject = configValueObject as IConfiguredEnvVar;
        IConfiguredSysVar configSysVarValueObject = configValueObject as IConfiguredSysVar;
        IConfiguredSysVarMember configSysVarMemberValueObject = configValueObject as IConfiguredSysVarMember;

        // Get the symbolic data if available to force retrieving them from the database
        if (configValueObject != null)
        {
          // Forces the symbol to be looked up in the database, so the DB references tested below
          // reflect the current database.
          configValueObject.GetSymbolicData();
        }

        // Only one of the four casts can match, so at most one branch sets the tooltip as the
        // error text.
        if ((configDBSignalValueObject != null) && (configDBSignalValueObject.DBSignal == null))
        {
          errorMessage = (mPresenter != null) ? mPresenter.ObjectToolTip : Resources.Validation_SymbolMissing;
        }
        else
        {
          if ((configEnvVarValueObject != null) && (configEnvVarValueObject.EnvVar == null))
          {
            errorMessage = (mPresenter != null) ? mPresenter.ObjectToolTip : Resources.Validation_SymbolMissing;
          }
          else
          {
            if ((configSysVarValueObject != null) && (configSysVarValueObject.SysVar == null))
            {
              errorMessage = (mPresenter != null) ? mPresenter.ObjectToolTip : Resources.Validation_SymbolMissing;
            }
            else
            {
              if ((configSysVarMemberValueObject != null) && (configSysVarMemberValueObject.SysVarMember == null))
              {
                errorMessage = (mPresenter != null) ? mPresenter.ObjectToolTip : Resources.Validation_SymbolMissing;
              }
            }
          }
        }
      }

      if (!string.IsNullOrEmpty(errorMessage))
      {
        if (mResultCollector != null)
        {
          SetErrorText(
            mResultCollector,
            ValidationErrorClass.LocalModelError,
            mPresenter,
            StartValuesModel.Handle_ConfiguredValueObject,
            errorMessage);
        }

        // &= false always yields false; the matching &= true keeps any earlier failure.
        this.mConfiguredValueObjectIsValid &= false;
        resultFlag = false;
      }
      else
      {
        this.mConfiguredValueObjectIsValid &= true;
      }

      return resultFlag;
    }

    /// <summary>
    /// Validates a value object.
    /// </summary>
    /// <param name="configValueObject">The configured value object to validate</param>
    /// <param name="valueObject">The value object to validate</param>
    private void ValidateValueObject(IConfiguredValueObject configValueObject, IValueObject valueObject)
    {
      string errorMessage = string.Empty;

      // Both objects are required; either one null is reported as a missing symbol.
      if ((configValueObject != null) && (valueObject != null))
      {
        switch (valueObject.ObjectType)
        {
          case ValueObjectType.SV:
          case ValueObjectType.SVMember:
            // The sys var checks are chained through errorMessage: each returns at once when an
            // earlier one already set a message, so only the first error is kept.
            CheckSysVarDataType(configValueObject, ref errorMessage);
            CheckSysVarFlags(configValueObject, ref errorMessage);
            break;
          case ValueObjectType.EnvVar:
            CheckEnvVarDataType(configValueObject, ref errorMessage);
            break;
          case ValueObjectType.Signal:
            // Signal checks run in this order and stop at the first error: bus, Tx node, raw type,
            // then physical type.
            CheckSignalBusType(valueObject, ref errorMessage);
            CheckSignalTxNode(valueObject, ref errorMessage);
            CheckSignalRawDataType(valueObject, ref errorMessage);
            CheckSignalPhysDataType(valueObject, ref errorMessage);
            break;
          case ValueObjectType.RawSignal:
            CheckSignalBusType(valueObject, ref errorMessage);
            // For raw signals only numeric raw and physical types are checked; other types pass
            // without a data type check.
            if (valueObject.RawValueType.IsNumberType())
            {
              CheckSignalRawDataType(valueObject, ref errorMessage);
            }

            if (valueObject.ValueType.IsNumberType())
            {
              CheckSignalPhysDataType(valueObject, ref errorMessage);
            }
            break;
          default:
            // Any other symbol type is rejected regardless of the model's filters.
            errorMessage = Resources.Validation_IllegalSymbolType;
            break;
        }
      }
      else
      {
        errorMessage = Resources.Validation_SymbolMissing;
      }

      if (!string.IsNullOrEmpty(errorMessage))
      {
        if (mResultCollector != null)
        {
          SetErrorText(
            mResultCollector,
            ValidationErrorClass.LocalModelError,
            mPresenter,
            StartValuesModel.Handle_ConfiguredValueObject,
            errorMessage);
        }
        
        this.mConfiguredValueObjectIsValid &= false;
        // Unlike the existence check, a type or bus error also makes the start value invalid as a
        // whole.
        this.mIsValid &= false;
      }
      else
      {
        this.mConfiguredValueObjectIsValid &= true;
        this.mIsValid &= true;
      }
    }

    /// <summary>
    /// Validates a physical value of the value object.
    /// </summary>
    /// <param name="valueObject">The value object to validate</param>
    private void ValidatePhysicalValue(IValueObject valueObject)
    {
      string errorMessage = string.Empty;

      if (valueObject != null)
      {
        Type valueType = mStartValue.GetPhysValueType();

        // Physical values are always parsed as decimal; only raw values accept hexadecimal input.
        if (!ValueHelpers.CanConvert(valueType, mStartValue.PhysValueString, false))
        {
          // These common types get the plain illegal value message; any other type gets the
          // message naming its data type.
          if ((valueType.Equals(typeof(byte[]))) ||
              (valueType.Equals(typeof(string))) ||
              (valueType.Equals(typeof(Int32))) ||
              (valueType.Equals(typeof(Int64))) ||
              (valueType.Equals(typeof(Double))))
          {
            errorMessage = string.Format(Resources.Validation_IllegalValue, ValueHelpers.GetDataTypeDescription(valueType));
          }
          else
          {
            errorMessage = string.Format(Resources.Validation_IllegalValue_DataType, ValueHelpers.GetDataTypeDescription(valueType));
          }
          // This call does not check mResultCollector, unlike the raw value path, so it relies on
          // a collector being present outside COM mode.
          SetErrorText(mResultCollector, ValidationErrorClass.LocalModelError, mPresenter, StartValuesModel.Handle_PhysicalValue, errorMessage);
          this.mIsValid &= false;
          // A value that does not parse is not range checked.
          return;
        }
        else
        {
          // The parsed physical value is compared against the DataTypeMin and DataTypeMax limits
          // of the value object.
          CheckValueRange(valueObject, mStartValue.PhysValue, ref errorMessage);
          if (!string.IsNullOrEmpty(errorMessage))
          {
            if (mResultCollector != null)
            {
              SetErrorText(mResultCollector, ValidationErrorClass.LocalModelError, mPresenter, StartValuesModel.Handle_PhysicalValue, errorMessage);
            }
            this.mIsValid &= false;
          }
        }
      }
    }

    /// <summary>
    /// Validates the raw value of the value object.
    /// </summary>
    /// <param name="valueObject">The value object to validate</param>
    private void ValidateRawValue(IValueObject valueObject)
    {
      string errorMessage = string.Empty;

      if (valueObject != null)
      {
        // Hex detection decides how the raw string is parsed, so hexadecimal raw input passes the
        // conversion check.
        bool isHex = ValueHelpers.IsHexadecimalNumber(mStartValue.RawValueString);
        if (!ValueHelpers.CanConvert(valueObject.RawValueType, mStartValue.RawValueString, isHex))
        {
          if (mResultCollector != null)
          {
            if ((valueObject.RawValueType.Equals(typeof(byte[]))) ||
                (valueObject.RawValueType.Equals(typeof(string))) ||
                (valueObject.RawValueType.Equals(typeof(UInt32))) ||
                (valueObject.RawValueType.Equals(typeof(UInt64))) ||
                (valueObject.RawValueType.Equals(typeof(Int32))) ||
                (valueObject.RawValueType.Equals(typeof(Int64))) ||
                (valueObject.RawValueType.Equals(typeof(Double))))
            {
              errorMessage = string.Format(Resources.Validation_IllegalValue, ValueHelpers.GetDataTypeDescription(valueObject.RawValueType));
            }
            else
            {
              errorMessage = string.Format(Resources.Validation_IllegalValue_DataType, ValueHelpers.GetDataTypeDescription(valueObject.RawValueType));
            }
            SetErrorText(mResultCollector, ValidationErrorClass.LocalModelError, mPresenter, StartValuesModel.Handle_RawValue, errorMessage);
          }
          // The start value is invalid even when there is no collector to receive the message.
          this.mIsValid &= false;
          return;
        }
        else
        {
          // The range check here uses PhysValue, not the raw value, with the same data type limits
          // as the physical check.
          CheckValueRange(valueObject, mStartValue.PhysValue, ref errorMessage);
          if (!string.IsNullOrEmpty(errorMessage))
          {
            if (mResultCollector != null)
            {
              // Calls the collector directly, so this message bypasses SetErrorText and its
              // COM-mode handling.
              mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mPresenter, StartValuesModel.Handle_RawValue, errorMessage);
            }
            this.mIsValid &= false;
          }
        }
      }
    }

    /// <summary>
    /// Checks the data type of the sys var.
    /// </summary>
    /// <param name="dataType">Type of the data.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckSysVarDataType(SVDataType dataType, ref string errorMessage)
    {
      switch (dataType)
      {
        case SVDataType.DATA:
          // Each case passes only if the model's flag set contains the matching flag; falling out
          // of the switch means the type is not allowed.
          if ((mModel.SysVarDataType & SysVarDataTypes.Data) == SysVarDataTypes.Data)
          {
            return;
          }
          break;

        case SVDataType.ENUM:
          if ((mModel.SysVarDataType & SysVarDataTypes.Enum) == SysVarDataTypes.Enum)
          {
            return;
          }
          break;

        case SVDataType.FLOAT:
          if ((mModel.SysVarDataType & SysVarDataTypes.Float) == SysVarDataTypes.Float)
          {
            return;
          }
          break;

        case SVDataType.INTEGER:
          if ((mModel.SysVarDataType & SysVarDataTypes.Integer) == SysVarDataTypes.Integer)
          {
            return;
          }
          break;

        case SVDataType.LONG_DATA:
          if ((mModel.SysVarDataType & SysVarDataTypes.LongData) == SysVarDataTypes.LongData)
          {
            return;
          }
          break;

        case SVDataType.STRING:
          if ((mModel.SysVarDataType & SysVarDataTypes.String) == SysVarDataTypes.String)
          {
            return;
          }
          break;

        case SVDataType.DATA_TYPES:
          if ((mModel.SysVarDataType & SysVarDataTypes.DataTypes) == SysVarDataTypes.DataTypes)
          {
            return;
          }
          break;

        case SVDataType.QUEUE:
        // Queue and unknown sys var types are never allowed.
        case SVDataType.UNKNOWN:
          break;
      }

      errorMessage = Resources.Validation_IllegalSysVarDataType;
    }

    /// <summary>
    /// Checks the data type of the sys var.
    /// </summary>
    private void CheckSysVarDataType(IConfiguredValueObject configValueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      // Only sys vars and sys var members are checked here; other objects pass unchanged.
      if (!(configValueObject is IConfiguredSysVar) && !(configValueObject is IConfiguredSysVarMember))
      {
        return;
      }

      // None means the model accepts no sys vars at all, which gets its own message instead of a
      // data type error.
      if (mModel.SysVarDataType == SysVarDataTypes.None)
      {
        errorMessage = Resources.Validation_SysVarsNotAllowed;
      }
      else
      {
        var dataType = configValueObject.GetSvDataType();

        CheckSysVarDataType(dataType, ref errorMessage);
      }
    }

    /// <summary>
    /// Checks the flags of the sys var.
    /// </summary>
    private void CheckSysVarFlags(IConfiguredValueObject configValueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      var configSysVar = configValueObject as IConfiguredSysVar;
      var configSysVarMember = configValueObject as IConfiguredSysVarMember;

      ISystemVariable sysVar = null;

      if (configSysVar != null)
      {
        sysVar = configSysVar.SysVar;
      }
      else
      {
        if (configSysVarMember != null)
        {
          sysVar = configSysVarMember.SysVar;
        }
      }

      // Read-only sys vars are rejected unless the model explicitly allows them.
      if ((sysVar != null) && (sysVar.ReadOnly) && (!mModel.SysVarMayBeReadonly))
      {
        errorMessage = Resources.Validation_ReadonlySysVarsNotAllowed;
      }
    }

    /// <summary>
    /// Checks the data type of the environment variable.
    /// </summary>
    /// <param name="configValueObject">The value object to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckEnvVarDataType(IConfiguredValueObject configValueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      var configEnvVar = configValueObject as IConfiguredEnvVar;
      // The cast is not checked for null; this method is only reached for the EnvVar object type.
      var envVar = configEnvVar.EnvVar;

      if (mModel.EnvVarDataType == EnvVarDataTypes.None)
      {
        errorMessage = Resources.Validation_EnvVarsNotAllowed;
      }
      else
      {
        if (envVar == null)
        {
          errorMessage = Resources.Validation_UnknownEnvVar;
        }
        else
        {
          EnvVarDataType dataType = envVar.DataType;
          switch (dataType)
          {
            // Undef falls through to the illegal data type message.
            case EnvVarDataType.Undef:
              break;

            case EnvVarDataType.Int:

              if ((mModel.EnvVarDataType & EnvVarDataTypes.Int) == EnvVarDataTypes.Int)
              {
                return;
              }
              break;

            case EnvVarDataType.Float:

              if ((mModel.EnvVarDataType & EnvVarDataTypes.Float) == EnvVarDataTypes.Float)
              {
                return;
              }
              break;

            case EnvVarDataType.Data:
              if ((mModel.EnvVarDataType & EnvVarDataTypes.Data) == EnvVarDataTypes.Data)
              {
                return;
              }
              break;

            case EnvVarDataType.String:
              if ((mModel.EnvVarDataType & EnvVarDataTypes.String) == EnvVarDataTypes.String)
              {
                return;
              }
              break;
          }

          errorMessage = Resources.Validation_IllegalEnvVarDataType;
        }
      }
    }

    /// <summary>
    /// Checks the bus type of the signal.
    /// </summary>
    /// <param name="valueObject">The value object to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckSignalBusType(IValueObject valueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      ISignal signal = null;
      object underlyingObject = valueObject.GetUnderlyingObject();
      if (underlyingObject is IMappedSignal)
      {
        signal = ((IMappedSignal)underlyingObject).Signal;
        if (signal != null)
        {
          IFlexRayCluster flexrayCluster = signal.DBNetwork as IFlexRayCluster;
          ICANBus canBus = signal.DBNetwork as ICANBus;
          ILINBus linBus = signal.DBNetwork as ILINBus;
          IAFDXBus AFDXBus = signal.DBNetwork as IAFDXBus;
          IEthernetCluster ethernet = signal.DBNetwork as IEthernetCluster;

          if (canBus != null)
          {
            // A CAN signal is allowed if either the CAN or the CanFd flag is set.
            if ((mModel.SignalBusFilterType & (SignalBusFilterTypes.CAN | SignalBusFilterTypes.CanFd)) == 0)
            {
              errorMessage = Resources.Validation_SignalsNotAllowed;
            }
          }
          else if (linBus != null)
          {
            if ((mModel.SignalBusFilterType & SignalBusFilterTypes.LIN) == 0)
            {
              errorMessage = Resources.Validation_LINSignalsNotAllowed;
            }
          }
          else if (flexrayCluster != null)
          {
            if ((mModel.SignalBusFilterType & SignalBusFilterTypes.FlexRay) == 0)
            {
              errorMessage = Resources.Validation_FlexRaySignalsNotAllowed;
            }
          }
          else if (AFDXBus != null)
          {
            if ((mModel.SignalBusFilterType & SignalBusFilterTypes.AFDX) == 0)
            {
              errorMessage = Resources.Validation_AfdxSignalsNotAllowed;
            }
          }
          else if (ethernet != null)
          {
            if ((mModel.SignalBusFilterType & SignalBusFilterTypes.Ethernet) == 0)
            {
              errorMessage = Resources.Validation_EthernetSignalsNotAllowed;
            }
          }
          else
          {
            errorMessage = Resources.Validation_UnknownSignalBusType;
          }
        }
        else
        {
          errorMessage = Resources.Validation_UnknownSignal;
        }
      }
      else if (underlyingObject is IDataTypeDeclaration)
      {
        if ((mModel.SignalBusFilterType & SignalBusFilterTypes.Ethernet) == 0)
        {
          errorMessage = Resources.Validation_SignalsNotAllowed;
        }
      }
      else
      {
        errorMessage = Resources.Validation_UnknownSignal;
      }
    }

    /// <summary>
    /// Checks whether the signal has a valid TxNode.
    /// </summary>
    /// <param name="valueObject">The value object to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckSignalTxNode(IValueObject valueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      IFrameOrPDU framePdu = null;
      object underlyingObject = valueObject.GetUnderlyingObject();
      if (underlyingObject is IMappedSignal)
      {
        framePdu = ((IMappedSignal)underlyingObject).FrameOrPDU;
      }

      // A signal without a frame or PDU, or with no Tx nodes, is rejected; this also covers
      // underlying objects that are not mapped signals.
      if ((framePdu == null) || (framePdu.TxNodes == null) || (framePdu.TxNodes.Count == 0))
      {
        errorMessage = Resources.Validation_SignalWithoutTxNode;
      }
    }

    /// <summary>
    /// Checks the data type of the signal.
    /// </summary>
    /// <param name="valueObject">The value object to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckSignalRawDataType(IValueObject valueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      // None means no signals are accepted, whatever their type.
      if (mModel.SignalDataType == SignalDataTypes.None)
      {
        errorMessage = Resources.Validation_SignalsNotAllowed;
        return;
      }

      Type signalType = null;
      Type valueType = valueObject.RawValueType;
      if (valueType != null)
      {
        signalType = valueType;
      }

      if (signalType == null)
      {
        errorMessage = Resources.Validation_UnknownSignal;
        return;
      }
      else
      {
        if (signalType.Equals(typeof(Double)) && ((mModel.SignalDataType & SignalDataTypes.Double) == SignalDataTypes.Double))
        {
          return;
        }
        else if (signalType.Equals(typeof(float)) && ((mModel.SignalDataType & SignalDataTypes.Float) == SignalDataTypes.Float))
        {
          return;
        }
        else if (signalType.Equals(typeof(Int32)) || signalType.Equals(typeof(UInt32)))
        {
          if ((mModel.SignalDataType & SignalDataTypes.Int) == SignalDataTypes.Int)
          {
            return;
          }
        }
        else if (signalType.Equals(typeof(string)) && ((mModel.SignalDataType & SignalDataTypes.String) == SignalDataTypes.String))
        {
          return;
        }
        else if (signalType.Equals(typeof(byte[])) && ((mModel.SignalDataType & SignalDataTypes.Byte) == SignalDataTypes.Byte))
        {
          return;
        }
        else if (signalType.Equals(typeof(long)) || signalType.Equals(typeof(ulong)))
        {
          if ((mModel.SignalDataType & SignalDataTypes.Int) == SignalDataTypes.Int)
          {
            return;
          }
        }
      }

      errorMessage = string.Format(Resources.Validation_IllegalSignalDataType, ValueHelpers.GetDataTypeDescription(signalType));
    }

    /// <summary>
    /// Checks the data type of the signal.
    /// </summary>
    /// <param name="valueObject">The value object to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckSignalPhysDataType(IValueObject valueObject, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      Type signalType = null;
      // Reading ValueType may throw; any exception is treated as an unknown signal.
      try
      {
        signalType = valueObject.ValueType;
      }
      catch (Exception) {};
      if (signalType == null)
      {
        errorMessage = Resources.Validation_UnknownSignal;
        return;
      }
      else
      {
        // Only double, Int32 and Int64 physical types can pass; float, string and byte arrays are
        // always rejected here.
        if ((signalType == typeof(Double)) && ((mModel.SignalDataType & SignalDataTypes.Double) == SignalDataTypes.Double))
        {
          return;
        }
        else if ((signalType == typeof(Int32)) && ((mModel.SignalDataType & SignalDataTypes.Int) == SignalDataTypes.Int))
        {
          return;
        }
        else if ((signalType == typeof(Int64)) && ((mModel.SignalDataType & SignalDataTypes.Int) == SignalDataTypes.Int))
        {
          return;
        }
      }

      errorMessage = string.Format(Resources.Validation_IllegalSignalDataType, ValueHelpers.GetDataTypeDescription(signalType));
    }

    /// <summary>
    /// Checks whether the value is in value range.
    /// </summary>
    /// <param name="valueObject">The value object to check.</param>
    /// <param name="value">The value to check.</param>
    /// <param name="errorMessage">The error message.</param>
    private void CheckValueRange(IValueObject valueObject, object value, ref string errorMessage)
    {
      if (!string.IsNullOrEmpty(errorMessage))
      {
        return;
      }

      if (valueObject != null)
      {
        if (value != null)
        {
          // Non-numeric values such as strings or byte arrays are not range checked.
          if (ValueHelpers.IsNumberType(value.GetType()))
          {
            // The value is widened to double before comparing, so a 64-bit value near the limits
            // may round, for example 2^63-1 becomes 2^63.
            double dblValue = (double)ValueHelpers.ConvertValueType(typeof(double), value, false);
            if ((dblValue < valueObject.DataTypeMin) || (dblValue > valueObject.DataTypeMax))
            {
              errorMessage = Resources.Validation_ValueOutOfRangeOfDataType;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds an error message to a result collector.  If the model is loaded by a COM application this method
    /// adds the message to the ErrorMessage property of the model, otherwise the message gets added to the result collector.
    /// </summary>
    /// <param name="resultCollector">The result collector</param>
    /// <param name="errorClass">The error class</param>
    /// <param name="presenter">The presenter</param>
    /// <param name="colHandle">The handle of the column that contains the error</param>
    /// <param name="errorText">The error text</param>
    private void SetErrorText(IModelValidationResultCollector resultCollector, uint errorClass, StartValuePresenter presenter, int colHandle, string errorText)
    {
      if (mModel.IsCOMMode == false)
      {
        resultCollector.SetErrorText(errorClass, presenter, colHandle, errorText);
      }
      else
      {
        // In COM mode a message is appended only while ErrorMessages is empty, so only the first
        // error of the model is kept, prefixed with a line break.
        if (string.IsNullOrEmpty(mModel.ErrorMessages))
        {
          mModel.ErrorMessages += "\r\n" + errorText;
        }
      }
    }

    #endregion internal members
  }
}
