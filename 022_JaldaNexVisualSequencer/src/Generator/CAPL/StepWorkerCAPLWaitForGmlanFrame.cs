/*
 * Generates a wait for reception of a GMLAN database frame. Registration resolves the frame and
 * adds a GMLAN message handler keyed by the CAN application channel and frame ID, whose body
 * raises the text event "TE". The step body waits for that event and returns 2 when the wait call
 * yields 2.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForGmlanFrame : StepWorkerCAPLObjectGmlanFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForGmlanFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      // The step is read here through the Step property. Without a configured frame or PDU, or
      // when the frame does not resolve, no handler is registered.
      IConfiguredFrameOrPDU config = Step.ObjectDetail as IConfiguredFrameOrPDU;
      if(config != null)
      {
        Vector.COMdbLib.IFrameOrPDU frm = config.GetFrameOrPDU();
        if (frm != null)
        {
          // The qualifier uses the CAN bus type, combined with the frame ID after a dot.
          string strChannelQualifier = MakeApplicationChannelQualifier(new ApplicationChannel(mChannel, BusType.CAN)) + "." + frm.ID;
          mEnv.RegisterGmlanMessageHandler(strChannelQualifier, new StepWorkerInfo(this, WriteOnMessageHandlerText));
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
      // Emitted into the GMLAN handler so the frame's arrival ends the wait.
      mEnv.WriteLine("  TestSupplyTextEvent(\"TE\");");
    }
  }
  
}
