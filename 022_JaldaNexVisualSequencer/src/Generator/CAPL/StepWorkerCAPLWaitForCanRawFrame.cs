/*
 * Generates a wait for a CAN raw frame. A message handler registered under the message name
 * supplies the text event "TE". The step body waits for that event, in debug form when the
 * sequence is in debug mode, and returns 2 on a wait result of 2.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForCanRawFrame : StepWorkerCAPLObjectCanRawFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForCanRawFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterCanMessageHandler(mMsgName, new StepWorkerInfo(this, WriteOnMessageHandlerText));
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      // The waiting text shows the frame as built from channel and ID by
      // Utils.MakeCANRawMessageObject.
      string strMessage = Utils.MakeCANRawMessageObject(mChannel, mId);
      string strWait = TextResources.Waiting_For_Message;
      strWait += strMessage;
      if(mEnv.Sequence.DebugMode)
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
      // Becomes the handler body that releases the waiting step.
      mEnv.WriteLine("  TestSupplyTextEvent(\"TE\");");
    }
  }
  
}
