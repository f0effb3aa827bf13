/*
 * Emits a LIN wakeup on the bus named by the step's object string. RegisterGlobalObjects stores
 * the bus context variable, and WriteSectionMainBody selects that context before calling
 * linSendWakeup.
 */
using System.Windows.Forms;
using JaldaNex.CAN;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLLinSendWakeup
	internal class StepWorkerCAPLLinSendWakeup
		: StepWorker
	{
		private string mBusContextVar;

		public StepWorkerCAPLLinSendWakeup(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		#region implement base class

		public override void RegisterGlobalObjects()
		{
			// mBusContextVar is assigned only here, so this must run before WriteSectionMainBody,
			// or setBusContext gets an empty argument.
			mBusContextVar = mEnv.RegisterBusContext(mStep.ObjectString);
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			mEnv.WriteLine("  setBusContext(" + mBusContextVar + ");");
			mEnv.WriteLine("  linSendWakeup();");

			WriteStandardStepEnd();
		}

		#endregion // implement base class
	}
}
