/*
 * Generates CAPL that controls the LIN scheduler on one bus. RegisterGlobalObjects registers the
 * bus context named by the step object and keeps the returned variable name. WriteSectionMainBody
 * selects that context and then starts the scheduler, stops it, or switches to a schedule table
 * given by its index.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLSetLinScheduler : StepWorker
  {
    /// <summary>
    /// Set only in RegisterGlobalObjects, so that call must precede WriteSectionMainBody, or the
    /// emitted setBusContext has no argument.
    /// </summary>
    private string mBusContextVar;

    //------------------------------------------------------------------------
    public StepWorkerCAPLSetLinScheduler(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void RegisterGlobalObjects()
    {
      mBusContextVar = mEnv.RegisterBusContext(mStep.ObjectString);
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      // The bus context is selected before any scheduler call, so the call acts on this step's
      // bus.
      mEnv.WriteLine("  setBusContext(" + mBusContextVar + ");");
      if(mStep.Operator.ToLower() == kStrOpStart)
      {
        mEnv.WriteLine("  LINStartScheduler();");
      }
      else if(mStep.Operator.ToLower() == kStrOpStop)
      {
        mEnv.WriteLine("  LINStopScheduler();");
      }
      else if(mStep.Operator.ToLower() == kStrOpSetTable)
      {
        // The table index is the position of the operand among the step's scheduler tables. With
        // tables A, B and C and operand B, the loop stops at index 1. If no name matches, the
        // index ends equal to the table count.
        string[] strTables = mStep.LINSchedulerTables;
        int nTableIndexInDB = 0;
        foreach(string strTable in strTables)
        {
          if(mStep.OperandString == strTable)
          {
            break;
          }
          ++nTableIndexInDB;
        }
        mEnv.WriteLine("  LINChangeSchedTable(" + nTableIndexInDB + ");");
      }
      else
      {
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }
      WriteStandardStepEnd();
    }
  }
  
}
