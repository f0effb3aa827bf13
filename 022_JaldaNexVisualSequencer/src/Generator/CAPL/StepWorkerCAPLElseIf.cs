/*
 * Emits the CAPL for an else-if branch of a chain opened by StepWorkerCAPLIf. It closes the
 * previous branch's open block and works out this branch's condition only when no earlier branch
 * ran. It then leaves a new block open for the steps that follow. The runtime flags bDone and
 * condition, declared by the If step, carry the chain state: if the If condition was false, bDone
 * is 0, so condition becomes this step's expression.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLElseIf
	internal class StepWorkerCAPLElseIf
		: StepWorkerCAPLObjectOperand
	{
		public StepWorkerCAPLElseIf(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepComment();

			// close opening of (this) if - ... code block
			mEnv.WriteLine("  }"); // else

			mEnv.WriteLine("  if(bDone)");
			mEnv.WriteLine("    condition = 0;");
			mEnv.WriteLine("  else");
			mEnv.WriteLine("  {");

			WriteStandardPreStepControl();

			// condition is still 0 here unless an earlier branch set it, so !condition passes and
			// only this step's expression decides; a true result sets bDone below and runs the new
			// block.
			mEnv.WriteLine("    condition = !condition && " + BuildConditionString() + ";");

			mEnv.WriteLine("  }"); // else

			// end previous if
			mEnv.WriteLine("  if(!condition && !bDone)");
			mEnv.WriteLine("  {");

			WriteStandardStepEnd();

			mEnv.WriteLine("  }"); // else


			mEnv.WriteLine("  if(condition)");

			// open up code block for this if
			mEnv.WriteLine("  {");

			mEnv.WriteLine("    bDone = 1;");
			WriteStandardStepEnd();
		}

	}
}
