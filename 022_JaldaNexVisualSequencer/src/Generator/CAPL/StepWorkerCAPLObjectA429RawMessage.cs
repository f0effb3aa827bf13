/*
 * Parses a step's raw A429 object string into a channel and a label, and builds a message name
 * from them. It also writes byte assignments from a hex operand, which send steps emit before
 * output. A parse failure stops generation in the constructor.
 */
using System;
using System.Globalization;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLObjectA429RawMessage : StepWorker
  {
    protected uint    mChannel;
    protected byte    mLabel;
    protected string  mMsgName = string.Empty;

    public StepWorkerCAPLObjectA429RawMessage(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      var type = SyntaxType.Unknown;
      // Only channel and label are kept; the other two parsed values are discarded.
      uint unusedValue1, unusedValue2;

      if (Utils.ReturnCode.OK !=
            Utils.ParseInputA429RawMessageObject(mStep.ObjectString, ref type, out mChannel, out mLabel, out unusedValue1, out unusedValue2))
        throw new GeneratorException("A429 raw message not available");

      // Both numbers are printed in decimal, so channel 2 and label 5 give "MsgChannel2.5".
      mMsgName = "MsgChannel" + mChannel + "." + mLabel;
    }

    /// <summary>
    /// Spaces are removed first. Bytes are written only when the operand has eight or nine
    /// characters. The first three hex pairs go to bytes 3, 2, 1 in that order. Example: "11 22 33
    /// 44" gives byte(3)=0x11, byte(2)=0x22 and byte(1)=0x33, and the fourth pair is dropped. A
    /// pair that is not valid hex is written as 00.
    /// </summary>
    protected void WriteAssignByteDump(string msgNameGlobal, string operand)
    {
      string tmpOperand = operand.Replace(" ", "");
      int count         = tmpOperand.Length / 2;

      if(4 == count)
      {
        count = 3;
        for(int counter = 0; counter < count; counter++)
        {
          byte byteValue = 0;
          string strValue = tmpOperand.Substring(counter * 2, 2);

          if (!byte.TryParse(strValue, NumberStyles.AllowHexSpecifier, null, out byteValue))
            strValue = "00";

          mEnv.WriteLine("  " + msgNameGlobal + ".byte(" + (count - counter) + ") = 0x" + strValue.ToUpper() + ";");
        }
      }
    }
  }
}
