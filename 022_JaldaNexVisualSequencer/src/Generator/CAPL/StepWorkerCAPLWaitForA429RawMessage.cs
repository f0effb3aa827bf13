/*
 * Generates a wait for an ARINC 429 raw message. A handler registered under the message name
 * raises the text event "TE". The step body waits for that event using DoWaitForTextEvent, or its
 * debug form, and returns 2 when the wait reports 2.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForA429RawMessage : StepWorkerCAPLObjectA429RawMessage
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForA429RawMessage(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterA429MessageHandler(mMsgName, new StepWorkerInfo(this, WriteOnMessageHandlerText));
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strWait = TextResources.Waiting_For_Message;
      // The display text names the message through Utils.MakeA429RawMessageObject, built from the
      // channel and label rather than from the variable name.
      strWait += Utils.MakeA429RawMessageObject(mChannel, mLabel);
      if (mEnv.Sequence.DebugMode)
      {
        mEnv.WriteLine("  if(2==DoWaitForTextEventDebug(\"" + strWait + "\"))");
      }
      else
      {
        mEnv.WriteLine("  if(2==DoWaitForTextEvent(\"" + strWait + "\"))");
      }
      mEnv.WriteLine("    return 2;");
      WriteStandardStepEnd();
    }

    //------------------------------------------------------------------------
    protected void WriteOnMessageHandlerText()
    {
      // Emitted inside the message handler to signal the waiting step.
      mEnv.WriteLine("  TestSupplyTextEvent(\"TE\");");
    }
  }

}
