/*
 * Checks one step of a sequence against the component's syntax rules and reports each problem to a
 * result collector, keyed by the step and a field handle (command, object, operator or operand).
 * Validate drives the instance checks: it stores the collector and validation type in fields, then
 * runs the command, object, operator and operand checks in that order. In strong mode it then also
 * checks how the step's command relates to the commands of neighbouring steps. The object and
 * operand checks branch either into symbolic checks of a configured message, signal or variable,
 * or into literal value checks chosen by syntax type. The checks share the validity flags, which
 * Validate sets to true before a run and which failed checks clear. Two static helpers parse raw
 * CAN and A429 message text and return an error string instead of reporting it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Vector.COMdbLib;
using JaldaNex.DataExchange;
using JaldaNex.ValueObjects;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Syntax;
using Vector.ValidationFramework;


namespace JaldaNex.VisualSequencer.Model
{
    /// <summary>
    /// The validity flags persist between Validate calls on the same instance, and Validate uses
    /// them to decide whether the field checks must run again.
    /// </summary>
    class StepValidator
    {
        #region Constructors

        /// <summary>
        /// The syntax is read from the component once here, so every later check uses that same
        /// syntax object.
        /// </summary>
        public StepValidator(VisualSequencerComponent component, Step step, Sequence sequence)
        {
            mComponent = component;
            mSyntax = mComponent.Syntax;
            mStep = step;
            mSequence = sequence;
        }

        #endregion

        #region Constants

        /// <summary>
        /// Separates the parts of a system variable's full name; ValidateSymbolicDataNames splits
        /// on it so that each part can be checked against the forbidden names.
        /// </summary>
        internal static readonly string SysVarSeparator = "::";
        /// <summary>
        /// Array form, as String.Split with StringSplitOptions needs it.
        /// </summary>
        internal static readonly string[] SysVarSeparators = { SysVarSeparator };
        /// <summary>
        /// Double quote and backslash: the characters a String literal value may not contain; the
        /// same text is shown in the error message.
        /// </summary>
        internal static readonly string ForbiddenStringChars = "\"\\";
        /// <summary>
        /// Char array form for IndexOfAny in the String case of ValidateBaseData.
        /// </summary>
        internal static readonly char[] ForbiddenStringCharsC = ForbiddenStringChars.ToCharArray();

        #endregion

        #region Properties

        /// <summary>
        /// Result of the last Validate run; on a new instance it is false until Validate runs,
        /// because the backing field starts false.
        /// </summary>
        internal bool IsValid
        {
            get { return mIsValid; }
        }

        /// <summary>
        /// False when the command is missing, is not allowed by the syntax, or is Wait For Key
        /// while the sequence has no key set.
        /// </summary>
        internal bool CommandIsValid
        {
            get { return mCommandIsValid; }
        }

        /// <summary>
        /// Backed by mOperandIsValid. It is also false for a step with no operand, and the hexdump
        /// check is the one place that can set it back to true.
        /// </summary>
        internal bool OperantIsValid
        {
            get { return mOperandIsValid; }
        }

        /// <summary>
        /// Turns false only when the symbolic check of the object's configured event produced a
        /// message.
        /// </summary>
        internal bool ObjectConfigEventIsValid
        {
            get { return mObjectConfigEventIsValid; }
        }

        /// <summary>
        /// Turns false only when the symbolic check of the operand's configured event produced a
        /// message.
        /// </summary>
        internal bool OperandConfigEventIsValid
        {
            get { return mOperandConfigEventIsValid; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns false, with no checks, when the step, sequence or collector is null, and true
        /// for an empty step. The field checks rerun only when the last result was invalid, the
        /// step reports ValidationRequired, or the type is Strong. Otherwise the previous flags and
        /// result stand. Example: a step that passed before, validated again weakly with
        /// ValidationRequired false, returns true and reports nothing.
        /// </summary>
        public bool Validate(IModelValidationResultCollector resultCollector, ValidationType validationType)
        {
            mResultCollector = resultCollector;
            mValidationType = validationType;
            if ((mStep == null) || (mSequence == null) || (mResultCollector == null))
            {
                return false;
            }

            if (mStep.IsEmpty)
            {
                mIsValid = true;
                return mIsValid;
            }

            // mIsValid starts false, so the first call on a new instance always runs the checks.
            if (!mIsValid || mStep.ValidationRequired || (mValidationType == ValidationType.Strong))
            {
                // All flags are reset to true first, because the checks only clear flags on
                // failure. Without the reset, a failure from an earlier run would remain after the
                // step is corrected.
                mIsValid = true;
                mCommandIsValid = true;
                mObjectConfigEventIsValid = true;
                mOperandConfigEventIsValid = true;
                mOperandIsValid = true;

                // All four checks run even after one fails, so each field can get its own message.
                // The operator and operand checks ask the syntax about combinations of command,
                // object type and operator.
                ValidateCommand();
                ValidateObject();
                ValidateOperator();
                ValidateOperand();
            }

            // Dependency checks look at the other steps of the sequence; they run only in strong
            // mode, after the field checks.
            if (mValidationType == ValidationType.Strong)
            {
                ValidateCommandDependencies();
            }

            // The step is marked validated whether it passed or not.
            mStep.SetValidated();

            // Both values are set again at the start of every Validate call; the private checks
            // use them only while the call runs.
            mResultCollector = null;
            mValidationType = ValidationType.None;
            return mIsValid;
        }        

        #endregion

        #region Private methods

        /// <summary>
        /// Stops at the first failure among a missing command, a command the syntax does not allow,
        /// and Wait For Key without a key on the sequence. A missing command is reported only in
        /// strong mode, but it still makes the step invalid; the other two are always reported.
        /// </summary>
        private void ValidateCommand()
        {
            if (String.IsNullOrEmpty(mStep.Command))
            {
                if (mValidationType == ValidationType.Strong)
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Command, TextResources.Validation_Command_Missing);
                }
                mIsValid = false;
                mCommandIsValid = false;
                return;
            }

            if (!mSyntax.IsAllowedCommand(mStep.Command))
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Command, TextResources.Validation_Command_Invalid);
                mIsValid = false;
                mCommandIsValid = false;
                return;
            }

            // Wait For Key depends on data held by the sequence, not by the step, so it is checked
            // against mSequence.WaitForKeyKey.
            if ((mStep.Command == "Wait For Key") && (String.IsNullOrEmpty(mSequence.WaitForKeyKey)))
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Command, TextResources.Validation_Command_NoKey);
                mIsValid = false;
                mCommandIsValid = false;
            }
        }

        /// <summary>
        /// Runs only when the step has an object. The tests run in this order: missing value,
        /// unresolved symbol, object type not allowed for the command, then either the symbolic or
        /// the literal value check. Each failure returns at once, so this method's own tests give
        /// at most one message.
        /// </summary>
        private void ValidateObject()
        {
            if (!mStep.HasObject)
            {
                return;
            }

            // An empty value passes this test for the String type, so an empty string literal goes
            // on to the later checks. Any other type needs text. A missing value is reported only
            // in strong mode.
            if (String.IsNullOrEmpty(mStep.ObjectString) && (mStep.ObjectType != SyntaxType.String))
            {
                if (mValidationType == ValidationType.Strong)
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Object, TextResources.Validation_Object_Missing);
                }
                mIsValid = false;
                return;
            }

            // An Unknown type with a configured event attached is reported using the tooltip text
            // that the symbol popup list shows for that event.
            if ((mStep.ObjectType == SyntaxType.Unknown) && (mStep.ObjectDetail != null))
            {
                String tooltip = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(mStep.ObjectDetail);
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Object, tooltip);
                mIsValid = false;
                return;
            }

            if (!mSyntax.IsAllowedObjectType(mStep.Command, mStep.ObjectType))
            {
                // The message ends with the allowed type names joined by commas; for example, a
                // set holding names A and B gives "A, B".
                HashSet<string> validObjectTypeNames = mSyntax.GetAllowedObjectTypeNames(mStep.Command);
                string errorText = TextResources.Validation_Object_InvalidType + Environment.NewLine + TextResources.Validation_ValidTypes + Environment.NewLine
                                   + string.Join(", ", validObjectTypeNames);
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Object, errorText);
                mIsValid = false;
                return;
            }

            // A symbolic type without a configured event goes to the literal check, where the
            // symbolic syntax types are reported as the wrong type.
            if (SyntaxHelpers.IsSymbolicType(mStep.ObjectType) && (mStep.ObjectDetail != null))
            {
                ValidateSymbolicData(Step.Handle_Object);
            }
            else
            {
                ValidateBaseData(Step.Handle_Object, mStep.ObjectString, mStep.ObjectType);
            }
        }

        /// <summary>
        /// Only acts when the step has an operator. allowedOperatorEmpty holds the result of
        /// IsAllowedOperator for the command, object type and operator; it is computed once and
        /// used for both the missing test and the invalid test. No flag of its own is kept for the
        /// operator; a failure only clears mIsValid.
        /// </summary>
        private void ValidateOperator()
        {
            if (!mStep.HasOperator)
            {
                return;
            }

            bool allowedOperatorEmpty = mSyntax.IsAllowedOperator(mStep.Command, mStep.ObjectType, mStep.Operator);
            // An empty operator fails only when the syntax rejects it; where the syntax accepts an
            // empty operator, the step passes. A missing operator is reported only in strong mode.
            if (String.IsNullOrEmpty(mStep.Operator) && !allowedOperatorEmpty)
            {
                if (mValidationType == ValidationType.Strong)
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Operator, TextResources.Validation_OperatorMissing);
                }
                mIsValid = false;
                return;
            }

            // If there is only a single potential operator, it doesn't matter whether we treat this step as valid regardless of syntax or not.
            // The same object + operator combination can only either comprise an operator or an operand at a raw CAPL level. Having both does not make sense.
            if (mStep.HasSinglePotentialOperator && mStep.SinglePotentialOperator.Equals(mStep.Operator))
            {
                return;
            }

            // Reached with a non-empty operator, or with an empty one the syntax accepts. An
            // operator the syntax rejects is always reported. Example: "=" rejected with no single
            // potential operator gives an error, while the same "=" as the step's only potential
            // operator is accepted by the return above.
            if (!allowedOperatorEmpty)
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Operator, TextResources.Validation_InvalidOperator);
                mIsValid = false;
            }
        }

        /// <summary>
        /// Follows the same order as the object check, but each failure also clears
        /// mOperandIsValid. For a literal hexdump on a step whose ObjectDetailCanIsEDLEnabled is
        /// true, it also rewrites the step's operand, padding it with zero bytes.
        /// </summary>
        private void ValidateOperand()
        {
            if (mStep.HasOperand)
            {
                // Hexdump is the one type that may be empty here; an empty dump goes on to the
                // hexdump case of ValidateBaseData.
                if (String.IsNullOrEmpty(mStep.OperandString) && (mStep.OperandType != SyntaxType.Hexdump))
                {
                    if (mValidationType == ValidationType.Strong)
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Operand, TextResources.Validation_Operand_Missing);
                    }
                    mIsValid = false;
                    mOperandIsValid = false;
                    return;
                }

                if ((mStep.OperandType == SyntaxType.Unknown) && (mStep.OperandDetail != null))
                {
                    String tooltip = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(mStep.OperandDetail);
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Operand, tooltip);
                    mIsValid = false;
                    mOperandIsValid = false;
                    return;
                }

                // The allowed operand types depend on command, object type and operator together,
                // so the list in the message belongs to this combination.
                if (!mSyntax.IsAllowedOperandType(mStep.Command, mStep.ObjectType, mStep.Operator, mStep.OperandType))
                {
                    HashSet<string> validOperandTypeNames = mSyntax.GetAllowedOperandTypeNames(mStep.Command, mStep.ObjectType, mStep.Operator);
                    string errorText = TextResources.Validation_Operand_InvalidType + Environment.NewLine + TextResources.Validation_ValidTypes + Environment.NewLine
                                       + string.Join(", ", validOperandTypeNames);
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, Step.Handle_Operand, errorText);
                    mIsValid = false;
                    mOperandIsValid = false;
                    return;
                }

                if (SyntaxHelpers.IsSymbolicType(mStep.OperandType) && (mStep.OperandDetail != null))
                {
                    ValidateSymbolicData(Step.Handle_Operand);
                }
                else
                {
                    // The padding below depends only on whether the text reads as a hexdump and on
                    // the EDL flag, so it runs even when ValidateBaseData reported a length error.
                    ValidateBaseData(Step.Handle_Operand, mStep.OperandString, mStep.OperandType);
                    if (Utils.IsHexdump(mStep.OperandString) && mStep.ObjectDetailCanIsEDLEnabled)
                    {
                        // The byte count is converted to a DLC and back to a length. If that round
                        // trip gives a different length, the loop appends " 00" once for each
                        // missing byte. Example: if 9 bytes come back as 12, the loop runs for i =
                        // 9, 10 and 11 and appends three zero bytes.
                        long operandLength = Utils.GetHexdumpLength(mStep.OperandString);
                        int adjOperandLength = Utils.GetDataLengthForDLC(Utils.GetDLCForDataLength((int)operandLength));
                        // If Operand is not a string, operand is null, and string concatenation
                        // treats null as empty, so the padded text starts with " 00".
                        string operand = mStep.Operand as string;
                        if (adjOperandLength != operandLength)
                        {
                            for (long i = operandLength; (i < adjOperandLength); i++)
                            {
                                operand += " 00";  //A "space" to seperate the full byte and "00"
                            }
                        }
                        // The operand is written back even when no padding was needed, as the same
                        // text.
                        mStep.Operand = operand;
                    }

                }
            }
            else
            {
                // A step without an operand leaves mOperandIsValid false, so OperantIsValid is
                // true only for a step that has an operand.
                mOperandIsValid = false;
            }
        }

        /// <summary>
        /// Applies the syntax's dependency rules for this step's command by scanning the other
        /// steps of the sequence. Only active steps are looked at; inactive ones are skipped and
        /// never end a scan. Errors use GlobalModelError because they concern more than one step.
        /// If the step is not in the list, IndexOf gives -1, so the downward scans start at the
        /// first step and the upward scans do not run.
        /// </summary>
        private void ValidateCommandDependencies()
        {
            int thisStepIndex = mSequence.Steps.IndexOf(mStep);
            List<SyntaxDependency> dependencies = mSyntax.GetCommandDependencies(mStep.Command);
            foreach (var dependency in dependencies)
            {
                // A nesting rule is handled only when its Command is "0" and its direction is
                // Down; other nesting entries have no effect.
                if (dependency.Type == SyntaxDependencyType.Nesting)
                {
                    if (dependency.Command.Equals("0") && (dependency.Direction == Direction.Down))
                    {
                        // Scans down until an active step on the same level has the StopAt
                        // command. Each deeper step with this step's command is reported on that
                        // deeper step, and the scan continues, so several nested copies each get a
                        // message. Example: this step at level 1, the same command at level 2,
                        // then StopAt at level 1: only the level 2 step is reported.
                        for (int checkIndex = thisStepIndex + 1; checkIndex < mSequence.Steps.Count; checkIndex++)
                        {
                            if (mSequence.Steps[checkIndex].Active)
                            {
                                if ((mSequence.Steps[checkIndex].NestingLevel == mStep.NestingLevel) && mSequence.Steps[checkIndex].Command.Equals(dependency.StopAt))
                                {
                                    break;
                                }

                                if ((mSequence.Steps[checkIndex].NestingLevel > mStep.NestingLevel) && mSequence.Steps[checkIndex].Command.Equals(mStep.Command))
                                {
                                    if (mValidationType == ValidationType.Strong)
                                    {
                                        mResultCollector.SetErrorText(ValidationErrorClass.GlobalModelError, mSequence.Steps[checkIndex], Step.Handle_Command, String.Format(TextResources.Validation_CommandNestingNotAllowed, mSequence.Steps[checkIndex].Command));
                                    }
                                    mIsValid = false;
                                }
                            }
                        }
                    }
                }
                else if (dependency.Type == SyntaxDependencyType.Requirement)
                {
                    if (dependency.Direction == Direction.Down)
                    {
                        // A later step must carry the required command. Without Nested, the
                        // candidates are active steps on the same level; with Nested, they are
                        // active steps on a shallower level. The first candidate with the StopAt
                        // command ends the search as failed, and the first with the required
                        // command satisfies it.
                        bool dependent = false;
                        for (int checkIndex = thisStepIndex + 1; checkIndex < mSequence.Steps.Count; checkIndex++)
                        {
                            if (mSequence.Steps[checkIndex].Active && ((!dependency.Nested && (mSequence.Steps[checkIndex].NestingLevel == mStep.NestingLevel))
                                                                       || (dependency.Nested && (mSequence.Steps[checkIndex].NestingLevel < mStep.NestingLevel))))
                            {
                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.StopAt))
                                {
                                    break;
                                }

                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.Command))
                                {
                                    dependent = true;
                                    break;
                                }
                            }
                        }

                        // Reaching the end of the sequence without a match also counts as missing.
                        if (!dependent)
                        {
                            if (mValidationType == ValidationType.Strong)
                            {
                                mResultCollector.SetErrorText(ValidationErrorClass.GlobalModelError, mStep, Step.Handle_Command, String.Format(TextResources.Validation_CommandWithoutSubsequentCommand, mStep.Command, dependency.Command));
                            }
                            mIsValid = false;
                        }
                    }
                    else /* dependency.Direction == Direction.Up */
                    {
                        // Every direction other than Down lands here. The search walks back toward
                        // the first step, with the same level filter, StopAt test and match test
                        // as the downward search.
                        bool dependent = false;
                        for (int checkIndex = thisStepIndex - 1; checkIndex >= 0; checkIndex--)
                        {
                            if (mSequence.Steps[checkIndex].Active && ((!dependency.Nested && (mSequence.Steps[checkIndex].NestingLevel == mStep.NestingLevel))
                                                                       || (dependency.Nested && (mSequence.Steps[checkIndex].NestingLevel < mStep.NestingLevel))))
                            {
                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.StopAt))
                                {
                                    break;
                                }

                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.Command))
                                {
                                    dependent = true;
                                    break;
                                }
                            }
                        }

                        // Reported on this step, with its own command and the required command
                        // formatted into the message.
                        if (!dependent)
                        {
                            if (mValidationType == ValidationType.Strong)
                            {
                                mResultCollector.SetErrorText(ValidationErrorClass.GlobalModelError, mStep, Step.Handle_Command, String.Format(TextResources.Validation_CommandWithoutPrecedingCommand, mStep.Command, dependency.Command));
                            }
                            mIsValid = false;
                        }
                    }
                }
                else if (dependency.Type == SyntaxDependencyType.Restriction)
                {
                    // Only the non-Down direction is checked; a Down restriction has no effect.
                    // Earlier active steps on the same level are scanned back to the nearest
                    // StopAt, and each step with the restricted command calls SetErrorText for
                    // this step while the scan goes on.
                    if (dependency.Direction != Direction.Down) /* dependency.Direction == Direction.Up */
                    {
                        for (int checkIndex = thisStepIndex - 1; checkIndex >= 0; checkIndex--)
                        {
                            if (mSequence.Steps[checkIndex].Active && (mSequence.Steps[checkIndex].NestingLevel == mStep.NestingLevel))
                            {
                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.StopAt))
                                {
                                    break;
                                }

                                if (mSequence.Steps[checkIndex].Command.Equals(dependency.Command))
                                {
                                    if (mValidationType == ValidationType.Strong)
                                    {
                                        mResultCollector.SetErrorText(ValidationErrorClass.GlobalModelError, mStep, Step.Handle_Command, String.Format(TextResources.Validation_CommandMayNotBePrecededByCommand, mStep.Command, dependency.Command));
                                    }
                                    mIsValid = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the configured event attached to the object or the operand, chosen by
        /// propertyHandle. propertyName collects the message text; while it is empty, no problem
        /// has been found. At the end, at most one message is reported for the field.
        /// </summary>
        private void ValidateSymbolicData(int propertyHandle)
        {
            string propertyName = String.Empty;
            IConfiguredEvent symbolicData = null;
            bool symbolicDataExists = false;
            bool symbolicDataHasTxNode = false;
            bool symbolicDataIsSysVarAnlyzOnly = false;
            bool symbolicDataIsSysVarReadonly = false;
            AccessType symbolicDataAccessType = AccessType.Read;

            // Only the object gets an access type from the syntax. For the operand it stays Read,
            // so the read-only system variable test below never fails for an operand.
            if (propertyHandle == Step.Handle_Object)
            {
                symbolicData = mStep.ObjectDetail;
                symbolicDataExists = mStep.ObjectDetailExists;
                symbolicDataHasTxNode = mStep.ObjectDetailHasTxNode;
                symbolicDataIsSysVarAnlyzOnly = mStep.ObjectDetailIsSysVarAnlyzOnly;
                symbolicDataIsSysVarReadonly = mStep.ObjectDetailIsSysVarReadonly;
                symbolicDataAccessType = mSyntax.GetAccessType(mStep.Command, mStep.ObjectType, mStep.Operator);
            }
            else if (propertyHandle == Step.Handle_Operand)
            {
                symbolicData = mStep.OperandDetail;
                symbolicDataExists = mStep.OperandDetailExists;
                symbolicDataHasTxNode = mStep.OperandDetailHasTxNode;
                symbolicDataIsSysVarAnlyzOnly = mStep.OperandDetailIsSysVarAnlyzOnly;
                symbolicDataIsSysVarReadonly = mStep.OperandDetailIsSysVarReadonly;
            }

            // The event kinds are tested in this order: frame or PDU, signal, environment
            // variable, then system variable or member; the first cast that succeeds picks the
            // branch.
            IConfiguredFrameOrPDU configuredFrame = symbolicData as IConfiguredFrameOrPDU;
            IConfiguredDBSignal configuredSignal = symbolicData as IConfiguredDBSignal;
            IConfiguredEnvVar configuredEnvVar = symbolicData as IConfiguredEnvVar;
            IConfiguredSysVar configuredSysVar = symbolicData as IConfiguredSysVar;
            IConfiguredSysVarMember configuredSysVarMember = symbolicData as IConfiguredSysVarMember;

            if (configuredFrame != null)
            {
                // For frames, a missing event is reported with its tooltip and an empty network
                // name as an ambiguous channel. When the sequence uses the signal layer, a frame
                // without a transmitting node is reported too.
                if (!symbolicDataExists)
                {
                    propertyName = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(symbolicData);
                }
                else if (string.IsNullOrEmpty(configuredFrame.NetworkName))
                {
                    propertyName = TextResources.Validation_InvalidChannel + Environment.NewLine + TextResources.Validation_SymbolicMessage_Ambiguous;
                }
                else if (!symbolicDataHasTxNode && mSequence.UseSignalLayer)
                {
                    propertyName = TextResources.Validation_InvalidValue + Environment.NewLine + TextResources.Validation_SymbolicMessage_NoTxNode;
                }
            }
            else if (configuredSignal != null)
            {
                // Signals check the transmitting node before the network name, the opposite of the
                // frame order, so a signal with both problems reports the missing node.
                if (!symbolicDataExists)
                {
                    propertyName = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(symbolicData);
                }
                else if (!symbolicDataHasTxNode && mSequence.UseSignalLayer)
                {
                    propertyName = TextResources.Validation_InvalidValue + Environment.NewLine + TextResources.Validation_SymbolicSignal_NoTxNode;
                }
                else if (string.IsNullOrEmpty(configuredSignal.NetworkName))
                {
                    propertyName = TextResources.Validation_InvalidChannel + Environment.NewLine + TextResources.Validation_SymbolicSignal_Ambiguous;
                }
            }
            else if (configuredEnvVar != null)
            {
                // Environment variables are only checked for existence.
                if (!symbolicDataExists)
                {
                    propertyName = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(symbolicData);
                }
            }
            else if ((configuredSysVar != null) || (configuredSysVarMember != null))
            {
                if (!symbolicDataExists)
                {
                    propertyName = SymbolPopupListDataProvider.Instance.GetSymbolTooltip(symbolicData);
                }
                else if (symbolicDataIsSysVarAnlyzOnly)
                {
                    propertyName = TextResources.Validation_SymbolicSysVar_AnlyzOnly;
                }
                else if (symbolicDataIsSysVarReadonly && (symbolicDataAccessType != AccessType.Read))
                {
                    propertyName = TextResources.Validation_SymbolicSysVar_Readonly;
                }

                // For a member whose value object has type long, this message replaces any message
                // set by the tests above, including the missing-event one.
                if (configuredSysVarMember != null)
                {
                    IValueObject configValue = configuredSysVarMember.GetValueObject();
                    if (configValue != null)
                    {
                        if (configValue.ValueType == typeof(long))
                        {
                            propertyName = TextResources.Validation_SymbolicSysVar_ValueTypeNotSupported;
                        }
                    }
                }
            }
            else if (symbolicData != null)
            {
                // Any other kind of configured event is reported as an invalid value.
                propertyName = TextResources.Validation_InvalidValue;
            }

            // The forbidden-name check runs only when no other problem was found, so each call
            // reports at most one message.
            if (String.IsNullOrEmpty(propertyName))
            {
                propertyName = ValidateSymbolicDataNames(symbolicData);
            }

            if (!String.IsNullOrEmpty(propertyName))
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, propertyName);
                mIsValid = false;
                // The config-event flags are cleared only for the field being checked, and only
                // when that field has a configured event.
                if ((mStep.ObjectDetail != null) && (propertyHandle == Step.Handle_Object))
                {
                    mObjectConfigEventIsValid = false;
                }
                else if ((mStep.OperandDetail != null) && (propertyHandle == Step.Handle_Operand))
                {
                    mOperandConfigEventIsValid = false;
                }
            }
        }

        /// <summary>
        /// Returns an error text when part of the symbol's name is forbidden by the syntax,
        /// otherwise an empty string. A null event, null symbolic data or an empty full name gives
        /// no error. For a message the message name is checked; for a signal, the signal name and
        /// then its message name; for an environment variable, the variable name and then the
        /// database name. Other item types get no check.
        /// </summary>
        private string ValidateSymbolicDataNames(IConfiguredEvent configEvent)
        {
            if (configEvent == null)
            {
                return string.Empty;
            }
            SymbolSelectionItem symbolicData = configEvent.GetSymbolicData();
            if (symbolicData == null)
            {
                return string.Empty;
            }
            string itemName = symbolicData.FullName;
            if (string.IsNullOrEmpty(itemName))
            {
                return string.Empty;
            }
            SymbolItemType itemType = symbolicData.ItemType;
            string forbiddenWord = null;

            switch (itemType)
            {
                case SymbolItemType.Message:
                    if (mSyntax.IsForbiddenName(symbolicData.MessageName))
                    {
                        forbiddenWord = symbolicData.MessageName;
                    }
                    break;
                case SymbolItemType.Signal:
                    if (mSyntax.IsForbiddenName(symbolicData.SignalName))
                    {
                        forbiddenWord = symbolicData.SignalName;
                    }
                    else if (mSyntax.IsForbiddenName(symbolicData.MessageName))
                    {
                        forbiddenWord = symbolicData.MessageName;
                    }
                    break;
                case SymbolItemType.EnvironmentVariable:
                    if (mSyntax.IsForbiddenName(symbolicData.EnvVarName))
                    {
                        forbiddenWord = symbolicData.EnvVarName;
                    }
                    else if (mSyntax.IsForbiddenName(symbolicData.DatabaseName))
                    {
                        forbiddenWord = symbolicData.DatabaseName;
                    }
                    break;
                case SymbolItemType.SystemVariable:
                    // System variable names are split on "::" and the first forbidden part is
                    // used. Example: "A::B::C" gives A, B and C, checked in that order; empty
                    // parts from doubled separators are dropped.
                    string[] nameElements = itemName.Split(SysVarSeparators, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string nameElement in nameElements)
                    {
                        if (mSyntax.IsForbiddenName(nameElement))
                        {
                            forbiddenWord = nameElement;
                            break;
                        }
                    }
                    break;
            } /*default: No additional checks*/

            if (string.IsNullOrEmpty(forbiddenWord))
            {
                return string.Empty;
            }

            // The message holds the full item name and the forbidden word in lower case, converted
            // with the invariant culture so the result does not depend on the user's locale.
            return string.Format(TextResources.Validation_ForbiddenName, itemName, forbiddenWord.ToLower(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Checks a literal value against its syntax type and the limits that the syntax gives for
        /// this field. Unknown and unlisted types pass unchecked.
        /// </summary>
        private void ValidateBaseData(int propertyHandle, string baseData, SyntaxType baseDataSyntaxType)
        {
            // Each case reports at most one message for the value; the type names in the messages
            // come from text resources or from SyntaxHelpers.
            switch (baseDataSyntaxType)
            {
                case SyntaxType.Unknown:
                    break; // don't have to be checked

                case SyntaxType.Integer:
                    long integerMinValue;
                    long integerMaxValue;
                    // The limits come from the syntax for this field and step. For the object, the
                    // text is first passed through GetSpecialValue. For an operand that uses a
                    // value table, a table entry is first replaced by its numeric text. Only then
                    // is the text parsed.
                    mSyntax.GetMinMax<long>(propertyHandle, mStep, out integerMinValue, out integerMaxValue);
                    if (propertyHandle == Step.Handle_Object)
                    {
                        baseData = mSyntax.GetSpecialValue(mStep.Command, mStep.ObjectType, baseData);
                    }
                    else if ((propertyHandle == Step.Handle_Operand) && mStep.UsesOperandValueTable)
                    {
                        baseData = Utils.GetValueTableNumericValue(mStep.OperandValueTable, baseData);
                    }
                    long owI;
                    // A parse failure and an out-of-range value give the same message, which shows
                    // the allowed range. Example: with limits 0 and 255, "300" parses, fails the
                    // upper bound and reports the range 0 to 255.
                    if (!Int64.TryParse(baseData, out owI) || (owI < integerMinValue) || (owI > integerMaxValue))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_Integer) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, integerMinValue, integerMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.IntegerRange:
                    long integerRangeMinValue;
                    long integerRangeMaxValue;
                    mSyntax.GetMinMax<long>(propertyHandle, mStep, out integerRangeMinValue, out integerRangeMaxValue);
                    long lowValue;
                    long highValue;
                    // GetRangeValues both parses the range text and checks it against the limits,
                    // so a false result covers either failure.
                    if (!Utils.GetRangeValues(baseData, integerRangeMinValue, integerRangeMaxValue, out lowValue, out highValue))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_IntegerRange) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, integerRangeMinValue, integerRangeMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.UInt:
                    ulong uintMinValue;
                    ulong uintMaxValue;
                    // Same path as Integer but parsed as an unsigned 64-bit value, so a negative
                    // text fails to parse rather than failing the minimum.
                    mSyntax.GetMinMax<ulong>(propertyHandle, mStep, out uintMinValue, out uintMaxValue);
                    if (propertyHandle == Step.Handle_Object)
                    {
                        baseData = mSyntax.GetSpecialValue(mStep.Command, mStep.ObjectType, baseData);
                    }
                    else if ((propertyHandle == Step.Handle_Operand) && mStep.UsesOperandValueTable)
                    {
                        baseData = Utils.GetValueTableNumericValue(mStep.OperandValueTable, baseData);
                    }
                    ulong owUI;
                    if (!UInt64.TryParse(baseData, out owUI) || (owUI < uintMinValue) || (owUI > uintMaxValue))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_Integer) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, uintMinValue, uintMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.UIntRange:
                    ulong uintRangeMinValue;
                    ulong uintRangeMaxValue;
                    mSyntax.GetMinMax<ulong>(propertyHandle, mStep, out uintRangeMinValue, out uintRangeMaxValue);
                    ulong lowValueUInt;
                    ulong highValueUInt;
                    // Unsigned range, handled like the signed range but with ulong limits.
                    if (!Utils.GetRangeValues(baseData, uintRangeMinValue, uintRangeMaxValue, out lowValueUInt, out highValueUInt))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_IntegerRange) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, uintRangeMinValue, uintRangeMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.Float:
                    double floatMinValue;
                    double floatMaxValue;
                    // The bounds are inclusive here as in the other numeric cases: a value equal
                    // to the minimum or maximum passes.
                    mSyntax.GetMinMax<double>(propertyHandle, mStep, out floatMinValue, out floatMaxValue);
                    double owF;
                    // Double.TryParse uses the invariant culture, so the decimal separator accepted
                    // does not depend on the user's locale.
                    if (!Double.TryParse(baseData, NumberStyles.Float, CultureInfo.InvariantCulture, out owF) || (owF < floatMinValue) || (owF > floatMaxValue))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_Float) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, floatMinValue, floatMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.FloatRange:
                    double floatRangeMinValue;
                    double floatRangeMaxValue;
                    mSyntax.GetMinMax<double>(propertyHandle, mStep, out floatRangeMinValue, out floatRangeMaxValue);
                    double lowValueFloat;
                    double highValueFloat;
                    // Floating-point range, checked like the integer ranges.
                    if (!Utils.GetRangeValues(baseData, floatRangeMinValue, floatRangeMaxValue, out lowValueFloat, out highValueFloat))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_FloatRange) +
                                                      Environment.NewLine + String.Format(TextResources.Validation_ValidValueRange, floatRangeMinValue, floatRangeMaxValue));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.Hexdump:
                    // GetHexdumpLength returns -1 for text it cannot read as a hexdump. Otherwise
                    // the length is compared, inclusively, with the syntax limits. This case sets
                    // mOperandIsValid whichever field is being checked.
                    long actLength = Utils.GetHexdumpLength(baseData);
                    if (actLength != -1)
                    {
                        long minLength;
                        long maxLength;
                        mSyntax.GetMinMax<long>(propertyHandle, mStep, out minLength, out maxLength);
                        if ((actLength < minLength) || (actLength > maxLength))
                        {
                            mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                          TextResources.Validation_InvalidLength + Environment.NewLine +
                                                          String.Format(TextResources.Validation_ValidLength, minLength, maxLength));
                            mIsValid = false;
                            mOperandIsValid = false;
                        }
                        else
                        {
                            // A valid length sets the operand flag to true.
                            mOperandIsValid = true;
                        }
                    }
                    else
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_ExpectedType, TextResources.SyntaxType_Hexdump));
                        mIsValid = false;
                        mOperandIsValid = false;
                    }
                    break;

                case SyntaxType.String:
                    // The character test runs first, so a long string that also contains a quote
                    // reports the characters, not the length. The limit is 200 characters, counted
                    // as .NET string length.
                    if (baseData.IndexOfAny(ForbiddenStringCharsC) >= 0)
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_InvalidStringSymbols, ForbiddenStringChars));
                        mIsValid = false;
                    }
                    else if (baseData.Length > 200)
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine +
                                                      String.Format(TextResources.Validation_InvalidStringLength, 200));
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.FilePath:
                    // A relative path is resolved against the folder of the configuration file.
                    // The file must exist when Validate runs, so the result depends on the file
                    // system at that moment.
                    string path = Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath);
                    string fullPath = Utils.AbsolutePath(path, baseData);
                    if (!File.Exists(fullPath))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                      TextResources.Validation_InvalidValue + Environment.NewLine + TextResources.Validation_FileDoesNotExist);
                        mIsValid = false;
                    }
                    break;

                case SyntaxType.CANRawMessage:
                case SyntaxType.CANRawMessageDlc:
                case SyntaxType.CANRawMessageByte:
                    // The raw message types only report an error text already stored on the step.
                    ValidateBaseDataCanRawMessage(propertyHandle, baseDataSyntaxType, baseData);
                    break;

                case SyntaxType.CANChannel:
                    ValidateBaseDataCanChannel(propertyHandle, baseData);
                    break;

                case SyntaxType.LINChannel:
                    ValidateBaseDataLinChannel(propertyHandle, baseData);
                    break;

                case SyntaxType.A429RawMessage:
                case SyntaxType.A429RawMessageByte:
                case SyntaxType.A429RawMessageGap:
                    ValidateBaseDataA429RawMessage(propertyHandle, baseDataSyntaxType, baseData);
                    break;

                // Schedule tables are looked up in the LIN network found for the channel in the
                // object text.
                case SyntaxType.LINSchedulerTable:
                    ValidateBaseDataLINSchedulerTable(propertyHandle, baseData);
                    break;

                // Symbolic types reach this point only when no configured event is attached, and
                // are always reported as the wrong type.
                case SyntaxType.EnvVarInteger:
                case SyntaxType.EnvVarFloat:
                case SyntaxType.EnvVarString:
                case SyntaxType.SysVarFloat:
                case SyntaxType.SysVarFloatMember:
                case SyntaxType.SysVarInteger:
                case SyntaxType.SysVarIntegerMember:
                case SyntaxType.SysVarInt64:
                case SyntaxType.SysVarInt64Member:
                case SyntaxType.SysVarUInt:
                case SyntaxType.SysVarUIntMember:
                case SyntaxType.SysVarUInt64:
                case SyntaxType.SysVarUInt64Member:
                case SyntaxType.CANSignalInteger:
                case SyntaxType.CANSignalFloat:
                case SyntaxType.CANMessage:
                case SyntaxType.LINSignalInteger:
                case SyntaxType.LINSignalFloat:
                case SyntaxType.LINMessage:
                case SyntaxType.GMLANSignalInteger:
                case SyntaxType.GMLANSignalFloat:
                case SyntaxType.GMLANMessage:
                case SyntaxType.A429Message:
                case SyntaxType.A429SignalInteger:
                case SyntaxType.A429SignalFloat:
                    // should be empty without a type hint
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle,
                                                  TextResources.Validation_InvalidValue + Environment.NewLine +
                                                  String.Format(TextResources.Validation_ExpectedType, SyntaxHelpers.GetSyntaxTypeName(baseDataSyntaxType)));
                    mIsValid = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Only the object field is checked. The error text, if any, comes ready-made from the
        /// step's ObjectRawMessageError, so no parsing happens here.
        /// </summary>
        private void ValidateBaseDataCanRawMessage(int propertyHandle, SyntaxType syntaxType, string baseData)
        {
            if (propertyHandle == Step.Handle_Object)
            {
                if (syntaxType == SyntaxType.CANRawMessage || syntaxType == SyntaxType.CANRawMessageByte || syntaxType == SyntaxType.CANRawMessageDlc)
                {
                    if (!string.IsNullOrEmpty(mStep.ObjectRawMessageError))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, mStep.ObjectRawMessageError);
                        mIsValid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for A429 raw messages: only the object field, and only the step's stored
        /// ObjectRawMessageError is reported.
        /// </summary>
        private void ValidateBaseDataA429RawMessage(int propertyHandle, SyntaxType syntaxType, string baseData)
        {
            if (propertyHandle == Step.Handle_Object)
            {
                if (syntaxType == SyntaxType.A429RawMessage || syntaxType == SyntaxType.A429RawMessageGap || syntaxType == SyntaxType.A429RawMessageByte)
                {
                    if (!string.IsNullOrEmpty(mStep.ObjectRawMessageError))
                    {
                        mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, mStep.ObjectRawMessageError);
                        mIsValid = false;
                    }
                }
            }
        }


        /// <summary>
        /// Parses A429 raw message text and returns an error text. It returns an empty string when
        /// the text parses and its channel lies between 1 and the number of configured A429
        /// channels. Known parser errors map to their own messages; any other error gives a generic
        /// wrong-type message. localSyntaxType is passed by reference so the parser can change it
        /// while the generic message still uses syntaxType. Example: with 2 channels, channel 3
        /// returns the invalid-channel text.
        /// </summary>
        internal static string ValidateBaseDataA429RawMessage(VisualSequencerComponent component, int propertyHandle, SyntaxType syntaxType, string baseData)
        {
            uint objectRawMessageChannel;
            SyntaxType localSyntaxType = syntaxType;
            byte objectRawMessageByteIndex;
            uint objectRawMessageLabel;
            uint objectRawMessageGap;
            A429RawParserError a429RawParserError = Utils.ParseInputA429RawMessageObject(baseData, ref localSyntaxType, out objectRawMessageChannel, out objectRawMessageByteIndex, out objectRawMessageLabel, out objectRawMessageGap);

            if (a429RawParserError == A429RawParserError.NoError)
            {
                // Definition is correct, so we can check if the specified channel is within the limits of the channel configuration.

                uint allChannels = (uint)component.Configuration.GetChannels(BusType.busA429);
                if ((objectRawMessageChannel < 1) || (objectRawMessageChannel > allChannels))
                {
                    return TextResources.Validation_InvalidChannel;
                }
            }
            else
            {
                switch (a429RawParserError)
                {
                    case A429RawParserError.InvalidChannel:
                        return TextResources.Validation_InvalidChannel;
                    case A429RawParserError.InvalidLabel:
                        return TextResources.Validation_InvalidLabel;
                    case A429RawParserError.InvalidGap:
                        return TextResources.Validation_InvalidGap;
                    case A429RawParserError.InvalidByteIndex:
                        return TextResources.Validation_InvalidByteIndexA429;
                    default:
                        return TextResources.Validation_InvalidValue + Environment.NewLine
                               + String.Format(TextResources.Validation_ExpectedType, SyntaxHelpers.GetSyntaxTypeName(syntaxType));
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// CAN version of the A429 helper, with the same return rule but the CAN channel count.
        /// Example: a text with channel 0 parses but fails the lower bound, since channels are
        /// numbered from 1.
        /// </summary>
        internal static string ValidateBaseDataCanRawMessage(VisualSequencerComponent component, int propertyHandle, SyntaxType syntaxType, string baseData)
        {
            uint objectRawMessageChannel;
            uint objectRawMessageCanId;
            uint objectRawMessageByteIndex;
            SyntaxType localSyntaxType = syntaxType;
            CanRawParserError canRawParserError = Utils.GetCANRawMessageChannelAndIdTyped(baseData, ref localSyntaxType, out objectRawMessageChannel, out objectRawMessageCanId, out objectRawMessageByteIndex);

            if (canRawParserError == CanRawParserError.NoError)
            {
                // Definition is correct, so we can check if the specified channel is within the limits of the channel configuration.

                uint allCanChannels = (uint)component.Configuration.GetChannels(BusType.busCAN);
                if ((objectRawMessageChannel < 1) || (objectRawMessageChannel > allCanChannels))
                {
                    return TextResources.Validation_InvalidChannel;
                }
            }
            else
            {
                switch (canRawParserError)
                {
                    case CanRawParserError.InvalidChannel:
                        return TextResources.Validation_InvalidChannel;
                    case CanRawParserError.InvalidCanId:
                        return TextResources.Validation_InvalidCanId;
                    case CanRawParserError.InvalidByteIndex:
                        return TextResources.Validation_InvalidByteIndex;
                    default:
                        return TextResources.Validation_InvalidValue + Environment.NewLine
                               + String.Format(TextResources.Validation_ExpectedType, SyntaxHelpers.GetSyntaxTypeName(syntaxType));
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Only for the operand field. The LIN channel is parsed from the object text, and the
        /// operand is reported when no LIN network exists for that channel or the network has no
        /// schedule tables; any table present is enough to pass.
        /// </summary>
        internal void ValidateBaseDataLINSchedulerTable(int propertyHandle, string baseData)
        {
            if (propertyHandle == Step.Handle_Operand)
            {
                ushort linChannelStr;
                Utils.GetLinChannel(mStep.ObjectString, out linChannelStr);
                ILINBus thisBus = mComponent.DBLibManager.GetLINNetworkForChannel(linChannelStr);
                if ((thisBus == null) || !thisBus.LINScheduleTables.Any())
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, TextResources.Validation_Invalid_LINScheduleTable);
                    mIsValid = false;
                }
            }
        }

        /// <summary>
        /// Parses the channel text. A parse failure reports the expected type, and a parsed number
        /// outside 1 to the number of configured CAN channels reports an invalid channel. Example:
        /// with 4 channels, 5 fails and 4 passes.
        /// </summary>
        internal void ValidateBaseDataCanChannel(int propertyHandle, string baseData)
        {
            uint canChannelNumber;
            if (Utils.GetCanChannel(baseData, out canChannelNumber))
            {
                uint allChannels = (uint)mComponent.Configuration.GetChannels(BusType.busCAN);
                if ((canChannelNumber < 1) || (canChannelNumber > allChannels))
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, TextResources.Validation_InvalidChannel);
                    mIsValid = false;
                    return;
                }
            }
            else
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, TextResources.Validation_InvalidValue + Environment.NewLine
                                                                                                           + String.Format(TextResources.Validation_ExpectedType, SyntaxHelpers.GetSyntaxTypeName(SyntaxType.CANChannel)));
                mIsValid = false;
                return;
            }
        }

        /// <summary>
        /// LIN version of the channel check: the number is parsed as a ushort and compared with the
        /// configured LIN channel count.
        /// </summary>
        internal void ValidateBaseDataLinChannel(int propertyHandle, string baseData)
        {
            ushort linChannelNumber;
            if (Utils.GetLinChannel(baseData, out linChannelNumber))
            {
                uint allChannels = (uint)mComponent.Configuration.GetChannels(BusType.busLIN);
                if ((linChannelNumber < 1) || (linChannelNumber > allChannels))
                {
                    mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, TextResources.Validation_InvalidChannel);
                    mIsValid = false;
                    return;
                }
            }
            else
            {
                mResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mStep, propertyHandle, TextResources.Validation_InvalidValue + Environment.NewLine
                                                                                                           + String.Format(TextResources.Validation_ExpectedType, SyntaxHelpers.GetSyntaxTypeName(SyntaxType.LINChannel)));
                mIsValid = false;
                return;
            }
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Fixed for the validator's lifetime; the component also supplies the configuration path,
        /// the channel counts and the LIN network lookup.
        /// </summary>
        private readonly VisualSequencerComponent mComponent = null;
        private readonly Syntax.Syntax mSyntax = null;

        /// <summary>
        /// The step under test, and the sequence whose step list the dependency checks scan.
        /// </summary>
        private readonly Sequence mSequence = null;
        private readonly Step mStep = null;

        /// <summary>
        /// Set only for the length of a Validate call; the private checks report through it and
        /// expect it to be non-null.
        /// </summary>
        private IModelValidationResultCollector mResultCollector = null;
        /// <summary>
        /// Strong enables the missing-value messages and the dependency checks.
        /// </summary>
        private ValidationType mValidationType = ValidationType.None;

        /// <summary>
        /// The validity flags start false, and Validate resets them to true before rechecking. They
        /// survive between calls, so a weak call that skips the checks returns the earlier result.
        /// </summary>
        private bool mIsValid;
        private bool mCommandIsValid;
        private bool mOperandIsValid;
        private bool mObjectConfigEventIsValid;
        private bool mOperandConfigEventIsValid;
        
        #endregion
    }
}
