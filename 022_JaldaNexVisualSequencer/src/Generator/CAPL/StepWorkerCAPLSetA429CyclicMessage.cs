/*
 * Starts or stops cyclic sending of an A429 message. Start emits a transmit schedule from the
 * step's operand, while stop sets the schedule to 0 and stops transmission. In both cases the
 * message is then output while gStopRequest is 0.
 */
using System;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSetA429CyclicMessage
	internal class StepWorkerCAPLSetA429CyclicMessage
		: StepWorkerCAPLObjectA429Message
	{
		protected bool mStart = true;

		public StepWorkerCAPLSetA429CyclicMessage(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			// Only the start-cyclic-ms and stop operators are accepted, compared in lower case;
			// any other throws.
			if (step.Operator.ToLower() == kStrOpStartCyclicMs)
			{
				mStart = true;
			}
			else if (step.Operator.ToLower() == kStrOpStop)
			{
				mStart = false;
			}
			else
			{
				throw new GeneratorException("Operator '" + step.Operator + "' not supported");
			}
		}


		#region implement base class

		public override void RegisterGlobalObjects()
		{
			mEnv.RegisterA429Message(mMsgName, mChannel, new StepWorkerInfo(this, null));
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			string msgGlobalName = MakeGlobalMsgVarName(mMsgName);

			// The operand text is inserted verbatim and multiplied by 1000 in the generated code,
			// so operand 50 gives 50 * 1000. A stop uses 0.
			mEnv.WriteLine("  a429SetScheduleTx(" + msgGlobalName + ", " + (mStart ? mStep.OperandString + " * 1000" : "0") + ");");
			if (!mStart)
			{
				mEnv.WriteLine("  a429StopTx(" + msgGlobalName + ");");
			}
			mEnv.WriteLine("  if (gStopRequest == 0)");
			mEnv.WriteLine("  output(" + msgGlobalName + ");");

			WriteStandardStepEnd();
		}

		#endregion // implement base class

		protected void WriteTimerText()
		{
		}
	}
}
