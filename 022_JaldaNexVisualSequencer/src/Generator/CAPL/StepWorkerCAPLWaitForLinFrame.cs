/*
 * Generates a wait for a LIN database frame. The constructor requires that the frame resolves and
 * has a LIN master or slave among its transmitting nodes, and throws otherwise. Registration adds
 * a handler under the message name whose body raises the text event "TE", and the step body waits
 * for it.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForLinFrame : StepWorkerCAPLObjectLinFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForLinFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      IConfiguredFrameOrPDU config = step.ObjectDetail as IConfiguredFrameOrPDU;
      // A step detail that is not a configured frame or PDU leaves frm null and reaches the throw
      // below.
      Vector.COMdbLib.IFrameOrPDU frm = config?.GetFrameOrPDU();
      if(frm != null)
      {
        // Construction succeeds at the first transmitting node that is a LIN master or slave. Any
        // other node types are skipped.
        foreach(Vector.COMdbLib.INode node in frm.TxNodes)
        {
          if(node is Vector.COMdbLib.ILINMasterNode)
          {
            return;
          }
          else if (node is Vector.COMdbLib.ILINSlaveNode)
          {
            return;
          }
        }
      }
      throw new GeneratorException("Unable to find LIN message in assigned databases");
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterLinMessageHandler(mMsgName, new StepWorkerInfo(this, WriteOnMessageHandlerText));
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strMessage = mMsgName;
      string strWait = TextResources.Waiting_For_Message;
      strWait += strMessage;
      // The body clears gWaitForKeyActive before waiting.
      mEnv.WriteLine("    gWaitForKeyActive = 0;");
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
      // Emitted into the LIN message handler so the frame's arrival signals the wait.
      mEnv.WriteLine("      TestSupplyTextEvent(\"TE\");");
    }
  }
  
}
