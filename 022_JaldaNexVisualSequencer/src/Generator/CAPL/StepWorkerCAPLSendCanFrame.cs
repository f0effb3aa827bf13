using System;
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSendCanFrame
	internal class StepWorkerCAPLSendCanFrame
		: StepWorkerCAPLObjectCanFrame
	{
		public StepWorkerCAPLSendCanFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}
		
		public override void RegisterGlobalObjects()
		{
			mEnv.RegisterCanMessage(mMsgName, mChannel, new StepWorkerInfo(this, null));
		}

		/// <summary>
		/// Bytes are written only for "=". EDL, BRS and ESI are only ever set to 1, so a flag left
		/// at 1 by an earlier step stays set in the shared global message.
		/// </summary>
		public override void WriteSectionMainBody()
		{
			string msgGlobalName = MakeGlobalMsgVarName(mMsgName);

			WriteStandardStepBegin();

			if (mStep.Operator == "=")
			{
				WriteAssignByteDump(msgGlobalName, mStep.OperandString);
			}

			if (mStep.ObjectDetailCanIsEDLEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".edl = 1;");
			}
			if (mStep.ObjectDetailCanIsBRSEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".brs = 1;");
			}
			if (mStep.ObjectDetailCanIsESIEnabled)
			{
				mEnv.WriteLine("  " + msgGlobalName + ".esi = 1;");
			}

			mEnv.WriteLine("  if(gStopRequest == 0)");
			mEnv.WriteLine("    output(" + msgGlobalName + ");");

			WriteStandardStepEnd();
		}

		// Writes the contents of an arbitrary byte array to a given internal message definition.
		// Expected format of the string is something like "00 0A FF".
		// The DLC is set according to the number of given bytes,
		// limited to the maximum CAN FD data length.
		private void WriteAssignByteDump(string msgNameGlobal, string operand)
		{
			// Spaces are removed and every two hex digits make one byte; for example "00 0A FF"
			// gives DLC for 3 bytes and bytes 0x00, 0x0A, 0xFF.
			string senseData = String.Copy(operand).Replace(" ", String.Empty);

			int dataLength = senseData.Length / 2;
			if (dataLength > Utils.kMaxCanFDDataLength)
			{
				dataLength = Utils.kMaxCanFDDataLength;
			}

			mEnv.WriteLine("  " + msgNameGlobal + ".dlc = " + Utils.GetDLCForDataLength(dataLength) + ";");
			for (int c = 0; c < dataLength; ++c)
			{
				byte value = 0;
				string number = senseData.Substring(c * 2, 2);
				if (!byte.TryParse(number, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
				{
					// A pair that is not hex becomes 0x00.
					number = "00";
				}

				mEnv.WriteLine("  " + msgNameGlobal + ".byte(" + c + ") = 0x" + number.ToUpper() + ";");
			}
		}
	}
}
