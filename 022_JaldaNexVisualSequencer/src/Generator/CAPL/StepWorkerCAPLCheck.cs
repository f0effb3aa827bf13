/*
 * Generates the CAPL code for a check step: the object/operand comparison built by the base class
 * is evaluated once into a local variable and then logged as failed or passed. Which log targets
 * get code depends on the sequence's RT-only logging switches, and whether passed results are
 * logged at all depends on CheckOutputFailedOnly.
 */
namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using JaldaNex.VisualSequencer.Model;
    using JaldaNex.VisualSequencerServices;

    /// <summary>
    /// Special worker object (branch object) for following check represented within the state machine
    /// </summary>
    internal class StepWorkerCAPLCheck : StepWorkerCAPLObjectOperand
    {
        public StepWorkerCAPLCheck(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
        }

        /// <summary>
        /// The generated block is wrapped in its own braces so that "long condition" is local to
        /// this step's code.
        /// </summary>
        public override void WriteSectionMainBody()
        {
            this.WriteStandardStepBegin();

            string condString = this.BuildConditionString();
            mEnv.WriteLine("  {");
            mEnv.WriteLine("    long condition;");
            mEnv.WriteLine("    condition = " + condString + ";");
            // A zero result means the check failed; any non-zero value counts as passed.
            mEnv.WriteLine("    if(0 == condition)");
            mEnv.WriteLine("    {");
            WriteForWrite(false);
            mEnv.WriteLine("    }");
            // With CheckOutputFailedOnly set, no else branch is generated, so passing checks
            // produce no output at all.
            if (!this.mEnv.Sequence.CheckOutputFailedOnly)
            {
                mEnv.WriteLine("    else");
                mEnv.WriteLine("    {");
                WriteForWrite(true);
                mEnv.WriteLine("    }");
            }
            mEnv.WriteLine("  }");

            this.WriteStandardStepEnd();
        }

        /// <summary>
        /// forPassed selects between the "Check passed" and "Check failed" wording; write-window
        /// and file output are generated independently, so both may appear.
        /// </summary>
        protected void WriteForWrite(bool forPassed)
        {
            // Without logging, nothing is written, and the braces emitted by the caller stay
            // empty.
            if (!mEnv.LogToWriteOrFile)
            {
                return;
            }

            string condString = this.BuildConditionStringForDisplay(IConfiguredValueObject.NameDisplay.Name);
            string strObject = BuildObjectString(true);
            string strObjectPretty = BuildObjectStringPretty(this.mEnv.Sequence.SymbolNameDisplay);
            // Passed on so the appended symbol value is formatted according to whether the object
            // holds a double value.
            bool isDouble = IsDoubleObjectValue(this.mStep);

            if (mEnv.LogToWrite)
            {
                this.WriteTimeToWriteBufferForWrite();
                if (forPassed)
                    mEnv.WriteLine("  strncat(gWB, \"Check passed " + condString + "; \", elcount(gWB));");
                else
                    mEnv.WriteLine("  strncat(gWB, \"Check failed " + condString + "; \", elcount(gWB));");

                this.AppendSymbolValueToWriteBufferForWrite(strObjectPretty, strObject, isDouble);

                mEnv.WriteLine("  WriteBufferToWrite();");
            }

            if (mEnv.LogToFile)
            {
                WriteTimeToWriteBufferForLog();
                // The file form places the result between CSV separators, e.g. with ";" it emits
                // "Check <cond>;Passed;".
                if (forPassed)
                    mEnv.WriteLine("  strncat(gWB, \"Check " + condString + mEnv.Sequence.CSVColumnSeparator + "Passed" + mEnv.Sequence.CSVColumnSeparator + "\", elcount(gWB));");
                else
                    mEnv.WriteLine("  strncat(gWB, \"Check " + condString + mEnv.Sequence.CSVColumnSeparator + "Failed" + mEnv.Sequence.CSVColumnSeparator + "\", elcount(gWB));");

                this.AppendSymbolValueToWriteBufferForLog(strObjectPretty, strObject, isDouble);
                mEnv.WriteLine("  WriteBufferToFile();");
            }

        }
    }
}
