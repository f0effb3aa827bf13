/*
 * Sends a GMLAN frame. The variable is keyed by message name and source id, matching how it is
 * registered. An = operator fills the data bytes from a hex dump, and the frame is output while
 * gStopRequest is 0.
 */
using System;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSendGmlanFrame
	internal class StepWorkerCAPLSendGmlanFrame
		: StepWorkerCAPLObjectGmlanFrame
	{
		public StepWorkerCAPLSendGmlanFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void RegisterGlobalObjects()
		{
			mEnv.RegisterGmlanMessage(mMsgName, mSourceId, mChannel, new StepWorkerInfo(this, null));
		}

		public override void WriteSectionMainBody()
		{
			// The source id is appended to the name, so the same message sent with two source ids
			// gets two separate variables.
			string msgGlobalName = MakeGlobalMsgVarName(mMsgName + "_" + mSourceId);

			WriteStandardStepBegin();

			if (Step.Operator == "=")
			{
				WriteAssignByteDump(msgGlobalName, Step.OperandString);
			}

			mEnv.WriteLine("  if(gStopRequest == 0)");
			mEnv.WriteLine("    output(" + msgGlobalName + ");");

			WriteStandardStepEnd();
		}

		/// <summary>
		/// Spaces are removed and each pair of characters becomes one byte, up to
		/// kMaxCanFDDataLength. The dlc is set from that count. For example, 00 0A FF gives 3 bytes
		/// 0x00, 0x0A and 0xFF. An odd leftover character is dropped, since ABC gives length 3/2 =
		/// 1, and a pair that is not hex is written as 0x00.
		/// </summary>
		private void WriteAssignByteDump(string msgNameGlobal, string operand)
		{
			string senseData = String.Copy(operand).Replace(" ", String.Empty);

			int dataLength = senseData.Length / 2;
			if (dataLength > Utils.kMaxCanFDDataLength)
			{
				dataLength = Utils.kMaxCanFDDataLength;
			}

			mEnv.WriteLine("  " + msgNameGlobal + ".dlc = " + Utils.GetDLCForDataLength(dataLength) + ";");
			for (int c = 0; c < dataLength; c++)
			{
				byte value = 0;
				string number = senseData.Substring(c * 2, 2);
				if (!byte.TryParse(number, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
				{
					number = "00";
				}

				mEnv.WriteLine("  " + msgNameGlobal + ".byte(" + c + ") = 0x" + number.ToUpper() + ";");
			}
		}
	}
}
