/*
 * Emits a step that writes its standard begin and end lines and then returns 2 from the generated
 * CAPL function, so no later step in that function runs.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLExit
	internal class StepWorkerCAPLExit
		: StepWorker
	{
		public StepWorkerCAPLExit(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			// begin 
			WriteStandardStepBegin();
			WriteStandardStepEnd();
			mEnv.WriteLine("  return 2;");
		}

	}
}
