/*
 * Generates CAPL that assigns to a CAN raw message: the whole frame from a byte dump, its DLC, or
 * a single byte. RegisterGlobalObjects declares the raw message variable, and WriteSectionMainBody
 * emits the one assignment chosen by the step's object type.
 */
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetCanRawFrame : StepWorkerCAPLObjectCanRawFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLSetCanRawFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterCanRawMessage(mMsgName, new StepWorkerInfo(this, null));
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      // Only "=" is supported, compared after ToLower. The exception is thrown before
      // WriteStandardStepBegin, so no partial step text is written.
      if ("=" != mStep.Operator.ToLower())
      {
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }
      WriteStandardStepBegin();
      string strMsgVar = MakeGlobalMsgVarName(mMsgName);
      // Object types outside these three cases produce only the standard step begin and end.
      switch (mStep.ObjectType)
      {
        case SyntaxType.CANRawMessage:
          WriteAssignByteDump(strMsgVar, mStep.OperandString);
          break;
        case SyntaxType.CANRawMessageDlc:
          mEnv.WriteLine("  " + strMsgVar + ".dlc = " + mStep.OperandString + ";");
          break;
        case SyntaxType.CANRawMessageByte:
          {
            // Uses the trimmed text after the last "byte" in the object string as the index. For
            // an object string ending in "byte 2" this yields "2", giving .byte(2).
            string strByte = mStep.ObjectString.Substring(mStep.ObjectString.LastIndexOf("byte", System.StringComparison.Ordinal) + "byte".Length).Trim();
            mEnv.WriteLine("  " + strMsgVar + ".byte(" + strByte + ") = " + mStep.OperandString + ";");
          }
          break;
      }
      WriteStandardStepEnd();
    }
  }
  
}
