/*
 * Represents a set step on a LIN frame whose overrides are both empty. It registers nothing and
 * writes no CAPL code for the step, not even the standard step begin and end.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetLinFrame : StepWorkerCAPLObjectLinFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLSetLinFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
    }
    
    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
    }
  }
  
}
