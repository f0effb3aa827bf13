/*
 * Represents a set step on a database CAN frame whose two overrides are empty. It registers no
 * global objects and emits no CAPL text, not even the standard step begin and end.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetCanFrame : StepWorkerCAPLObjectCanFrame
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLSetCanFrame(GeneratorEnv env, uint stepNumber, Step step)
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
