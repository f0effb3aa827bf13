/*
 * Sends a raw CAN frame whose name comes from the channel and id parsed by its base class. It
 * registers the frame without a separate channel, optionally fills the data bytes, and sets the
 * EDL, BRS and ESI flags. The frame is then output while gStopRequest is 0.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSendCanRawFrame
	internal class StepWorkerCAPLSendCanRawFrame
		: StepWorkerCAPLObjectCanRawFrame
	{
		public StepWorkerCAPLSendCanRawFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void RegisterGlobalObjects()
		{
			mEnv.RegisterCanRawMessage(mMsgName, new StepWorkerInfo(this, null));
		}

		public override void WriteSectionMainBody()
		{
			string msgGlobalName = MakeGlobalMsgVarName(mMsgName);

			WriteStandardStepBegin();

			// Data bytes are written only for the = operator; other operators send the frame's
			// current contents.
			if (mStep.Operator == "=")
			{
				WriteAssignByteDump(msgGlobalName, mStep.OperandString);
			}

			// Each flag is written as 1 or 0 every time, so the emitted flags reflect only this
			// step's settings.
			if (mStep.ObjectDetailCanIsEDLEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".edl = 1;");
			}
			else
			{
				mEnv.WriteLine("  " + msgGlobalName + ".edl = 0;");
			}

			if (mStep.ObjectDetailCanIsBRSEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".brs = 1;");
			}
			else
			{
				mEnv.WriteLine("  " + msgGlobalName + ".brs = 0;");
			}

			if (mStep.ObjectDetailCanIsESIEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".esi = 1;");
			}
			else
			{
				mEnv.WriteLine("  " + msgGlobalName + ".esi = 0;");
			}

			mEnv.WriteLine("  if(gStopRequest == 0)");
			mEnv.WriteLine("    output(" + msgGlobalName + ");");

			WriteStandardStepEnd();
		}
	}
}
