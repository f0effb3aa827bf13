/*
 * Generates a wait for the key configured on the sequence. The flag gWaitForKeyActive is set to 1
 * around the text-event wait and cleared on both the early-return and normal paths. If no key is
 * configured, only the step begin and end are written.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitForKey : StepWorker
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWaitForKey(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      if (!string.IsNullOrEmpty(mEnv.Sequence.WaitForKeyKey))
      {
        string strWait = TextResources.Waiting_For_Key;
        strWait += mEnv.Sequence.WaitForKeyKey;
        // The flag is raised before waiting and reset on each exit, so it is 1 only while this
        // wait runs.
        mEnv.WriteLine("  gWaitForKeyActive = 1;");
        if (mEnv.Sequence.DebugMode)
        {
          mEnv.WriteLine("  if(2==DoWaitForTextEventDebug(\"" + strWait + "\"))");
        }
        else
        {
          mEnv.WriteLine("  if(2==DoWaitForTextEvent(\"" + strWait + "\"))");
        }
        mEnv.WriteLine("  {");
        mEnv.WriteLine("    gWaitForKeyActive = 0;");
        mEnv.WriteLine("    return 2;");
        mEnv.WriteLine("  }");
        mEnv.WriteLine("  gWaitForKeyActive = 0;");
      }
      WriteStandardStepEnd();
    }
  }
  
}
