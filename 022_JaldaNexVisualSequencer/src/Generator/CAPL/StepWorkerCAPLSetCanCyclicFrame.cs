/*
 * Generates CAPL that starts or stops cyclic sending of a database CAN frame. The constructor
 * decides start or stop from the operator. RegisterGlobalObjects declares the message and its
 * timer, handing WriteTimerText to the timer only when starting. WriteSectionMainBody emits code
 * that arms or cancels that timer. Once armed, the timer text reloads the timer with the operand
 * period and sends the message on each expiry.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetCanCyclicFrame : StepWorkerCAPLObjectCanFrame
  {
    //------------------------------------------------------------------------
    protected bool mStart = true;

    //------------------------------------------------------------------------
    public StepWorkerCAPLSetCanCyclicFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      if(step.Operator.ToLower() == kStrOpStartCyclicMs)
      {
        mStart = true;
      }
      else if(step.Operator.ToLower() == kStrOpStop)
      {
        mStart = false;
      }
      else
      {
        // Any other operator is rejected during construction, so nothing is registered for such a
        // step.
        throw new GeneratorException("Operator '" + step.Operator + "' not supported");
      }
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterCanMessage(mMsgName, mChannel, new StepWorkerInfo(this, null));
      if(mStart)
      {
        // Only a start step supplies the timer body. A stop step still registers the timer so that
        // the name used by cancelTimer exists.
        mEnv.RegisterCanMessageTimer(mMsgName, new StepWorkerInfo(this, WriteTimerText));
      }
      else
      {
        mEnv.RegisterCanMessageTimer(mMsgName, new StepWorkerInfo(this, null));
      }
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();

      string strMsgTimer = MakeGlobalMsgTimerVarName(mMsgName);
      string strStepTimer = MakeGlobalMsgTimerOwnerStepVarName(mMsgName);

      if(mStart)
      {
        // Records this step as the timer's owner. It then cancels before re-arming so that a
        // restart during a running cycle begins fresh. The 0 delay makes the first send fire at
        // once, unless gStopRequest is nonzero.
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
      // Reloads the timer with the step operand as the period, so an operand of 100 re-arms it
      // with 100 on every expiry, then outputs the message.
      mEnv.WriteLine("      setTimer(" + MakeGlobalMsgTimerVarName(mMsgName) + ", " + mStep.OperandString + ");");
      mEnv.WriteLine("      output(" + MakeGlobalMsgVarName(mMsgName) + ");");
    }
  }

}
