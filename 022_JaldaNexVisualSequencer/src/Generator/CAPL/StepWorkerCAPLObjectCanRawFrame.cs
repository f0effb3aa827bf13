using System;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLObjectCanRawFrame
	internal class StepWorkerCAPLObjectCanRawFrame
		: StepWorker
	{
		protected uint mChannel = 0;
		protected uint mId = 0;
		protected string mMsgName = String.Empty;

		/// <summary>
		/// Parses the channel and identifier from the object string and builds a name from the
		/// channel qualifier and the identifier, joined by a dot.
		/// </summary>
		public StepWorkerCAPLObjectCanRawFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			SyntaxType type = SyntaxType.Unknown;
			uint length = 0;

			if (Utils.GetCANRawMessageChannelAndIdTyped(mStep.ObjectString, ref type, out mChannel, out mId, out length) != 0)
			{
				throw new GeneratorException("CAN raw frame not available");
			}

			mMsgName = MakeApplicationChannelQualifier(new ApplicationChannel(mChannel, BusType.CAN)) + "." + mId;
		}

		// Writes the contents of an arbitrary byte array to a given internal message definition.
		// Expected format of the string is something like "00 0A FF".
		// Only up to the maximum CAN FD data length will be written.
		protected void WriteAssignByteDump(string msgNameGlobal, string operand)
		{
			// Spaces are removed, so "00 0A FF" becomes "000AFF", which is 3 bytes.
			string senseData = String.Copy(operand).Replace(" ", String.Empty);

			// A trailing odd digit is dropped; for example 7 digits give 3 bytes.
			int dataLength = senseData.Length / 2;
			if (dataLength > Utils.kMaxCanFDDataLength)
			{
				dataLength = Utils.kMaxCanFDDataLength;
			}

			// The DLC is written before the bytes and comes from the clipped byte count.
			mEnv.WriteLine("  " + msgNameGlobal + ".dlc = " + Utils.GetDLCForDataLength(dataLength) + ";");
			for (int c = 0; c < dataLength; c++)
			{
				byte value = 0;
				string number = senseData.Substring(c * 2, 2);
				if (!byte.TryParse(number, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
				{
					// A pair that is not hex is written as 0x00 instead of stopping generation.
					number = "00";
				}

				mEnv.WriteLine("  " + msgNameGlobal + ".byte(" + c + ") = 0x" + number.ToUpper() + ";");
			}
		}
	}
}
