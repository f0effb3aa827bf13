/*
 * Generates a wait for reception of an ARINC 429 database message. RegisterGlobalObjects adds a
 * message handler, keyed by channel and frame ID, whose body raises the text event "TE". The main
 * body waits for that event, and a wait result of 2 makes the step return 2.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForA429Message : StepWorkerCAPLObjectA429Message
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForA429Message(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      // A handler is registered only when the step detail is a configured frame or PDU and its
      // frame resolves. Otherwise nothing is registered for this wait.
      IConfiguredFrameOrPDU config = mStep.ObjectDetail as IConfiguredFrameOrPDU;
      if (config != null)
      {
        Vector.COMdbLib.IFrameOrPDU frm = config.GetFrameOrPDU();
        if (frm != null)
        {
          // The handler key is "MsgChannel", the channel, a dot and the frame ID. With channel 1
          // and ID 5 this gives "MsgChannel1.5".
          string strChannelQualifier = "MsgChannel" + mChannel + "." + frm.ID;
          mEnv.RegisterA429MessageHandler(strChannelQualifier, new StepWorkerInfo(this, WriteOnMessageHandlerText));
        }
      }
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strWait = TextResources.Waiting_For_Message;
      strWait += mMsgName;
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
      // Written into the registered handler, so reception of the message releases the waiting
      // step.
      mEnv.WriteLine("  TestSupplyTextEvent(\"TE\");");
    }
  }
  
}
