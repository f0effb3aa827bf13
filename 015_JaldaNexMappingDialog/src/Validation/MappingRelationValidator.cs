/*
 * Checks one mapping relation between a source and a destination symbol and reports each problem
 * to a result collector. Validate is the entry point. It passes inactive relations at once and
 * checks that both ends are set and differ. For symbol mappings it then runs ValidateSymbols,
 * which checks each end's existence, kind, raw data type and access rights against MappingHelper's
 * SymbolAccessSettings, then the factor, type compatibility, update assignment and transmission
 * flag. The outcome is kept in mIsValid: the helpers lower it as they fail, and later calls read
 * it to decide whether the symbol checks must run again.
 */
using System;
using System.Linq;

using System.Linq.Expressions;


using JaldaNex.MappingDialog.DataModel;
using JaldaNex.SymbolSelection;
using Vector.ValidationFramework;
using Vector.ValidationFramework.Data;
using Vector.WinFormsMvvm;

using JaldaNex.Common.SymbolAccessControl;
using JaldaNex.ValueObjects;

using Vector.COMdbLib;
using JaldaNex.DataExchange;
using JaldaNex.MappingDialog.Helpers;
using ZenraRo.SystemVariables;
using Vector.PopupList.Data;
using JaldaNex.MappingDialog.Properties;
using Vector.PopupList.Editors;



namespace JaldaNex.MappingDialog.Validation
{
    /// <summary>
    /// One validator per relation model. The model is fixed at construction, and the result of the
    /// last run stays in mIsValid between calls.
    /// </summary>
    public class MappingRelationValidator
    {
        /// <summary>
        /// The relation every check reads; it is never reassigned after construction.
        /// </summary>
        private MappingRelationModel mModel;

        /// <summary>
        /// Result of the most recent run. It starts false, so the first ValidateSymbols call always
        /// runs the full symbol checks. Helpers set it false directly when they record an error.
        /// </summary>
        private bool mIsValid;
        /// <summary>
        /// Set only while Validate runs and cleared before it returns. SetErrorText reads through
        /// this field, so the private checks must only run from inside Validate.
        /// </summary>
        private MappingControlValidatorResultCollector mResultCollector;


        ///<summary>
        /// Gets an flag indicating whether the model is valid or not.
        ///</summary> 
        internal bool IsValid
        {
            get { return mIsValid; }
            // The setter is internal. Setting it to false makes the next ValidateSymbols call redo
            // the symbol checks instead of returning the cached result.
            set
            {
                mIsValid = value;
            }
        }

        #region Methods

        public MappingRelationValidator(MappingRelationModel model)
        {
            // Validate reads mModel.Active at once, so the model is expected to be non-null.
            mModel = model;

        }

        /// <summary>
        /// Validates that the control's model is a valid model for processing.
        /// </summary>
        /// <returns><c>true</c> if the model is valid, otherwise <c>false</c>.</returns>
        internal bool Validate(MappingControlValidatorResultCollector resultCollector, ValidationDisplayDepth validationDisplayDepth)
        {

            // Starts true and is only ever lowered; both the mapping checks and the symbol checks
            // can clear it.
            bool validationSucceeded = true;

            if(!mModel.Active)
            {
                // An inactive relation passes without touching mIsValid, the collector or the
                // model's warning flags, so these keep their values from the last run.
                return true;
            }

            // Must come before any check, because SetErrorText writes into the collector through
            // this field.
            mResultCollector = resultCollector;
            
            // Validate mapping
            if (!IsMappingRelationComplete() || IsEqualSourceAndDestination())
            {
                // || short-circuits, so IsEqualSourceAndDestination runs only when both ends are
                // set. A relation with a missing end therefore gets only the incomplete-mapping
                // errors.
                validationSucceeded = false;
            }

            // Validate symbols
            if (mModel.MappingType == MappingTypes.eSymbolMapping)
            {
                // ValidateSymbols resets mIsValid to true internally before its own checks. The &=
                // keeps an earlier mapping failure in the combined result.
                validationSucceeded &= ValidateSymbols(resultCollector, validationDisplayDepth);
            }

            // The combined result becomes the cached state. The next ValidateSymbols call uses it
            // to decide whether the symbol checks must run again.
            this.mIsValid = validationSucceeded;
            // Cleared so the collector is referenced only for the duration of this call.
            mResultCollector = null;

            return this.mIsValid;

        }

        private bool IsMappingRelationComplete()
        {
            // Both ends are checked rather than stopping at the first. A relation missing both
            // gets an incomplete-mapping error on SourceSsi and on DestSsi, reported at Mapping
            // depth.
            bool mappingRelationComplete = true;
            if (mModel.SourceSsi == null)
            {

                SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), Resources.Validation_MappingIncomplete, ValidationResultDepth.Mapping);
                mappingRelationComplete = false;
            }
            if (mModel.DestSsi == null)
            {

                SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.DestSsi), Resources.Validation_MappingIncomplete, ValidationResultDepth.Mapping);
                mappingRelationComplete = false;
            }

            return mappingRelationComplete;
        }

        private bool IsEqualSourceAndDestination()
        {
            // Example: both ends have the same network name and full name, both are CANRD, and
            // their bus types differ, so this is not a duplicate. The same pair with equal bus
            // types, or with either end not CANRD, is a duplicate and gets an error on both ends.
            bool result = false;

            // Guards the property reads below; a relation with a missing end is never treated as a
            // duplicate.
            if (mModel.SourceSsi == null || mModel.DestSsi == null)
                return false;


            if (mModel.SourceSsi.NetworkName == mModel.DestSsi.NetworkName && mModel.SourceSsi.FullName == mModel.DestSsi.FullName)
            {   // CAN RD is not a mapping duplicate!
                if (mModel.SourceSsi.ItemType != SymbolItemType.CANRD || mModel.DestSsi.ItemType != SymbolItemType.CANRD
                    || mModel.SourceSsi.BusType == mModel.DestSsi.BusType)
                {
                    result = true;

                    // The same message is set on DestSsi and SourceSsi, so both ends show the
                    // conflict at DataModel depth.
                    SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.DestSsi), Resources.Validation_SourceAndDestEqual, ValidationResultDepth.DataModel);
                    SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), Resources.Validation_SourceAndDestEqual, ValidationResultDepth.DataModel);
                }
            }
            return result;
        }

        private bool ValidateSymbols(IModelValidationResultCollector resultCollector, ValidationDisplayDepth validationDisplayDepth)
        {
            // Without a model, the cached result of the previous run is returned.
            if (mModel == null)
            {
                return this.mIsValid;
            }

            // Note: This is sort of a quick and dirty workaround to circumnavigate the vifa lib 
            // caching behaviour. It's questionable as the whole mapping model still won't be validated until
            // the symbol access popup window is visible.
            if (mModel.Active && validationDisplayDepth == ValidationDisplayDepth.MappingModel || mModel.SymbolValidationRequired || !IsValid || mModel.HasValidationWarning)
            {
                // The block runs in four cases: the relation is active and the display depth is
                // MappingModel, the model asks for symbol validation, the last result was invalid,
                // or the model carries a validation warning. && binds tighter than ||. Otherwise
                // the cached mIsValid is returned unchanged. Resetting to true here lets each
                // helper below only lower it.
                this.mIsValid = true;
                // Each end has its own flag, so a failed source does not skip the destination
                // checks. Each end's detailed checks run only if that end's existence check
                // passed.
                bool isValid = true;
                bool isValid2 = true;

                // Warning flags are cleared first so warnings from an earlier run do not remain
                // once the cause is gone; the checks below set them again where needed.
                mModel.HasDataTypeWarning = false;
                mModel.HasSeparateTransmissionFlagWarning = false;

                ValidateConfigValueObjectExistence(mModel.SourceConfigValueObject,
                    NameOfHelper.GetNameOf(() => mModel.SourceSsi), ref isValid);
                if (isValid)
                    ValidateValueObject(mModel.SourceConfigValueObject, 
                        NameOfHelper.GetNameOf(() => mModel.SourceSsi), true, ref isValid);

                ValidateConfigValueObjectExistence(mModel.DestConfigValueObject,
                    NameOfHelper.GetNameOf(() => mModel.DestSsi), ref isValid2);
                if (isValid2)
                    ValidateValueObject(mModel.DestConfigValueObject, 
                        NameOfHelper.GetNameOf(() => mModel.DestSsi), false, ref isValid2);

                // A zero factor fails even when both symbols are fine. This runs whatever the
                // existence results were.
                if (mModel.Factor == 0)
                {
                    SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.Factor), Resources.Validation_FactorIsZero, ValidationResultDepth.DataModel);
                    this.mIsValid = false;
                }

                // The type checks need both data types, so they wait until the model reports the
                // symbol mapping as initialized. Each later step runs only while no error has been
                // found, in this order: type compatibility, update assignment, transmission flag.
                if (mModel.IsSymbolMappingInitialized)
                {
                    if (mIsValid)
                    {
                        // Each of these two returns early for the other's kind of source type,
                        // scalar or not, so at most one of them does any work.
                        CheckNonScalarTypeCompatibility();
                        CheckScalarTypeCompatibility();
                    }
                    if (mIsValid)
                    {
                        CheckAssignment(mModel.SourceConfigValueObject, mModel.DestConfigValueObject);
                    }
                    if (mIsValid)
                    {
                        CheckTransmissionFlag();
                    }
                }
            }

            return this.mIsValid;
        }
        

        /// <summary>
        /// With ShowAllErrors, the message is attached to the given property of the relation and
        /// also to the Name of its logical group, so the group shows the error as well. Otherwise
        /// messages go into ComErrorMessages with a leading line break, and only while that text is
        /// still null or empty. Warnings take the same path as errors.
        /// </summary>
        private void SetErrorText(uint errorClass, MappingRelationModel mappingRelation, string propName, string errorText, ValidationResultDepth resultDepth)
        {
            if (mResultCollector.ShowAllErrors)
            {
                mResultCollector.SetErrorText(errorClass, mappingRelation, propName, errorText, resultDepth);
                mResultCollector.SetErrorText(errorClass, mappingRelation.LogicalGroup, () => mappingRelation.LogicalGroup.Name, errorText, resultDepth);
            }
            else
            {
                if (String.IsNullOrEmpty(mResultCollector.ComErrorMessages))
                {
                    mResultCollector.ComErrorMessages += "\r\n" + errorText;
                }
            }
        }

        #region Assignment & assignment helper methodes
        /// <summary>
        /// True only when both objects are system variables or system variable members whose
        /// namespaces, as taken from their object ids, are equal. CheckAssignment uses this to
        /// reject OnUpdate mappings where sender and receiver share a namespace.
        /// </summary>
        internal static bool IsEqualSysVarAndNamespace(IConfiguredValueObject configValueObject1, IConfiguredValueObject configValueObject2)
        {
            bool isEqual = false;

            if (configValueObject1 is IConfiguredSysVar || configValueObject1 is IConfiguredSysVarMember)
            {
                if (configValueObject2 is IConfiguredSysVar || configValueObject2 is IConfiguredSysVarMember)
                {
                    // Check "Update" assignment --> Sender and receiver must not be identical
                    // System variables and namespaces may be identical, if their name do not match
                    string vObj1_Namespace = GetSysVarNamespaceByObjectId(configValueObject1);
                    string vObj2_Namespace = GetSysVarNamespaceByObjectId(configValueObject2);
                    
                    // String.Equals compares ordinally here. The helper never returns null,
                    // because it starts from an empty string.
                    if (vObj1_Namespace.Equals(vObj2_Namespace))
                    {
                        isEqual = true;
                    }
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Get the identical namespace
        /// </summary>
        private static string GetSysVarNamespaceByObjectId(IConfiguredValueObject configValueObject)
        {
            // The result stays empty unless the value object resolves to a system variable or a
            // system variable member.
            string sysVarNamespace = "";
            char[] delimiterChar = { '|' };
            string cvoId = configValueObject.GetValueObjectId();

            // The object id is split on '|'. The namespace is its first two segments joined again,
            // so an id "A|B|C" gives "A|B".
            string[] objectIdReference = cvoId.Split(delimiterChar);

            // get valueObject of CVO
            IValueObject uObject = configValueObject.GetValueObject();
            if(uObject!=null)
            {
                if (uObject.ObjectType.Equals(ValueObjectType.eSystemVariable) || 
                    uObject.ObjectType.Equals(ValueObjectType.eSystemVariableMember))
                {
                    // This string.Join overload reads exactly two entries from index 0, so the id
                    // must have at least two segments here; with fewer it throws
                    // ArgumentOutOfRangeException.
                    sysVarNamespace = string.Join("|", objectIdReference, 0, 2);
                }
            }
            return sysVarNamespace;
        }

        private void CheckAssignment(IConfiguredValueObject sourceConfigValueObject, IConfiguredValueObject destinationConfigValueObject)
        {
            // Only the OnUpdate assignment is restricted; any other assignment type passes.
            if (mModel.Assignment.Equals(AssignmentType.OnUpdate))
            {
                if (IsEqualSysVarAndNamespace(sourceConfigValueObject, destinationConfigValueObject))
                {
                    // The error is placed on SourceSsi only, at DataModel depth.
                    SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), Resources.Validation_SymbolsEqual_Update, ValidationResultDepth.DataModel);
                    this.mIsValid = false;
                }
            }
        }

        /// <summary>
        /// Flags a source system variable that has separate transmissions in a simulation step when
        /// the destination does not keep them. That covers a destination system variable without
        /// the property and any destination that is not a system variable. This only warns and
        /// never touches mIsValid.
        /// </summary>
        private void CheckTransmissionFlag()
        {
            IConfiguredValueObject sourceConfigValueObject = mModel.SourceConfigValueObject;
            IConfiguredValueObject destinationConfigValueObject =mModel.DestConfigValueObject;
            string resultMessage = string.Empty;

            IValueObject valueObject = sourceConfigValueObject.GetValueObject();
            if (valueObject != null)
            {
                if (sourceConfigValueObject is IConfiguredSysVar || sourceConfigValueObject is IConfiguredSysVarMember)
                {
                    // SysVar is read from whichever of the two system variable interfaces the
                    // object implements.
                    ISystemVariable sysVar = sourceConfigValueObject is IConfiguredSysVar ?
                        (sourceConfigValueObject as IConfiguredSysVar).SysVar : (sourceConfigValueObject as IConfiguredSysVarMember).SysVar;

                    if (sysVar != null && sysVar.HasSeparateTransmissionsInSimulationStep)
                    {
                        IValueObject uDestObject = destinationConfigValueObject.GetValueObject();
                        if (uDestObject != null)
                        {
                            if (destinationConfigValueObject is IConfiguredSysVar || destinationConfigValueObject is IConfiguredSysVarMember)
                            {
                                ISystemVariable destSysVar = destinationConfigValueObject is IConfiguredSysVar ?
                                           (destinationConfigValueObject as IConfiguredSysVar).SysVar : (destinationConfigValueObject as IConfiguredSysVarMember).SysVar;
                                       // A destination variable that does not resolve (null
                                       // SysVar) raises no warning.
                                       if (destSysVar != null && !destSysVar.HasSeparateTransmissionsInSimulationStep)
                                       {
                                           resultMessage = Resources.Validation_SeparateTransmissionFlag;
                                       }
                            }
                            else
                            {
                                // A non-system-variable destination with a value object always
                                // gets the warning.
                                resultMessage = Resources.Validation_SeparateTransmissionFlag;
                            }
                        }
                    }
                }
            }

            if (resultMessage != string.Empty)
            {
                // The warning text is reported only if MappingHelper enables it, but the model
                // flag below is set either way.
                if (MappingHelper.GetInstance().WarnIfSeparateTransmissionFlag)
                {
                    SetErrorText(ValidationErrorClass.Warning, mModel, NameOfHelper.GetNameOf(() => mModel.DestSsi), resultMessage, ValidationResultDepth.DataModel);
                }
                mModel.HasSeparateTransmissionFlagWarning = true;
            }
        }
        #endregion

        #region  Type compatibility check helper methodes
        internal bool IsArrayDataType(Type dataType)
        {
            // Only int[] and double[] count as arrays. string and byte[] are handled as non-array
            // types by CheckNonScalarTypeCompatibility.
            return typeof(int[]).Equals(dataType) ||
                    typeof(double[]).Equals(dataType);
        }

        internal bool IsScalarDataType(Type dataType) 
        {
            // Scalars are the five numeric types the compatibility tables below handle; float
            // (Single) and null are not scalar.
            return typeof(Int32).Equals(dataType) ||
                   typeof(UInt32).Equals(dataType) ||
                   typeof(Int64).Equals(dataType) ||
                   typeof(UInt64).Equals(dataType) ||
                   typeof(double).Equals(dataType);
        }

        private void CheckNonScalarTypeCompatibility()
        {
            // Handles every source type that is not scalar. Array pairs are compared by element
            // count. A string or byte[] source may only map to the same type. Any non-scalar to
            // scalar pair is an error.
            Type uSourceDataType = mModel.SourceDataType;
            Type uDestDataType = mModel.DestDataType;


            // skip this check and return if source data type is a scalar type, this is the job of CheckScalarTypeCompatibility
            if (IsScalarDataType(uSourceDataType))
                return;

            // skip this check if both types are the same and not an array
            if (uSourceDataType != typeof(double[]) && uSourceDataType != typeof(int[])
                && uSourceDataType == uDestDataType)
            {
                return;
            }

            string errorMessage = string.Empty;
            string warningMessage = string.Empty;
            bool doArrayCheck = true;

            // A non-scalar source into a scalar destination is always an error, for example int[]
            // into int or string into double.
            if (!IsScalarDataType(uSourceDataType) && IsScalarDataType(uDestDataType))
            {
                doArrayCheck = false;
            }

            if (doArrayCheck)
            {
                // check if source is string
                if (uSourceDataType == typeof(string) || uSourceDataType == typeof(byte[]))
                {
                    // A string or byte[] source reaching this point has a different destination
                    // type, because equal types returned earlier, so it gets the
                    // type-compatibility error.
                    doArrayCheck = false;
                }
                else
                {

                    if (uSourceDataType == typeof(int[]) || uSourceDataType == typeof(double[]))
                    {
                        if (uDestDataType != typeof(int[]) && uDestDataType != typeof(double[]))
                        {
                            // An int[] or double[] source into any non-array destination, such as
                            // string or byte[], is an error.
                            doArrayCheck = false;
                        }
                        else
                        {
                            // in this case warning will be output in windows what means the programm is not terminated
                            if (uSourceDataType == typeof(double[]) && uDestDataType == typeof(int[]))
                            {
                                // double[] into int[] only warns about the element type.
                                // doArrayCheck stays true, so the lengths are still compared below
                                // and an error can be added to the warning.
                                warningMessage = Resources.Generic_Message_TypeCompatibility;
                            }
                            else
                            {
                                doArrayCheck = true;
                            }
                        }
                    }
                }
            }

            // Reached for int[] and double[] pairs and for any non-scalar source type not listed
            // above. Example: an int[] of 8 elements into a double[] of 10 gives the array-length
            // error; 8 into 8 passes.
            if (doArrayCheck)
            {
                int sourceArrayLength = MappingHelper.GetInstance().GetArrayLength(mModel.SourceConfigValueObject);
                int destinationArrayLength = MappingHelper.GetInstance().GetArrayLength(mModel.DestConfigValueObject);
                if (sourceArrayLength != destinationArrayLength)
                {
                    errorMessage = Resources.Validation_Array2Array;
                }
            }
            else
            {
                // The text names both types through MappingHelper's type descriptions.
                errorMessage = String.Format(Resources.Validation_TypeCompatibility, MappingHelper.GetInstance().GetDataTypeDescription(uSourceDataType), MappingHelper.GetInstance().GetDataTypeDescription(uDestDataType));
            }

            if (errorMessage != string.Empty)
            {
                SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), errorMessage, ValidationResultDepth.DataModel);
                // Only the error lowers mIsValid; a warning alone leaves the relation valid.
                this.mIsValid = false;
            }

            if (warningMessage != string.Empty)
            {
                if (warningMessage != Resources.Generic_Message_TypeCompatibility)
                {
                    warningMessage = String.Format(Resources.Validation_TypeCompatibility, MappingHelper.GetInstance().GetDataTypeDescription(uSourceDataType), MappingHelper.GetInstance().GetDataTypeDescription(uDestDataType));
                }
                SetErrorText(ValidationErrorClass.Warning, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), warningMessage, ValidationResultDepth.DataModel);
                // Marks the model for a data type warning; ValidateSymbols clears this flag at the
                // start of each full run.
                mModel.HasDataTypeWarning = true;
            }
        }

        private void CheckScalarTypeCompatibility()
        {
            Type uSourceDataType = mModel.SourceDataType;
            Type uDestDataType = mModel.DestDataType;

            // Non-scalar sources belong to CheckNonScalarTypeCompatibility.
            if (!IsScalarDataType(uSourceDataType))
                return;

            // A destination signal whose raw type is an integer but whose heuristical factor or
            // offset has a fraction skips this check entirely, so it gets neither a warning nor an
            // error.
            if (IsIntegerSignalWithFractionalFactorAndOffset(mModel.DestConfigValueObject))
                return;

            DataTypeCompatibilityCheckResult check = 
                DataTypeCompatibilityCheckResult.Undefined;
            
            string errorMessage = string.Empty;
            string warningMessage = string.Empty;

            double factor = mModel.Factor;
            double offset = mModel.Offset;

            // A fractional factor or offset makes the check treat any source as double. Examples:
            // factor 0.5 gives Floor 0 < 0.5, and offset -1.5 gives Floor -2 < -1.5, so both
            // switch to double. Factor 3 with offset -2 stays integral, and the source's own type
            // is used.
            if (Math.Floor(factor) < factor || Math.Floor(offset) < offset)
            {
                // Reassigned so that the error text below also names double as the source type.
                uSourceDataType = typeof(double);
                check = CheckDoubleTypeCompatibility(uDestDataType);
            }
            else
            {
                if (uSourceDataType == typeof(int))
                {
                    check = CheckInt32TypeCompatibility(uDestDataType);
                }
                else if (uSourceDataType == typeof(uint))
                {
                    check = CheckUInt32TypeCompatibility(uDestDataType);
                }
                else if (uSourceDataType == typeof(long))
                {
                    check = CheckInt64TypeCompatibility(uDestDataType);
                }
                else if (uSourceDataType == typeof(ulong))
                {
                    check = CheckUInt64TypeCompatibility(uDestDataType);
                }
                else if (uSourceDataType == typeof(double))
                {
                    check = CheckDoubleTypeCompatibility(uDestDataType);
                }
            }

            // A Warning result produces a message only when MappingHelper's WarnIfDataTypeMismatch
            // is on. When it is off, neither a message nor HasDataTypeWarning is set.
            if (check == DataTypeCompatibilityCheckResult.Warning)
            {
                if (MappingHelper.GetInstance().WarnIfDataTypeMismatch)
                {
                    warningMessage = Resources.Generic_Message_TypeCompatibility;
                }
            }
            else if (check == DataTypeCompatibilityCheckResult.Error)
            {
                // An Error result includes non-scalar destinations, since each table below returns
                // Error for any type it does not list.
                errorMessage = String.Format(Resources.Validation_TypeCompatibility, MappingHelper.GetInstance().GetDataTypeDescription(uSourceDataType), MappingHelper.GetInstance().GetDataTypeDescription(uDestDataType));
            }

            if (warningMessage != string.Empty)
            {
                SetErrorText(ValidationErrorClass.Warning, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), warningMessage, ValidationResultDepth.DataModel);
                mModel.HasDataTypeWarning = true;
            }

            if (errorMessage != string.Empty)
            {
                SetErrorText(ValidationErrorClass.LocalModelError, mModel, NameOfHelper.GetNameOf(() => mModel.SourceSsi), errorMessage, ValidationResultDepth.DataModel);
                // Errors lower mIsValid, so CheckAssignment and CheckTransmissionFlag are then
                // skipped by ValidateSymbols.
                this.mIsValid = false;
            }
        }

        private bool IsSignal(IConfiguredValueObject configValueObject)
        {
            // Database signals and SOME/IP service parameters count as signals; null and any other
            // configured object do not.
            bool isSignal = false;

            if (configValueObject == null)
                return isSignal;

            if (configValueObject is IConfiguredDBSignal ||
                configValueObject is IConfiguredSomeIpServiceParameter)
            {
                isSignal = true;
            }

            return isSignal;
        }

        private bool IsIntegerSignalWithFractionalFactorAndOffset(IConfiguredValueObject configValueObject)
        {
            // True only for a signal or service parameter whose raw value type is a 32- or 64-bit
            // integer and whose heuristical factor or offset has a fraction. Example: raw UInt32
            // with factor 0.1 gives Floor 0 < 0.1, so true; the same signal with factor 2 and
            // offset 0 gives false.
            bool isInteger = false;

            if (configValueObject == null)
                return isInteger;


            if (configValueObject is IConfiguredDBSignal ||
                configValueObject is IConfiguredSomeIpServiceParameter)
            {
                IValueObject uObject = configValueObject.GetValueObject();
                Type objectType = uObject.RawValueType;
                if (IsIntegerDataType(objectType))
                {
                    double heuristicalFactor = uObject.HeuristicalFactor;
                    double heuristicalOffset = uObject.HeuristicalOffset;
                    if (Math.Floor(heuristicalFactor) < heuristicalFactor || Math.Floor(heuristicalOffset) < heuristicalOffset)
                    {
                        isInteger = true;
                    }
                    else
                    {
                        isInteger = false;
                    }
                }
            }

            return isInteger;
        }

        private bool IsIntegerDataType(Type dataType)
        {
            // The same set as IsScalarDataType without double.
            return typeof(Int32).Equals(dataType) ||
                   typeof(UInt32).Equals(dataType) ||
                   typeof(Int64).Equals(dataType) ||
                   typeof(UInt64).Equals(dataType);
        }
        #endregion

        private void ValidateConfigValueObjectExistence(IConfiguredValueObject configValueObject, string propName, ref bool configValueObjectIsValid)
        {
            // Check source and destination
            IConfiguredDBSignal configDBSignal = configValueObject as IConfiguredDBSignal;
            IConfiguredEnvVar configEnvVar = configValueObject as IConfiguredEnvVar;
            IConfiguredSysVar configSysVar = configValueObject as IConfiguredSysVar;
            IConfiguredSysVarMember configSysVarMember = configValueObject as IConfiguredSysVarMember;
            IConfiguredSomeIpServiceParameter configSomeIpServiceParameter = configValueObject as IConfiguredSomeIpServiceParameter;
            IConfiguredCATParameter configCATParameter = configValueObject as IConfiguredCATParameter;
            IConfiguredFBPort configFBPort = configValueObject as IConfiguredFBPort;

            string error = String.Empty;
            // A missing configured object is reported as an incomplete mapping.
            if (configValueObject == null)
            {
                error = Resources.Validation_MappingIncomplete;
            }
            else if (configDBSignal != null && configDBSignal.DBSignal == null)
            {
                // For a configured object whose symbol does not resolve, the message is the
                // symbol's tooltip from MappingHelper.
                error = GetSymbolTooltip(configValueObject);
            }
            else if (configEnvVar != null && configEnvVar.EnvVar == null)
            {
                error = GetSymbolTooltip(configValueObject);
            }
            else if (configSysVar != null && configSysVar.SysVar == null)
            {
                error = GetSymbolTooltip(configValueObject);
            }
            else if (configSysVarMember != null && configSysVarMember.SysVarMember == null)
            {
                error = GetSymbolTooltip(configValueObject);
            }
            else if (configSomeIpServiceParameter != null && configSomeIpServiceParameter.DataTypeDeclaration == null)
            {
                error = GetSymbolTooltip(configValueObject);
            }
            else if (configFBPort != null && configFBPort.PortPath == "")
            {
                error = GetSymbolTooltip(configValueObject);
            }
            else if(configCATParameter != null)
            {
                // A CAT parameter always fails here, whether or not it resolves.
                error = Resources.Validation_CATParameterNotSupported;
            }



            // An error is recorded only for a non-empty message. GetSymbolTooltip returns an empty
            // string when no MappingHelper instance exists, and then nothing is reported.
            if (!String.IsNullOrEmpty(error))
            {
                this.SetErrorText(ValidationErrorClass.LocalModelError, mModel, propName, error, ValidationResultDepth.Mapping);
                // Clears both this end's flag, which keeps ValidateValueObject from running for
                // it, and the overall result. The error is reported at Mapping depth.
                configValueObjectIsValid = false;
                this.mIsValid = false;
                return;
            }
        }

        internal string GetSymbolTooltip(IConfiguredValueObject cvo)
        {
            // Guards the call below when no MappingHelper instance exists.
            if (MappingHelper.GetInstance() == null)
            {
                return String.Empty;
            }

            return MappingHelper.GetInstance().GetSymbolTooltip(cvo);
        }

        /// <summary>
        /// Dispatches to the checks for the kind of configured object. Every check except
        /// CheckFbPortReadOnly returns at once when errorMessage is already set, so the call order
        /// decides which single message is reported. isSourceObject switches the destination-only
        /// checks on or off.
        /// </summary>
        private void ValidateValueObject(IConfiguredValueObject configuredObject, string propName, bool isSourceObject, ref bool configValueObjectIsValid)
        {
            string errorMessage = string.Empty;

            // A missing object has already been reported by the existence check, and that failure
            // keeps this method from being called.
            if (configuredObject == null)
                return;

            IValueObject uObject = configuredObject.GetValueObject();
            if (uObject != null)
            {
                if (configuredObject is IConfiguredSysVar || configuredObject is IConfiguredSysVarMember)
                {
                    ISystemVariable sysVar = configuredObject is IConfiguredSysVar ?
                        (configuredObject as IConfiguredSysVar).SysVar : (configuredObject as IConfiguredSysVarMember).SysVar;

                    // Order for system variables: raw data type, analysis-local mode, then
                    // read-only, which fails only for a destination.
                    CheckSysVarRawDataType(uObject, ref errorMessage);
                    CheckSysVarAnlyzLocalMode(sysVar, ref errorMessage);
                    CheckSysVarReadOnly(sysVar, ref errorMessage, isSourceObject);

                }
                else if (configuredObject is IConfiguredEnvVar)
                {
                    CheckEnvVarDataType(uObject, ref errorMessage);
                }
                else if (configuredObject is IConfiguredDBSignal)
                {
                    CheckSignalBusType(uObject, ref errorMessage);
                    // Transmitter nodes and direction are checked only for destinations.
                    // CheckSignalDirection then fails unless MappingHelper reports IsCANoe, so a
                    // database signal can be a mapping target only in that case.
                    if (!isSourceObject)
                    {
                        CheckSignalTxNode(uObject, ref errorMessage);
                        CheckSignalDirection(uObject, isSourceObject, ref errorMessage);
                    }
                    CheckSignalRawDataType(uObject, ref errorMessage);

                }
                else if (configuredObject is IConfiguredSomeIpServiceParameter)
                {
                    //because Signal Selection lists all possible Signals, check Signal busType.
                    CheckSignalBusType(uObject, ref errorMessage);

                    // Service parameters get the direction check but no Tx node check.
                    if (!isSourceObject) 
                    {
                        CheckSignalDirection(uObject, isSourceObject, ref errorMessage);
                    }

                    CheckSignalRawDataType(uObject, ref errorMessage);

                }
                else if(configuredObject is IConfiguredFBPort)
                {
                    IConfiguredFBPort configFBPort = configuredObject as IConfiguredFBPort;
                    // FB ports are checked against the system variable data type rules and
                    // settings.
                    CheckSysVarRawDataType(uObject, ref errorMessage);
                    if (!isSourceObject)
                    {
                        CheckFbPortReadOnly(configFBPort, ref errorMessage);
                    }
                }
                else
                {
                    // Any other kind of configured object is rejected.
                    errorMessage = Resources.Validation_IllegalSymbolType;
                }

            }
            else
            {
                // The configured object exists but yields no value object.
                errorMessage = Resources.Validation_SymbolMissing;
            }


            if (!String.IsNullOrEmpty(errorMessage))
            {
                this.SetErrorText(ValidationErrorClass.LocalModelError, mModel, propName, errorMessage, ValidationResultDepth.Mapping);
                configValueObjectIsValid = false;
                this.mIsValid = false;
                return;
            }
        }

        /// <summary>
        /// Decides whether the port may be written as a mapping destination. Unlike the other
        /// checks, it does not look at an earlier errorMessage, so when it flags, its message
        /// replaces an earlier raw-type error.
        /// </summary>
        private void CheckFbPortReadOnly(IConfiguredFBPort fbPort, ref string errorMessage)
        {
            bool addError = false;
            if(fbPort.Port != null && fbPort.Port.CommunicationObject != null)
            {
                switch (fbPort.Port.CommunicationObject.ObjectType)
                {
                    case ZenraRo.FunctionBus.COType.eBusMessage:
                    case ZenraRo.FunctionBus.COType.eSignal:
                    case ZenraRo.FunctionBus.COType.eAttribute:
                        // Messages, signals and attributes fail unless the port is a source port.
                        // They also fail whenever the port's subtype is DotSpyGeneratedAttribute.
                        if (!fbPort.Port.IsSourcePort || fbPort.SubType == FBPortSubType.DotSpyGeneratedAttribute)
                        {
                            addError = true;
                        }

                        break;
                    case ZenraRo.FunctionBus.COType.eFunction:
                        // error if source port and ReturnValue or output parameter
                        // or if target port and input parameter
                        var function = fbPort.Port.CommunicationObject as ZenraRo.FunctionBus.IFunction;
                        // The first character of MemberPath is dropped and the rest is taken as
                        // the parameter name. A path of one character or less, or a communication
                        // object that is not an IFunction, raises no error.
                        if (function != null && fbPort.MemberPath.Length > 1)
                        {
                            string parameterName = fbPort.MemberPath.Substring(1);
                            // ReturnValue fails on a source port. For other parameters, an out
                            // parameter on a source port or an in parameter on a non-source port
                            // fails. An unknown parameter name passes.
                            if (parameterName == "ReturnValue")
                            {
                                if (fbPort.Port.IsSourcePort)
                                {
                                    addError = true;
                                }
                            }
                            else
                            {
                                var parameter = function.Prototype.Parameters.FindFirstElement(parameterName);
                                if (parameter != null &&
                                    ((fbPort.Port.IsSourcePort && parameter.Direction == ZenraRo.FunctionBus.ParameterDirection.eOut) ||
                                    (!fbPort.Port.IsSourcePort && parameter.Direction == ZenraRo.FunctionBus.ParameterDirection.eIn)))
                                {
                                    addError = true;
                                }
                            }
                        }
                        break;
                    case ZenraRo.FunctionBus.COType.eOther:
                    case ZenraRo.FunctionBus.COType.eRawBusMessage:
                    // Other and raw bus message objects, and any type not listed, are rejected.
                    default:
                        addError = true;
                        break;
                }
            }
            else
            {
                // A port without a resolved communication object is rejected.
                addError = true;
            }

            if(addError)
            {
                errorMessage = Resources.Validation_FbValueReadonlyNotAllowed;
            }
        }

        /// <summary>
        /// Checks the raw value type against the AllowedVSysVarDataTypes flags. A type passes only
        /// if its bit is set. Everything else gets the illegal type error, including float
        /// (Single), because no branch accepts it.
        /// </summary>
        private void CheckSysVarRawDataType(IValueObject valueObject, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            Type valueObjectType = null;
            // An exception while reading RawValueType is swallowed and leaves the type null, which
            // is reported as an unknown system variable below.
            try
            {
                valueObjectType = valueObject.RawValueType;
            }
            catch (Exception)
            {
            }

            SymbolAccessSettings settings = MappingHelper.GetInstance().SymbolAccessSettings;

            // Checked before the type, so with no system variable types allowed, even an
            // unreadable variable gets the not-allowed message.
            if (settings.AllowedVSysVarDataTypes == SysVarDataTypes.None)
            {
                errorMessage = Resources.Validation_SysVarsNotAllowed;
                return;
            }

            if (valueObjectType == null) {
                errorMessage = Resources.Validation_UnknownSysVar;
                return;
            }

            // Each test masks one flag bit. Example: with only Float and Integer allowed, UInt32
            // passes through the Integer bit, while Int64 fails its own Int64 test and falls
            // through to the illegal type error.
            if (valueObjectType.Equals(typeof(System.Double)) && (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.Float) == (int)SysVarDataTypes.Float))
            {
                return;
            }
            else if ((valueObjectType.Equals(typeof(System.Int32)) || valueObjectType.Equals(typeof(UInt32))) &&
                (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.Integer) == (int)SysVarDataTypes.Integer))
            {
                return;
            }else if ((valueObjectType.Equals(typeof(System.Int64)) || valueObjectType.Equals(typeof(UInt64))) &&
               (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.Int64) == (int)SysVarDataTypes.Int64))
            {
                    return;
            }
            else if (valueObjectType.Equals(typeof(System.Int32[])) &&
                (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.IntArray) == (int)SysVarDataTypes.IntArray))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Double[])) &&
                (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.FloatArray) == (int)SysVarDataTypes.FloatArray))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.String)) &&
                (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.String) == (int)SysVarDataTypes.String))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Byte[])) &&
                (((int)settings.AllowedVSysVarDataTypes & (int)SysVarDataTypes.Bytes) == (int)SysVarDataTypes.Bytes))
            {
                return;
            }

            errorMessage = Resources.Validation_IllegalSysVarDataType;

        }

        private void CheckSysVarAnlyzLocalMode(ISystemVariable sysVar, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            // A variable that does not resolve counts as unknown.
            if (sysVar != null)
            {
                SymbolAccessSettings settings = MappingHelper.GetInstance().SymbolAccessSettings;

                // Only variables in eAnlyzLocal mode are restricted; they fail when the
                // AnlyzLocalSet bit is clear in the allowed modes.
                if (sysVar.AnlyzLocal == AnlyzLocalType.eAnlyzLocal &&
                    ((int)settings.AllowedVSysVarAnlyzLocalMode & (int)AnlyzLocalBits.AnlyzLocalSet) == 0)
                {
                    errorMessage = Resources.Validation_AnlyzLocalSysVarsNotAllowed;
                }
            }
            else
            {
                errorMessage = Resources.Validation_UnknownSysVar;
            }
        }

        private void CheckSysVarReadOnly(ISystemVariable sysVar, ref string errorMessage, bool isSource)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            if (sysVar != null)
            {
                // A read-only variable may be read as a source but not written as a destination. A
                // null variable passes here; in ValidateValueObject the mode check before this one
                // has already reported it.
                if (sysVar.ReadOnly && !isSource)
                {
                    errorMessage = Resources.Validation_SysVarsReadonlyNotAllowed;
                }
            }

        }

        /// <summary>
        /// Uses the same pattern as the system variable check, with AllowedVEnvVarDataTypes. Only
        /// Int32 passes as an integer, so UInt32 and 64-bit environment variables get the illegal
        /// type error.
        /// </summary>
        private void CheckEnvVarDataType(IValueObject valueObject, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            Type valueObjectType = null;
            try
            {
                valueObjectType = valueObject.RawValueType;
            }
            catch (Exception)
            {
            }

            SymbolAccessSettings settings = MappingHelper.GetInstance().SymbolAccessSettings;

            // As with system variables, the not-allowed check comes before the unknown-type check.
            if (settings.AllowedVEnvVarDataTypes == EnvVarDataTypes.None)
            {
                errorMessage = Resources.Validation_EnvVarsNotAllowed;
                return;
            }

            if (valueObjectType == null)
            {
                errorMessage = Resources.Validation_UnknownEnvVar;
                return;
            }

            if (valueObjectType.Equals(typeof(System.Double)) && (((int)settings.AllowedVEnvVarDataTypes & (int)EnvVarDataTypes.Float) == (int)EnvVarDataTypes.Float))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Int32)) &&
                (((int)settings.AllowedVEnvVarDataTypes & (int)EnvVarDataTypes.Integer) == (int)EnvVarDataTypes.Integer))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.String)) &&
                (((int)settings.AllowedVEnvVarDataTypes & (int)EnvVarDataTypes.String) == (int)EnvVarDataTypes.String))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Byte[])) &&
                (((int)settings.AllowedVEnvVarDataTypes & (int)EnvVarDataTypes.Data) == (int)EnvVarDataTypes.Data))
            {
                return;
            }

            errorMessage = Resources.Validation_IllegalEnvVarDataType;
        }

        // ticket #226113
        // To prevent use of signals from this channel for compatibility reasons, invalid signals were introduced:
        // a) newly assigned signals without a valid signal type cannot be used.
        // b) signals already assigned, who became invalid, can be used (all number display there might, ...)
        private void CheckSignalBusType(IValueObject valueObject, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            // Mapped signals are classified by the interface their DBNetwork implements. The
            // networks are tried in the order CAN, LIN, FlexRay, AFDX, Ethernet, and each needs
            // its bus bit in AllowedSignalBusFilterTypes. A network matching none of these is an
            // error.
            object underlyingObject = valueObject.GetUnderlyingObject();
            SymbolAccessSettings settings = MappingHelper.GetInstance().SymbolAccessSettings;

            if (underlyingObject is IMappedSignal)
            {
                ISignal signal = (underlyingObject as IMappedSignal).Signal;
                IFlexRayCluster fibexCluster = signal.DBNetwork as IFlexRayCluster;
                ICANBus canNetwork = signal.DBNetwork as ICANBus;
                ILINBus linNetwork = signal.DBNetwork as ILINBus;
                IAFDXBus afdxNetwork = signal.DBNetwork as IAFDXBus;
                IEthernetCluster ethNetwork = signal.DBNetwork as IEthernetCluster;

                if (canNetwork != null)
                {
                    // The mask keeps only the CAN bit; if that bit is clear, the signal's bus is
                    // not allowed.
                    if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.CAN) == (int)MappingHelperBase.SymbolBusFilter.CAN) == false)
                    {
                        errorMessage = Resources.Validation_CANSignalsNotAllowed;
                        return;
                    }
                }
                else if (linNetwork != null)
                {
                    if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.LIN) == (int)MappingHelperBase.SymbolBusFilter.LIN) == false)
                    {
                        errorMessage = Resources.Validation_LINSignalsNotAllowed;
                        return;
                    }
                }
                else if (fibexCluster != null)
                {
                    if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.FLEXRAY) == (int)MappingHelperBase.SymbolBusFilter.FLEXRAY) == false)
                    {
                        errorMessage = Resources.Validation_FlexRaySignalsNotAllowed;
                        return;
                    }
                }
                else if (afdxNetwork != null)
                {
                    if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.AFDX) == (int)MappingHelperBase.SymbolBusFilter.AFDX) == false)
                    {
                        errorMessage = Resources.Validation_AfdxSignalsNotAllowed;
                        return;
                    }
                }
                else if (ethNetwork != null)
                {
                    if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.ETH) == (int)MappingHelperBase.SymbolBusFilter.ETH) == false)
                    {
                        errorMessage = Resources.Validation_EthernetSignalsNotAllowed;
                        return;
                    }
                }
                else
                {
                    errorMessage = Resources.Validation_UnknownSignalBusType;
                    return;
                }
            }
            else if (underlyingObject is IDataTypeDeclaration)
            {
                // A data type declaration needs the ETH bit and, when it is clear, gets the
                // general signals-not-allowed message.
                if ((((uint)settings.AllowedSignalBusFilterTypes & (uint)MappingHelperBase.SymbolBusFilter.ETH) == (int)MappingHelperBase.SymbolBusFilter.ETH) == false)
                {
                    errorMessage = Resources.Validation_SignalsNotAllowed;
                    return;
                }
            }
            else
            {
                // Any other underlying object is reported as an unknown signal.
                errorMessage = Resources.Validation_UnknownSignal;
            }

        }

        private void CheckSignalTxNode(IValueObject valueObject, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            IFrameOrPDU frameOrPDU = null;

            try
            {
                // If the underlying object is not an IMappedSignal, the as-cast gives null and the
                // property read throws. The catch then leaves frameOrPDU null, which fails below
                // in the same way as a frame without transmitters.
                frameOrPDU = (valueObject.GetUnderlyingObject() as IMappedSignal).FrameOrPDU;
            }
            catch (Exception)
            {
            }

            // A destination signal needs a frame or PDU with at least one Tx node.
            if (frameOrPDU == null ||
                frameOrPDU.TxNodes == null || frameOrPDU.TxNodes.Count == 0)
            {
                errorMessage = Resources.Validation_SignalWithoutTxNode;
            }

        }

        /// <summary>
        /// Signals accept Single through the Float32 bit. 64-bit integers pass through the same
        /// Integer bit as 32-bit ones, unlike system variables, which use a separate Int64 bit.
        /// </summary>
        private void CheckSignalRawDataType(IValueObject valueObject, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            Type valueObjectType = null;
            try
            {
                valueObjectType = valueObject.RawValueType;
            }
            catch (Exception)
            {
            }

            SymbolAccessSettings settings = MappingHelper.GetInstance().SymbolAccessSettings;

            // As in the other raw type checks, None is tested before an unreadable type.
            if (settings.AllowedVSignalDataTypes == SignalDataTypes.None)
            {
                errorMessage = Resources.Validation_SignalsNotAllowed;
                return;
            }

            if (valueObjectType == null)
            {
                errorMessage = Resources.Validation_UnknownSignal;
                return;
            }

            if (valueObjectType.Equals(typeof(System.Double)) && (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.Float64) == (int)SignalDataTypes.Float64))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Single)) && (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.Float32) == (int)SignalDataTypes.Float32))
            {
                return;
            }
            else if ((valueObjectType.Equals(typeof(System.Int32)) || valueObjectType.Equals(typeof(System.UInt32))) &&
                (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.Integer) == (int)SignalDataTypes.Integer))
            {
                return;
            }
            else if ((valueObjectType.Equals(typeof(System.Int64)) || valueObjectType.Equals(typeof(System.UInt64))) &&
                (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.Integer) == (int)SignalDataTypes.Integer))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.String)) &&
                (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.String) == (int)SignalDataTypes.String))
            {
                return;
            }
            else if (valueObjectType.Equals(typeof(System.Byte[])) &&
                (((int)settings.AllowedVSignalDataTypes & (int)SignalDataTypes.Raw) == (int)SignalDataTypes.Raw))
            {
                return;
            }

            errorMessage = Resources.Validation_IllegalSignalDataType;

        }

        private void CheckSignalDirection(IValueObject valueObject, bool isSourceObject, ref string errorMessage)
        {
            // Returns without a message for a source, when MappingHelper reports IsCANoe, or when
            // an earlier check already failed. Otherwise every signal destination is rejected.
            if (isSourceObject || MappingHelper.GetInstance().IsCANoe || !string.IsNullOrEmpty(errorMessage))
            {
                return;
            }

            errorMessage = Resources.Validation_SignalsNotAllowed_As_MappingTarget;

        }


        #region Type compatibility check methodes

        /// <summary>
        /// Int32 source: Int32, Int64 and double are OK, and unsigned destinations warn. Any other
        /// type, including non-scalars and null, is an error.
        /// </summary>
        private DataTypeCompatibilityCheckResult CheckInt32TypeCompatibility(Type destType)
        {
            // Undefined is always replaced by one of the branches below; the same holds in the
            // other tables.
            DataTypeCompatibilityCheckResult result = DataTypeCompatibilityCheckResult.Undefined;

            if (destType == typeof(Int32)
                || destType == typeof(Int64)
                || destType == typeof(double))
            {
                result = DataTypeCompatibilityCheckResult.OK;
            }
            else if (destType == typeof(UInt32)
                || destType == typeof(UInt64))
            {
                result = DataTypeCompatibilityCheckResult.Warning;
            }
            else
                result = DataTypeCompatibilityCheckResult.Error;

            return result;
        }

        /// <summary>
        /// UInt32 source: every scalar destination is OK, so only non-scalar types fail.
        /// </summary>
        private DataTypeCompatibilityCheckResult CheckUInt32TypeCompatibility(Type destType)
        {
            DataTypeCompatibilityCheckResult result = DataTypeCompatibilityCheckResult.Undefined;

            if (destType == typeof(Int32)
                || destType == typeof(UInt32)
                || destType == typeof(Int64)
                || destType == typeof(UInt64)
                || destType == typeof(double))
            {
                result = DataTypeCompatibilityCheckResult.OK;
            }
            else
                result = DataTypeCompatibilityCheckResult.Error;

            return result;
        }

        /// <summary>
        /// Int64 source: only Int64 is OK. Every other scalar warns, since none of them holds the
        /// full Int64 range exactly.
        /// </summary>
        private DataTypeCompatibilityCheckResult CheckInt64TypeCompatibility(Type destType)
        {
            DataTypeCompatibilityCheckResult result = DataTypeCompatibilityCheckResult.Undefined;

            if (destType == typeof(Int32)
                || destType == typeof(UInt32)
                || destType == typeof(UInt64)
                || destType == typeof(double))
            {
                result = DataTypeCompatibilityCheckResult.Warning;
            }
            else if (destType == typeof(Int64))
            {
                result = DataTypeCompatibilityCheckResult.OK;
            }
            else
                result = DataTypeCompatibilityCheckResult.Error;

            return result;
        }

        /// <summary>
        /// UInt64 source: Int64 and UInt64 are OK, while Int32, UInt32 and double warn.
        /// </summary>
        private DataTypeCompatibilityCheckResult CheckUInt64TypeCompatibility(Type destType)
        {
            DataTypeCompatibilityCheckResult result = DataTypeCompatibilityCheckResult.Undefined;

            if (destType == typeof(Int32)
                || destType == typeof(UInt32)
                || destType == typeof(double))
            {
                result = DataTypeCompatibilityCheckResult.Warning;
            }
            else if (destType == typeof(Int64)
                || destType == typeof(UInt64))
            {
                result = DataTypeCompatibilityCheckResult.OK;
            }
            else
                result = DataTypeCompatibilityCheckResult.Error;

            return result;
        }

        /// <summary>
        /// Double source, which is also used for any scalar source when the factor or offset is
        /// fractional: only double is OK, and every integer destination warns.
        /// </summary>
        private DataTypeCompatibilityCheckResult CheckDoubleTypeCompatibility(Type destType)
        {
            DataTypeCompatibilityCheckResult result = DataTypeCompatibilityCheckResult.Undefined;

            if (destType == typeof(Int32)
                || destType == typeof(UInt32)
                || destType == typeof(Int64)
                || destType == typeof(UInt64))
            {
                result = DataTypeCompatibilityCheckResult.Warning;
            }
            else if (destType == typeof(double))
            {
                result = DataTypeCompatibilityCheckResult.OK;
            }
            else
                result = DataTypeCompatibilityCheckResult.Error;

            return result;
        }

        #endregion


        #endregion

    }
}
