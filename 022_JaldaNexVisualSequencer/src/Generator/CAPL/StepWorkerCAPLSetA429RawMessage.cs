/*
 * Generates CAPL that assigns to an ARINC 429 raw message: the whole message from a byte dump, its
 * gap, or one byte. RegisterGlobalObjects declares the message variable, and WriteSectionMainBody
 * emits one assignment to it, chosen by the step's object type.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetA429RawMessage : StepWorkerCAPLObjectA429RawMessage
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLSetA429RawMessage(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterA429RawMessage(mMsgName, new StepWorkerInfo(this, null));
    }
    
    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      // Only "=" is accepted, compared after ToLower. The check runs before
      // WriteStandardStepBegin, so an unsupported operator throws before any step text is emitted.
      if("=" != mStep.Operator.ToLower())
      {
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }
      WriteStandardStepBegin();
      string strMsgVar = MakeGlobalMsgVarName(mMsgName);
      // Any object type not listed below gets only the standard step begin and end.
      switch(mStep.ObjectType)
      {
        case SyntaxType.A429RawMessage:
          WriteAssignByteDump(strMsgVar, mStep.OperandString);
          break;
        case SyntaxType.A429RawMessageGap:
          mEnv.WriteLine("  a429SetGap(" + strMsgVar + "," + mStep.OperandString + ");");
          break;
        case SyntaxType.A429RawMessageByte:
          {
            // Takes the trimmed text after the last "byte" in the object string. For an object
            // string ending in "byte 3" this gives "3", which becomes the index inside .byte(...).
            string strByte = mStep.ObjectString.Substring(mStep.ObjectString.LastIndexOf("byte", System.StringComparison.Ordinal) + "byte".Length).Trim();
            mEnv.WriteLine("  " + strMsgVar + ".byte(" + strByte + ") = " + mStep.OperandString + ";");
          }
          break;
      }
      WriteStandardStepEnd();
    }
  }
  
}
