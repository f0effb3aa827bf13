/*
 * Generates code that starts, stops or retargets a named replay block. The operator is chosen once
 * in the constructor. WriteSectionMainBody then emits the matching call between the standard step
 * markers. WriteSectionMainEnd always emits a stop for the block, so any replay this step could
 * have started is stopped when the main section ends, whichever operator the step used.
 */
using System;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLReplayBlock : StepWorker
  {
    /// <summary>
    /// Picks which replay call the main body emits.
    /// </summary>
    enum Operator
    {
      Start, Stop, SetFile
    }

    readonly string mName;
    readonly string mFileName;
    readonly string mFileType;

    Operator mOperator;
     
    public StepWorkerCAPLReplayBlock(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      // The block name comes from the object string, so the object must be a plain string.
      if (mStep.ObjectType != SyntaxType.String)
        throw new GeneratorException("No name for replay block given");

      // The operator is matched case-insensitively against the start, stop and set-file constants.
      // Anything else is rejected.
      string strOp = step.Operator.ToLower();

      if(strOp == kStrOpStart)
        mOperator = Operator.Start;
      else
      if(step.Operator.ToLower() == kStrOpStop)
        mOperator = Operator.Stop;
      else
      if(step.Operator.ToLower() == kStrOpSetFile)
      {
        mOperator = Operator.SetFile;
        mFileName = mStep.OperandString;
        // Only set-file needs a file. Its type is derived from the file name by the component's
        // replay utilities.
        mFileType = env.Component.ReplayUtilities.GetReplayLogfileType(mFileName);
      }
      else
        throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");

      // Every operator uses the name, so it is assigned after the branch.
      mName = mStep.ObjectString;
    }

    /// <summary>
    /// Overridden with an empty body, so this step declares no shared variables.
    /// </summary>
    public override void WriteSectionVariablesCommon()
    {      
    }

    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();

      if (mOperator == Operator.Start)
      {
        mEnv.WriteLine("  {");
        mEnv.WriteLine("    char name[512] = \"" + mName + "\";");
        mEnv.WriteLine("    ReplayStart(name);");
        mEnv.WriteLine("  }");
      }
      else
      if (mOperator == Operator.Stop)
      {
        WriteStopReplay();
      }
      else
      if(mOperator == Operator.SetFile)
      {
        mEnv.WriteLine("  {");
        mEnv.WriteLine("    char name[512] = \"" + mName + "\";");
        // Backslashes are doubled so that the path survives as a string literal. For example,
        // C:\a\b.blf becomes C:\\a\\b.blf.
        mEnv.WriteLine("    char filename[512] = \"" + mFileName.Replace("\\", "\\\\") + "\";");
        mEnv.WriteLine("    char filetype[10] = \"" + mFileType + "\";");
        mEnv.WriteLine("    SetReplayFilename(name, filename, filetype);");
        mEnv.WriteLine("  }");
      }

      WriteStandardStepEnd();
    }

    /// <summary>
    /// Runs at the end of the main section, independent of mOperator.
    /// </summary>
    public override void WriteSectionMainEnd()
    {
      WriteStopReplay();
    }

    protected void WriteStopReplay()
    {
      mEnv.WriteLine("  {");
      mEnv.WriteLine("    char name[512] = \"" + mName + "\";");
      mEnv.WriteLine("    ReplayStop(name);");
      mEnv.WriteLine("  }");
    }
  } 
}
