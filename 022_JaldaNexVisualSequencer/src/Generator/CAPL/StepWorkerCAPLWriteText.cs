/*
 * Generates code that logs a text line to the write window, to a file, or to both. The text is
 * copied into gWB2, with the first %DATE_TIME% marker replaced at run time by the local time
 * string. gWB2 is then appended after a time prefix in gWB for each enabled target.
 * MakePrintableString escapes each literal part before it is embedded in a CAPL string.
 */
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWriteText : StepWorker
  {
    readonly string kStrDateTime = "%DATE_TIME%";
    //------------------------------------------------------------------------
    public StepWorkerCAPLWriteText(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    //------------------------------------------------------------------------
    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      if(mEnv.LogToWriteOrFile)
      {
        // Only the first marker is located. For "Start %DATE_TIME% end" the index is 6, the prefix
        // is "Start " and the suffix is " end".
        int nTextIndex = mStep.ObjectString.IndexOf(kStrDateTime, System.StringComparison.Ordinal);
        if(nTextIndex >= 0)
        {
          // gWB2 is emptied first, because every following piece is appended with strncat.
          mEnv.WriteLine("  gWB2[0] = 0;");
          // A marker at position 0 leaves no prefix, so the first strncat is omitted.
          if(nTextIndex > 0)
          {
            string strPrintableText1 = MakePrintableString(mStep.ObjectString.Substring(0, nTextIndex));
            mEnv.WriteLine("  strncat(gWB2, \"" + strPrintableText1 + "\", elcount(gWB2));");
          }
          mEnv.WriteLine("  getLocalTimeString(gWBDateTime);");
          mEnv.WriteLine("  strncat(gWB2, gWBDateTime, elcount(gWB2));");
          string strPrintableText2 = MakePrintableString(mStep.ObjectString.Substring(nTextIndex + kStrDateTime.Length));
          mEnv.WriteLine("  strncat(gWB2, \"" + strPrintableText2 + "\", elcount(gWB2));");
        }
        else
        {
          string strPrintableText = MakePrintableString(mStep.ObjectString);
          mEnv.WriteLine("  strncpy(gWB2, \"" + strPrintableText + "\", elcount(gWB2));");
        }
        // Each target gets its own time prefix written into gWB before gWB2 is appended. This is
        // why gWB2 is built separately and reused for both targets.
        if(mEnv.LogToWrite)
        {
          WriteTimeToWriteBufferForWrite();
          mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
          mEnv.WriteLine("  WriteBufferToWrite();");
        }
        if(mEnv.LogToFile)
        {
          WriteTimeToWriteBufferForLog();
          mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
          mEnv.WriteLine("  WriteBufferToFile();");
        }
      }
      WriteStandardStepEnd();
    }

    //------------------------------------------------------------------------
    protected string MakePrintableString(string s)
    {
      string strReturn = string.Empty;
      foreach(char c in s)
      {
        switch (c)
        {
          case '"':
            strReturn += @"\""";
            break;
          case '%':
            strReturn += "_";
            break;
          case '\\':
            strReturn += @"\\";
            break;
          default:
            strReturn += c;
            break;
        }
      }
      return strReturn;
    }
  }
  
}
