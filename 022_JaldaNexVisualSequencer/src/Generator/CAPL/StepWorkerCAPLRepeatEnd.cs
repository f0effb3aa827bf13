/*
 * Emits the end of the loop opened by StepWorkerCAPLRepeat. It closes the while and then the outer
 * block, resets gRepeatCnt to 0 after the loop, and lowers the nesting level. The pre-step control
 * lines fall between the two closing braces.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLRepeatEnd
	internal class StepWorkerCAPLRepeatEnd
		: StepWorker
	{
		public StepWorkerCAPLRepeatEnd(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepComment();

			// close do a loop
			mEnv.WriteLine("      ++gRepeatCnt;");
			mEnv.WriteLine("    } // end while");
			mEnv.WriteLine("    gRepeatCnt = 0;");

			WriteStandardPreStepControl();

			mEnv.WriteLine("  }");
			WriteStandardStepEnd();
		}

		public override void ModifyNestingLevel(ref long nestingLevel)
		{
			--nestingLevel;
		}
	}
}
