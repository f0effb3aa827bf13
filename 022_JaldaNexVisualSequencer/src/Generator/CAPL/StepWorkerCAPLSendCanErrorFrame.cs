/*
 * Emits a CAN error frame on the channel parsed from the step's object string, sent only while
 * gStopRequest is 0.
 */
using JaldaNex.CAN;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSendCanErrorFrame
	internal class StepWorkerCAPLSendCanErrorFrame
		: StepWorker
	{
		protected uint mChannel = 0;

		public StepWorkerCAPLSendCanErrorFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			// A channel that cannot be parsed throws, so WriteSectionMainBody always has a
			// channel, for example 2 giving output(CAN2.errorFrame).
			if (!Utils.GetCanChannel(mStep.ObjectString, out mChannel))
			{
				throw new GeneratorException("CAN channel not available");
			}
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			mEnv.WriteLine("  if(gStopRequest == 0)");
			mEnv.WriteLine("    output(CAN" + mChannel + ".errorFrame);");

			WriteStandardStepEnd();
		}
	}
}
