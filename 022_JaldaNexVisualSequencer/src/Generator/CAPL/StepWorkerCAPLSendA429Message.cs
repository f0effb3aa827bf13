/*
 * Generates code that sends a symbolic A429 message. The constructor of the base class resolves
 * the name and channel. RegisterGlobalObjects declares the message globally. The main body
 * optionally fills its data bytes from the operand and then outputs it.
 */
using System;
using System.Globalization;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLSendA429Message : StepWorkerCAPLObjectA429Message
  {
    public StepWorkerCAPLSendA429Message(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    public override void RegisterGlobalObjects()
    {
      // The channel is registered with the name, so the global message variable is bound to that
      // channel.
      mEnv.RegisterA429Message(mMsgName, mChannel, new StepWorkerInfo(this, null));
    }

    public override void WriteSectionMainBody()
    {
      string msgNameGlobal = StepWorker.MakeGlobalMsgVarName(mMsgName);

      this.WriteStandardStepBegin();

      // Only "=" writes data. Other operators send the message with whatever byte values it
      // already has.
      if (mStep.Operator == "=")
      {
        WriteAssignByteDump(msgNameGlobal, mStep.OperandString);
      }

      // The send is skipped once a stop has been requested.
      mEnv.WriteLine("  if(gStopRequest == 0)");
      mEnv.WriteLine("    output(" + msgNameGlobal + ");");

      this.WriteStandardStepEnd();
    }

    /// <summary>
    /// Writes up to three bytes in forward order. Example: "11 22 33 44" gives byte(1)=0x11,
    /// byte(2)=0x22 and byte(3)=0x33. "AB" writes only byte(1). A trailing odd character is
    /// ignored, and a pair that is not valid hex becomes 00.
    /// </summary>
    protected void WriteAssignByteDump(string msgNameGlobal, string operand)
    {
      string tmpOperand = operand.Replace(" ", "");
      int count         = tmpOperand.Length / 2;

      if (count > 3) 
        count = 3;

      for (int counter = 0; counter < count; counter++)
      {
        byte byteValue = 0;        
        string strValue = tmpOperand.Substring(counter * 2, 2);

        if (!byte.TryParse(strValue, NumberStyles.AllowHexSpecifier, null, out byteValue))
          strValue = "00";

        mEnv.WriteLine("  " + msgNameGlobal + ".byte(" + (counter + 1) + ") = 0x" + strValue.ToUpper() + ";");
      }
    }
  }
}
