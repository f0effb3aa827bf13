/*
 * Generates code that logs an object's current value. Both registration and body writing are gated
 * on LogToWriteOrFile. When logging is off, nothing is registered and the step emits only its
 * begin and end.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWrite : StepWorkerCAPLObject
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWrite(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      if(!mEnv.LogToWriteOrFile)
      {
        // Skipping base registration when logging is off avoids declaring objects that the body
        // will not use.
        return;
      }
      base.RegisterGlobalObjects();
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      if(mEnv.LogToWriteOrFile)
      {
        string strPropValue = BuildObjectString(true);
        string strPropName = BuildObjectStringPretty(mEnv.Sequence.SymbolNameDisplay);
        // Passes the display name, the value expression, and whether the object value is a double
        // to WriteSymbolValue.
        WriteSymbolValue(strPropName, strPropValue, IsDoubleObjectValue(mStep));
      }
      WriteStandardStepEnd();
    }
  }
  
}
