/*
 * Starts or stops replay of a file from generated CAPL. A common associative array maps each file
 * path to the handle returned when it starts. A start step stores the handle under its path, and a
 * stop step looks the path up, stops that replay and removes the entry. After the last step a stop
 * is emitted again for the same path, so a replay still running then is ended.
 */
using System;
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLReplay
	internal class StepWorkerCAPLReplay
		: StepWorker
	{
		private readonly string mPath;
		private readonly bool mStart = true;

		public StepWorkerCAPLReplay(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			string opLower = step.Operator.ToLower();
			// Only the start, start-times and stop operators are accepted; any other throws, and
			// so does an object that is not a file path.
			if ((opLower == kStrOpStart) || (opLower == kStrOpStartTimes))
			{
				mStart = true;
			}
			else if (step.Operator.ToLower() == kStrOpStop)
			{
				mStart = false;
			}
			else
			{
				throw new GeneratorException("Operator '" + mStep.Operator + "' not supported");
			}

			if (mStep.ObjectType != JaldaNex.VisualSequencer.Syntax.SyntaxType.FilePath)
			{
				throw new GeneratorException("No path for replay file given");
			}

			// Backslashes would begin escape sequences in the CAPL string literal, so they are
			// turned into forward slashes.
			mPath = mStep.ObjectString.Replace('\\', '/');
		}

		public override void WriteSectionVariablesCommon()
		{
			mEnv.WriteLine("  // replay file handles");
			mEnv.WriteLine("  dword gReplayFileHandles[char[]];");
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();
			 
			if (mStart)
			{
				mEnv.WriteLine("  {");
				mEnv.WriteLine("    char path[512] = \"" + mPath + "\";");
				mEnv.WriteLine("    dword fileHandle;");
				mEnv.WriteLine("    fileHandle = StartReplayFile(path);");
				mEnv.WriteLine("    gReplayFileHandles[path] = fileHandle;");
				mEnv.WriteLine("  }");
			}
			else
			{	// stop it
				WriteStopReplay();
			}

			WriteStandardStepEnd();
		}

		public override void WriteSectionMainEnd()
		{
			// stop it after last step
			WriteStopReplay();
		}

		protected void WriteStopReplay()
		{
			mEnv.WriteLine("  {");
			mEnv.WriteLine("    char path[512] = \"" + mPath + "\";");
			mEnv.WriteLine("    if(gReplayFileHandles.containsKey(path))");
			mEnv.WriteLine("    {");
			mEnv.WriteLine("      StopReplayFile(gReplayFileHandles[path]);");
			mEnv.WriteLine("      gReplayFileHandles.remove(path);");
			mEnv.WriteLine("    }");
			mEnv.WriteLine("  }");
		}
	}
}
