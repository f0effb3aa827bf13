/*
 * Sends a LIN frame from the database message the step names. The constructor checks which kind of
 * node transmits the frame. For a master frame the body first outputs the header with RTR 0 and
 * sets the response counter, then every frame is output with RTR 1.
 */
using System;
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSendLinFrame
	internal class StepWorkerCAPLSendLinFrame
		: StepWorkerCAPLObjectLinFrame
	{
		private readonly bool mIsMasterFrame;

		public StepWorkerCAPLSendLinFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			if (step.ObjectType != Syntax.SyntaxType.LINMessage)
			{
				throw new GeneratorException("Type must be LIN message");
			}

			var configuredFrame = step.ObjectDetail as IConfiguredFrameOrPDU;

			var frameOrPdu = configuredFrame?.GetFrameOrPDU();

			mIsMasterFrame = false;

			if (frameOrPdu != null)
			{
				// The first transmitting node that is a master or a slave decides the result and
				// ends the constructor. Nodes of any other kind are skipped. If the frame is
				// missing or no node matches, the exception below is thrown.
				foreach (var eachTxNode in frameOrPdu.TxNodes)
				{
					if (eachTxNode is Vector.COMdbLib.ILINMasterNode)
					{
						mIsMasterFrame = true;
						return;
					}

					if (eachTxNode is Vector.COMdbLib.ILINSlaveNode)
					{
						mIsMasterFrame = false;
						return;
					}
				}
			}

			throw new GeneratorException("Unable to find LIN message in assigned databases");
		}

		public override void RegisterGlobalObjects()
		{
			mEnv.RegisterLinMessage(mMsgName, mChannel, new StepWorkerInfo(this, null));
		}

		public override void WriteSectionMainBody()
		{
			string msgGlobalName = MakeGlobalMsgVarName(mMsgName);

			WriteStandardStepBegin();

			if (mIsMasterFrame)
			{
				// The master path sends with RTR 0 and then sets the response counter to -1 for
				// the frame's ID before the RTR 1 output that all frames get.
				mEnv.WriteLine("  " + msgGlobalName + ".RTR = 0;");
				mEnv.WriteLine("  output(" + msgGlobalName + ");");
				mEnv.WriteLine("  linSetRespCounter(" + msgGlobalName + ".ID, -1);");
			}

			mEnv.WriteLine("  " + msgGlobalName + ".RTR = 1;");
			mEnv.WriteLine("  output(" + msgGlobalName + ");");

			WriteStandardStepEnd();
		}
	}
}
