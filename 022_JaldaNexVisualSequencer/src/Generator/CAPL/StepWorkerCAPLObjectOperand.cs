/*
 * Turns a step's object, operator and operand into a CAPL boolean expression, plus a
 * human-readable form of the same comparison for log output. The base constructor resolves the
 * object's namespace, name and channel, and this constructor then does the same for the operand.
 * Every comparison is wrapped in parentheses; range operators become two comparisons against
 * parsed bounds, joined with && for inside and || for outside and wrapped once more.
 */
namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using System;
    using JaldaNex.VisualSequencer.Syntax;
    using JaldaNex.VisualSequencer.Model;
    using JaldaNex.VisualSequencerServices;

    /// <summary>
    /// Step worker for steps that require an object and an operand to be applied on within its generation.
    /// </summary>
    internal class StepWorkerCAPLObjectOperand : StepWorkerCAPLObject
    {
        /// <summary>
        /// Filled by GetVariableProperties in the constructor; until then the strings are empty
        /// rather than null.
        /// </summary>
        protected uint mOperandChannel;
        protected string mOperandNamespace = string.Empty;
        protected string mOperandVariableName = string.Empty;

        /// <summary>
        /// Runs after the base constructor, so the object fields are already set when the operand
        /// is resolved.
        /// </summary>
        public StepWorkerCAPLObjectOperand(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
            this.GetVariableProperties(step.OperandType, step.OperandString, step.OperandDetail, ref this.mOperandNamespace, ref this.mOperandVariableName, ref this.mOperandChannel);            
        }

        /// <summary>
        /// Registers message handlers for the object first and then for the operand, so a step
        /// comparing two signals can register handlers for both.
        /// </summary>
        public override void RegisterGlobalObjects()
        {
            base.RegisterGlobalObjects();
            this.DoRegisterMessageHandlerForSignalIfRequired(this.mStep.OperandType, this.mOperandNamespace, this.mOperandChannel, this.Step.OperandDetail);
        }

        /// <summary>
        /// Builds the display form from the pretty object and operand strings; unlike
        /// BuildConditionString it never switches to checkSignalMatch.
        /// </summary>
        protected string BuildConditionStringForDisplay(IConfiguredValueObject.NameDisplay nameDisplay)
        {
            string condString = string.Empty;
            string objectString = BuildObjectStringPretty(nameDisplay);
            string operandString = BuildOperandStringPretty(nameDisplay);
            string lowerBound = string.Empty;
            string upperBound = string.Empty;

            if (IsRangeCondition)
            {
                GetRangeBounds(out lowerBound, out upperBound);

                operandString = lowerBound;
                condString += "(";
            }

            condString += BuildConditionStringInternal(objectString, operandString, true, false);

            if (IsRangeCondition)
            {
                condString += GetRangeLogicalOperator();

                operandString = upperBound;

                condString += BuildConditionStringInternal(objectString, operandString, true, true);
                condString += ")";
            }

            return condString;
        }
        
        /// <summary>
        /// Produces the expression compiled into CAPL. Example: operator "in range" with bounds 10
        /// and 20 gives "((obj &gt;= 10) &amp;&amp; (obj &lt;= 20))", and "outside range" gives
        /// "((obj &lt; 10) || (obj &gt; 20))".
        /// </summary>
        protected string BuildConditionString()
        {
            string condString = string.Empty;
            string objectString = BuildObjectString(true);
            string operandString = BuildOperandString(true);
            string lowerBound = string.Empty;
            string upperBound = string.Empty;

            if (IsRangeCondition)
            {
                GetRangeBounds(out lowerBound, out upperBound);

                operandString = lowerBound;
                condString += "(";
            }

            condString += BuildConditionStringInternal(objectString, operandString, false, false);

            if (IsRangeCondition)
            {
                condString += GetRangeLogicalOperator();
                
                operandString = upperBound;

                condString += BuildConditionStringInternal(objectString, operandString, false, true);
                condString += ")";
            }

            return condString;
        }

        /// <summary>
        /// isRangeUpperBound only matters for range operators, where it picks the operator for the
        /// second comparison.
        /// </summary>
        private string BuildConditionStringInternal(string objectString, string operandString, bool buildForDisplay, bool isRangeUpperBound)
        {
            string strCondition = string.Empty;
            // checkSignalMatch is used only for compiled code when Utils decides the step needs
            // it; display text always uses the plain operator form.
            if (!buildForDisplay && Utils.UseCheckSignalMatchForComparison(this.mStep))
            {
                // use the checkSignalMatch function for following operands.
                string sigobj = objectString.TrimStart("@$".ToCharArray());
                // checkSignalMatch doesnt't support default unit conversions in CAPL (only physbased comparison).
                // -> avoid that raw access is provided to the function.
                if (sigobj.EndsWith(".phys"))
                {
                    // Removes the five characters of ".phys", e.g. "@Sig.phys" trims to "Sig"
                    // after the leading "@" and "$" characters are stripped.
                    sigobj = sigobj.Substring(0, sigobj.Length-5);
                }
                // translate operator to the correlating string for checkSignalMatch function
                string operatorString = this.BuildOperatorString(isRangeUpperBound);
                // build the check condition.
                strCondition += "(checkSignalMatch(" + sigobj + ", " + operandString + ", \"" + operatorString + "\") == 1)";
            }
            else
            {
                // use normal operators for all other types of comparisons
                strCondition += "(" + objectString + " " + this.BuildOperatorString(isRangeUpperBound) + " " + operandString + ")";
            }
            // When the operator is unknown, BuildOperatorString returns an empty string, leaving
            // only two spaces between object and operand.
            return strCondition;
        }

        /// <summary>
        /// Parses the operand's range text according to IntegerRange, UIntRange or FloatRange, with
        /// the limits of each type as the allowed range.
        /// </summary>
        private bool GetRangeBounds(out string lower, out string upper)
        {
            lower = string.Empty;
            upper = string.Empty;

            if (!this.IsRangeCondition)
            {
                return false;
            }

            long lIntLower;
            long lIntUpper;

            if (this.mStep.OperandType == SyntaxType.IntegerRange)
            {
                // The range is parsed with the full long range as limits; other operand types skip
                // this block and fall through to the later checks.
                if(Utils.GetRangeValues(this.mOperandVariableName, long.MinValue, long.MaxValue, out lIntLower, out lIntUpper))
                {
                    lower = lIntLower.ToString();
                    upper = lIntUpper.ToString();
                }
            }

            ulong lUIntLower;
            ulong lUIntUpper;

            if (this.mStep.OperandType == SyntaxType.UIntRange)
            {
                if (Utils.GetRangeValues(this.mOperandVariableName, 0ul, ulong.MaxValue, out lUIntLower, out lUIntUpper))
                {
                    lower = lUIntLower.ToString();
                    upper = lUIntUpper.ToString();
                }
            }

            double lFloatLower;
            double lFloatUpper;

            if (this.mStep.OperandType == SyntaxType.FloatRange)
            {
                if (Utils.GetRangeValues(this.mOperandVariableName, double.MinValue, double.MaxValue, out lFloatLower, out lFloatUpper))
                {
                    // Invariant culture keeps '.' as the decimal separator, so the generated CAPL
                    // literal does not depend on the machine's locale.
                    lower = lFloatLower.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    upper = lFloatUpper.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // Throws when parsing failed or the operand type is none of the three range types, so
            // a range operator never yields a comparison with an empty bound.
            if (lower.Length == 0 || upper.Length == 0)
            {
                throw new GeneratorException("Invalid range '" + this.mOperandVariableName + "'");
            }

            return true;
        }

        /// <summary>
        /// Returns the operator joining the lower and upper comparisons: &amp;&amp; for inside, ||
        /// for outside.
        /// </summary>
        private string GetRangeLogicalOperator()
        {
            switch (this.mStep.Operator)
            {
                case kStrOpInRange:
                case kStrOpRawInRange:
                    return " && ";
                case kStrOpOutsideRange:
                case kStrOpRawOutsideRange:
                    return " || ";
            }

            // Non-range operators get an empty string, though callers only ask when
            // IsRangeCondition holds.
            return string.Empty;
        }

        /// <summary>
        /// Both the physical and raw variants count, so they share the same two-comparison
        /// expansion.
        /// </summary>
        private bool IsRangeCondition
        {
            get
            {
                return this.mStep.Operator == kStrOpInRange
                    || this.mStep.Operator == kStrOpRawInRange
                    || this.mStep.Operator == kStrOpOutsideRange
                    || this.mStep.Operator == kStrOpRawOutsideRange;
            }
        }

        /// <summary>
        /// Maps both the physical and raw variant of each operator to the same CAPL comparison
        /// operator.
        /// </summary>
        private string BuildOperatorString(bool isRangeUpperBound)
        {
            switch (this.mStep.Operator)
            {
                case kStrOpEqual:
                case kStrOpRawEqual:
                    return kStrOpEqual;

                case kStrOpNotEqual:
                case kStrOpRawNotEqual:
                    return kStrOpNotEqual;

                case ">":
                case kStrOpRawGT:
                    return ">";

                case kStrOpGTEqual:
                case kStrOpRawGTEqual:
                    return kStrOpGTEqual;

                case "<":
                case kStrOpRawLT:
                    return "<";

                case kStrOpLTEqual:
                case kStrOpRawLTEqual:
                    return kStrOpLTEqual;

                // For inside, the value must be >= the lower and <= the upper bound, i.e. both
                // bounds are inclusive.
                case kStrOpInRange:
                case kStrOpRawInRange:
                    if (!isRangeUpperBound)
                    {
                        return kStrOpGTEqual;
                    }
                    else
                    {
                        return kStrOpLTEqual;
                    }

                // For outside, the value must be < the lower or > the upper bound, so values equal
                // to a bound count as inside.
                case kStrOpOutsideRange:
                case kStrOpRawOutsideRange:
                    if (isRangeUpperBound)
                    {
                        return ">";
                    }
                    else
                    {
                        return "<";
                    }
            }

            // Unrecognized operators yield an empty operator string.
            return string.Empty;
        }

        /// <summary>
        /// Builds the operand through the same BuildVariableObjectString as a non-signal object,
        /// passing on the operand's type, namespace, name and detail.
        /// </summary>
        protected string BuildOperandString(bool readAccess)
        {
            return this.BuildVariableObjectString(this.mStep.OperandType,
                                                  this.mOperandNamespace,
                                                  this.mOperandVariableName,
                                                  readAccess, this.Step.OperandDetail);
        }

        /// <summary>
        /// Numeric literals are shown as values: integers go through the operand's value table,
        /// floats are shown unchanged.
        /// </summary>
        private string BuildOperandStringPretty(IConfiguredValueObject.NameDisplay nd)
        {
            if (!this.mStep.HasOperand)
            {
                return String.Empty;
            }
            // Integer and UInt operands are looked up via GetValueTableNumericValue, so they are
            // not formatted by BuildVariableObjectStringPretty.
            if (this.mStep.OperandType == SyntaxType.Integer || this.mStep.OperandType == SyntaxType.UInt)
            {
                return Utils.GetValueTableNumericValue(this.mStep.OperandValueTable, this.mOperandVariableName);
            }
            if (this.mStep.OperandType == SyntaxType.Float)
            {
                return this.mOperandVariableName;
            }

            // Other operands use the same pretty form as the object, with ".raw" appended when the
            // operator is not physical.
            string prettyTxt = BuildVariableObjectStringPretty(this.mStep.OperandDetail, nd);
            if (!string.IsNullOrEmpty(prettyTxt) && !IsPhysOperator(this.mStep))
            {
                prettyTxt += ".raw";
            }
            return prettyTxt;
        }
    }
}
