/*
 * Emits the head of a counted CAPL loop. It opens a block and a while loop that
 * StepWorkerCAPLRepeatEnd closes; ModifyNestingLevel raises the nesting level to match. The
 * repetition count comes from the syntax's special value for the step and must parse as an
 * unsigned integer. When busy-loop surveillance is on, each pass compares the current time with
 * the last pass and aborts the loop with kStatusError if time stops advancing.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLRepeat
	internal class StepWorkerCAPLRepeat
		: StepWorker
	{
		public StepWorkerCAPLRepeat(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			uint maxNoOfRepetitions;

			// translate @_NoOfRepetitions_@
			string value = mEnv.Syntax.GetSpecialValue(mStep.Command, mStep.ObjectType, mStep.ObjectString);

			if (!uint.TryParse(value, out maxNoOfRepetitions))
			{
				throw new GeneratorException("Invalid argument for repetitions '" + mStep.ObjectString + "'");
			}

			// 2147483647 is the largest 32-bit signed value, so the count still fits the CAPL long
			// kLoopCycles.
			if (maxNoOfRepetitions > 2147483647)
			{
				maxNoOfRepetitions = 2147483647;
			}

			WriteStandardStepComment();

			// start do a loop
			mEnv.WriteLine("  {");
			mEnv.WriteLine("    // do the loop");
			mEnv.WriteLine("    long kLoopCycles = " + maxNoOfRepetitions + ";");
			mEnv.WriteLine("    long loopIdx;");

			// These variables are declared only when surveillance is on, because only then do the
			// checks below use them.
			if (mEnv.BusyLoopSurveillance)
			{	// busy loop control variables
				mEnv.WriteLine("    int64 timeLoopPrev;");
				mEnv.WriteLine("    int64 timeLoopNow;");
				mEnv.WriteLine("    dword cntTimeEqual;");

				mEnv.WriteLine("    timeLoopPrev = 0LL;");
				mEnv.WriteLine("    cntTimeEqual = 0LL;");
			}

			mEnv.WriteLine("    gRepeatCnt = 0;");
			mEnv.WriteLine("    loopIdx = 0;");
			mEnv.WriteLine("    while(loopIdx < kLoopCycles)");
			mEnv.WriteLine("    {");
			// gRepeatCnt is set from loopIdx before the increment, so the steps inside the loop
			// see 0 on the first pass, 1 on the second, and so on.
			mEnv.WriteLine("      gRepeatCnt = loopIdx;");
			mEnv.WriteLine("      ++loopIdx;");

			if (mEnv.BusyLoopSurveillance)
			{	// implement busy loop detection
				mEnv.WriteLine("      timeLoopNow = timeNowInt64();");
				// Time moving forward lowers cntTimeEqual by one, but not below 0; an unchanged
				// time raises it. If time never advances, the 100th such pass returns
				// kStatusError.
				mEnv.WriteLine("      if(timeLoopNow > timeLoopPrev)");
				mEnv.WriteLine("      {");
				mEnv.WriteLine("        if(cntTimeEqual > 0)");
				mEnv.WriteLine("          --cntTimeEqual;");
				mEnv.WriteLine("      }");
				mEnv.WriteLine("      else");
				mEnv.WriteLine("      {");
				mEnv.WriteLine("        ++cntTimeEqual;");
				mEnv.WriteLine("        if(cntTimeEqual >= 100)");
				mEnv.WriteLine("        {");
				mEnv.WriteLine("          // busy loop detected");
				if (mEnv.WriteWindowAvailable)
				{
					// The message is written only when a write window is available; the error
					// return below is emitted either way.
					WriteLogTo("\"Busy loop terminated after %d repetitions! Please insert command with waiting time > 0 ms below step " + mStepNumber + ".\", gRepeatCnt", WriteSeverity.Error);
				}
				mEnv.WriteLine("          return kStatusError;");
				mEnv.WriteLine("        }");
				mEnv.WriteLine("      }");
				mEnv.WriteLine("      timeLoopPrev = timeLoopNow;");
			}

			WriteStandardPreStepControl();
			WriteStandardStepEnd();
		}

		public override void ModifyNestingLevel(ref long nestingLevel)
		{
			++nestingLevel;
		}
	}
}
