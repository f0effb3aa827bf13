/*
 * Emits the opening of an if chain in CAPL. It opens an extra block that holds the chain's runtime
 * flags, then a false branch. It leaves the true branch's else block open for the following steps,
 * which an else-if, else or end-if step later closes; ModifyNestingLevel raises the nesting level
 * to match.
 */
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLIf
	internal class StepWorkerCAPLIf
		: StepWorkerCAPLObjectOperand
	{
		public StepWorkerCAPLIf(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			// open up additional code block
			mEnv.WriteLine("  {");

			// condition and bDone are declared inside the extra block, so each if chain gets its
			// own pair. The else-if and end-if steps written after it read and close these.
			mEnv.WriteLine("    long condition, bDone;");
			mEnv.WriteLine("    bDone = 0;");
			mEnv.WriteLine("    condition = " + BuildConditionString() + ";");
			mEnv.WriteLine("    if(!condition)");

			// open up code block for if
			mEnv.WriteLine("    {");
			WriteStandardStepEnd();
			mEnv.WriteLine("    }");

			// open up else block
			mEnv.WriteLine("    else");
			mEnv.WriteLine("    {");

			// set done condition
			mEnv.WriteLine("      bDone = 1;");

			WriteStandardStepEnd();
		}

		public override void ModifyNestingLevel(ref long nestingLevel)
		{
			++nestingLevel;
		}
	}
}
