/*
 * Generates CAPL that starts or stops cyclic sending of a LIN frame. The constructor sets start or
 * stop from the operator. RegisterGlobalObjects declares the LIN message with its channel and a
 * LIN message timer, supplying WriteTimerText as the timer body only for start.
 * WriteSectionMainBody arms the timer with a 0 delay or cancels it. On each expiry the timer body
 * re-arms with the operand period and outputs the frame.
 */
using System;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetLinCyclicFrame : StepWorkerCAPLObjectLinFrame
  {
    //------------------------------------------------------------------------
    protected bool mStart = true;

    //------------------------------------------------------------------------
    public StepWorkerCAPLSetLinCyclicFrame(GeneratorEnv env, uint stepNumber, Step step)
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
        // Any other operator is rejected at construction time.
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterLinMessage(mMsgName, mChannel, new StepWorkerInfo(this, null));
      if(mStart)
      {
        mEnv.RegisterLinMessageTimer(mMsgName, new StepWorkerInfo(this, WriteTimerText));
      }
      else
      {
        // Stop still registers the timer, without a body, so that cancelTimer refers to a declared
        // timer.
        mEnv.RegisterLinMessageTimer(mMsgName, new StepWorkerInfo(this, null));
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
        // Stores this step as the timer's owner, cancels any running cycle, then arms the timer
        // with 0 so the first send happens at once, unless gStopRequest is nonzero.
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
      // Re-arms with the operand as the period, for example 20 on every expiry, then sends the
      // message.
      mEnv.WriteLine("      setTimer(" + MakeGlobalMsgTimerVarName(mMsgName) + ", " + mStep.OperandString + ");");
      mEnv.WriteLine("      output(" + MakeGlobalMsgVarName(mMsgName) + ");");
    }
  }

}
