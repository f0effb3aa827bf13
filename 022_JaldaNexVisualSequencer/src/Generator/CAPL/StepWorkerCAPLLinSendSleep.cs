/*
 * Emits a LIN sleep command on a chosen bus: the object string names the bus context, and an
 * optional operand gives the wakeup id written into the CAPL call.
 */
using System.Windows.Forms;
using JaldaNex.CAN;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLLinSendSleep
	internal class StepWorkerCAPLLinSendSleep
		: StepWorker
	{
		private string mWakeupId;
		private string mBusContextVar;

		public StepWorkerCAPLLinSendSleep(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			// Without an operand the wakeup id stays FF. An operand is copied verbatim and emitted
			// after 0x, so operand 3C yields linSendSleepModFrm(0, 0, 0x3C).
			mWakeupId = "FF";

			if (step.HasOperand)
			{
				mWakeupId = step.OperandString;

				byte value;
				byte.TryParse(step.ObjectString, System.Globalization.NumberStyles.HexNumber, null, out value);
			}
		}

		#region implement base class

		public override void RegisterGlobalObjects()
		{
			// mBusContextVar is assigned only here, so this must run before WriteSectionMainBody,
			// or the setBusContext argument is an empty string.
			mBusContextVar = mEnv.RegisterBusContext(mStep.ObjectString);
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			mEnv.WriteLine("  setBusContext(" + mBusContextVar + ");");
			mEnv.WriteLine("  linSendSleepModFrm(0, 0, 0x" + mWakeupId + ");");

			WriteStandardStepEnd();
		}

		#endregion // implement base class
	}
}
