using System.Linq;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLElse
	internal class StepWorkerCAPLElse
		: StepWorker
	{
		public StepWorkerCAPLElse(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		/// <summary>
		/// Closes the block opened by the preceding If or ElseIf branch, then runs the pre-step
		/// control only when no earlier branch was taken, and opens the else block under the same
		/// bDone guard.
		/// </summary>
		public override void WriteSectionMainBody()
		{
			WriteStandardStepComment();

			// close opening of (this) if - ... code block
			mEnv.WriteLine("  }"); // else

			// condition from preceding if
			mEnv.WriteLine("  if(!bDone)");
			mEnv.WriteLine("  {");

			WriteStandardPreStepControl();

			mEnv.WriteLine("  }"); // preceding if

			// bDone is set by a taken branch, so the else body runs only when every earlier
			// condition was false.
			mEnv.WriteLine("  if(!bDone)");

			// open up code block for this if
			mEnv.WriteLine("  {");

			WriteStandardStepEnd();
		}
	}
}
