/*
 * Generates code that sends a raw A429 message. The global message is registered by name only.
 * Each send writes its channel and label before any data, so the shared variable is retargeted on
 * every step.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLSendA429RawMessage : StepWorkerCAPLObjectA429RawMessage
  {
    public StepWorkerCAPLSendA429RawMessage(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    public override void RegisterGlobalObjects()
    {
      mEnv.RegisterA429RawMessage(mMsgName, new StepWorkerInfo(this, null));
    }

    public override void WriteSectionMainBody()
    {
      string msgNameGlobal = StepWorker.MakeGlobalMsgVarName(mMsgName);

      this.WriteStandardStepBegin();

      // Channel and label are set on every send because the registered message carries neither.
      mEnv.WriteLine("  " + msgNameGlobal + ".msgChannel = " + mChannel.ToString() + ";");
      mEnv.WriteLine("  " + msgNameGlobal + ".ID = " + mLabel.ToString() + ";");

      // Uses the reverse-order, exactly-four-pair byte dump from the base class.
      if(mStep.Operator == "=") 
        WriteAssignByteDump(msgNameGlobal, mStep.OperandString);

      mEnv.WriteLine("  if(gStopRequest == 0)");      
      mEnv.WriteLine("    output(" + msgNameGlobal + ");");

      this.WriteStandardStepEnd();
    }
  }
}
