/*
 * Generates CAPL that switches the response of a LIN frame on or off. The constructor maps the
 * operator to a flag. RegisterGlobalObjects declares the message on its channel, and
 * WriteSectionMainBody emits code that either prepares and outputs the message with response
 * counter -1, or sets the counter to 0.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetLinResp : StepWorkerCAPLObjectLinFrame
  {
    //------------------------------------------------------------------------
    protected bool mRespOn = true;

    //------------------------------------------------------------------------
    public StepWorkerCAPLSetLinResp(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      if(step.Operator.ToLower() == kStrOpOn)
      {
        mRespOn = true;
      }
      else if(step.Operator.ToLower() == kStrOpOff)
      {
        mRespOn = false;
      }
      else
      {
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterLinMessage(mMsgName, mChannel, new StepWorkerInfo(this, null));
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strMsgVarName = MakeGlobalMsgVarName(mMsgName);
      if(mRespOn)
      {
        // For on, RTR is cleared and the message is output before the response counter is set to
        // -1 for the message ID.
        mEnv.WriteLine("  " + strMsgVarName + ".RTR = 0;");
        mEnv.WriteLine("  output(" + strMsgVarName + ");");
        mEnv.WriteLine("  LINSetRespCounter(" + strMsgVarName + ".ID, -1);");
      }
      else
      {
        // For off, only the response counter is written, with 0, and no message is output.
        mEnv.WriteLine("  LINSetRespCounter(" + strMsgVarName + ".ID, 0);");
      }
      WriteStandardStepEnd();
    }
  }
  
}
