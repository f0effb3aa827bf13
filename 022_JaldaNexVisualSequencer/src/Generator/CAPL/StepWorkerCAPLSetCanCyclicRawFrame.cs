/*
 * Generates CAPL that starts or stops cyclic sending of a CAN raw frame. The constructor picks
 * start or stop from the operator. RegisterGlobalObjects declares the raw message and its timer,
 * passing WriteTimerText as the timer body only when starting. WriteSectionMainBody arms the timer
 * with a 0 delay or cancels it. On every expiry the timer text re-arms with the operand period,
 * applies the enabled CAN FD flags and outputs the message.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetCanCyclicRawFrame : StepWorkerCAPLObjectCanRawFrame
  {

    //------------------------------------------------------------------------
    protected bool mStart = true;

    //------------------------------------------------------------------------
    public StepWorkerCAPLSetCanCyclicRawFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      if (step.Operator.ToLower() == kStrOpStartCyclicMs)
      {
        mStart = true;
      }
      else if (step.Operator.ToLower() == kStrOpStop)
      {
        mStart = false;
      }
      else
      {
        // Any operator other than start-cyclic or stop throws here, before anything is registered.
        throw new GeneratorException("Operator '" + step.Operator + "' not supported");
      }
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      // The raw message is registered by name only; the database frame variant also passes a
      // channel.
      mEnv.RegisterCanRawMessage(mMsgName, new StepWorkerInfo(this, null));
      if (mStart)
      {
        mEnv.RegisterCanMessageTimer(mMsgName, new StepWorkerInfo(this, WriteTimerText));
      }
      else
      {
        // A stop step registers the timer without a body, so that the timer variable that gets
        // cancelled is still declared.
        mEnv.RegisterCanMessageTimer(mMsgName, new StepWorkerInfo(this, null));
      }
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();

      string strMsgTimer = MakeGlobalMsgTimerVarName(mMsgName);
      string strStepTimer = MakeGlobalMsgTimerOwnerStepVarName(mMsgName);

      if (mStart)
      {
        // Marks this step as owner, then cancels before arming so that a second start restarts the
        // cycle. The 0 delay sends the first frame immediately, unless gStopRequest is set.
        mEnv.WriteLine("  " + strStepTimer + " = " + StepNumber.ToString() + ";");
        mEnv.WriteLine("  cancelTimer(" + strMsgTimer + ");");
        mEnv.WriteLine("  if(gStopRequest == 0)");
        mEnv.WriteLine("    setTimer(" + strMsgTimer + ", 0);");
      }
      else
      {
        mEnv.WriteLine("  cancelTimer(" + strMsgTimer + ");");
      }

      WriteStandardStepEnd();
    }

    //------------------------------------------------------------------------
    protected void WriteTimerText()
    {
      string strMsg = MakeGlobalMsgVarName(mMsgName);
      mEnv.WriteLine("      setTimer(" + MakeGlobalMsgTimerVarName(mMsgName) + ", " + mStep.OperandString + ");");
      // The EDL, BRS and ESI bits are set on the message variable before each output, but only for
      // the flags enabled in the step's CAN details.
      if (mStep.ObjectDetailCanIsEDLEnabled)
      {
        mEnv.WriteLine("  " + strMsg + ".edl = 1;");
      }
      if (mStep.ObjectDetailCanIsBRSEnabled)
      {
        mEnv.WriteLine("  " + strMsg + ".brs = 1;");
      }
      if (mStep.ObjectDetailCanIsESIEnabled)
      {
        mEnv.WriteLine("  " + strMsg + ".esi = 1;");
      }
      mEnv.WriteLine("      output(" + strMsg + ");");
    }
  }

}
