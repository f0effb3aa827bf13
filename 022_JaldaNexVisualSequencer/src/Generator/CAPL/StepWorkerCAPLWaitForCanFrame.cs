/*
 * Generates a wait for reception of a database CAN frame. RegisterGlobalObjects resolves the frame
 * and registers a CAN message handler for its channel and ID, whose body raises the text event
 * "TE". WriteSectionMainBody waits for that event and returns 2 when the wait call returns 2.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForCanFrame : StepWorkerCAPLObjectCanFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForCanFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      // Nothing is registered unless the step detail is a configured frame or PDU with a
      // resolvable frame.
      IConfiguredFrameOrPDU config = mStep.ObjectDetail as IConfiguredFrameOrPDU;
      if(config != null)
      {
        Vector.COMdbLib.IFrameOrPDU frm = config.GetFrameOrPDU();
        if (frm != null)
        {
          // The handler key is the CAN application channel qualifier followed by a dot and the
          // frame ID.
          string strChannelQualifier = MakeApplicationChannelQualifier(new ApplicationChannel(mChannel, BusType.CAN)) + "." + frm.ID;
          mEnv.RegisterCanMessageHandler(strChannelQualifier, new StepWorkerInfo(this, WriteOnMessageHandlerText));
        }
      }
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strMessage = mMsgName;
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
      // Placed in the message handler body, so the frame's arrival ends the wait.
      mEnv.WriteLine("  TestSupplyTextEvent(\"TE\");");
    }
  }
  
}
