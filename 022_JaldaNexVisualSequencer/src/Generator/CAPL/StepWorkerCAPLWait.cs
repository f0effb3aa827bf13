/*
 * Generates a timed wait. The step object is parsed as an unsigned number and scaled by the unit
 * operator to milliseconds. The emitted call is DoWait, or DoWaitDebug in debug mode, and a result
 * of 2 makes the generated step return 2 at once.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWait : StepWorker
  {
    //------------------------------------------------------------------------
    public StepWorkerCAPLWait(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      uint nTime = 0;
      // Non-numeric or negative text, for example "-5", fails TryParse and throws before any step
      // text is written.
      if (!System.UInt32.TryParse(mStep.ObjectString, out nTime))
      {
        throw new GeneratorException("Invalid wait time '" + mStep.ObjectString + "'");
      }
      // The unit is matched case-sensitively, unlike the ToLower comparisons in other workers.
      switch (mStep.Operator)
      {
        case kStrOpMs:
          break;
        case "s":
          nTime = nTime * 1000;
          break;
        case kStrOpMin:
          // For example, 3 with the minutes operator gives 3 * 1000 * 60 = 180000 ms.
          nTime = nTime * 1000 * 60;
          break;
        case "h":
          nTime = nTime * 1000 * 60 * 60;
          break;
        default:
          throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
      }

      WriteStandardStepBegin();
      // The value is capped at int.MaxValue (2147483647) ms.
      if(nTime > int.MaxValue)
      {
        nTime = int.MaxValue;
      }
      // A zero wait emits no wait call, only the step begin and end.
      if (nTime > 0)
      {
        if (mEnv.Sequence.DebugMode)
        {
          mEnv.WriteLine("  if(2==DoWaitDebug(" + nTime + "))");
        }
        else
        {
          mEnv.WriteLine("  if(2==DoWait(" + nTime + "))");
        }
        mEnv.WriteLine("    return 2;");
      }
      WriteStandardStepEnd();
    }
  }
}
