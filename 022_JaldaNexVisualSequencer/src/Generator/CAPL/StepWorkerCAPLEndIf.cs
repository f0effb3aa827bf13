using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLEndIf
	internal class StepWorkerCAPLEndIf
		: StepWorker
	{
		public StepWorkerCAPLEndIf(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		/// <summary>
		/// Writes two closing braces, one for the last branch block and one for the scope that If
		/// opened to declare condition and bDone.
		/// </summary>
		public override void WriteSectionMainBody()
		{
			WriteStandardStepComment();

			// close opening of (last part of this) if - ... code block
			mEnv.WriteLine("    }");
			// close opening of if - ... code block
			mEnv.WriteLine("  }");

			WriteStandardPreStepControl();

			WriteStandardStepEnd();
		}

		/// <summary>
		/// Matches the increment in the If worker; the If and EndIf steps have to be paired.
		/// </summary>
		public override void ModifyNestingLevel(ref long nestingLevel)
		{
			--nestingLevel;
		}
	}
}
