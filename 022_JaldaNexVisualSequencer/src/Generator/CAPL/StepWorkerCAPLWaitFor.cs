/*
 * Generates a wait until a condition on a configured object holds. Registration adds a global
 * function that, during this step only, raises the text event "TE" when the condition is true. It
 * also adds a change handler for the object that calls this function. The main body first tests
 * the condition directly and waits for the text event only if the condition is false, so a
 * condition that is already met does not depend on a later change.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  internal class StepWorkerCAPLWaitFor : StepWorkerCAPLObjectOperand
  {
    public StepWorkerCAPLWaitFor(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
    }

    public override void RegisterGlobalObjects()
    {
      // Base registration runs first, then the step's own function and handler are added.
      base.RegisterGlobalObjects();

      mEnv.RegisterGlobalFunctionDefinition(WriteStepDependendFunction);
      // The handler name is built from the object type, namespace and variable name.
      string strChangeHandlerName = BuildHandlerName(mStep.ObjectType, mObjectNamespace, mObjectVariableName);
      mEnv.RegisterChangeHandler(strChangeHandlerName, new StepWorkerInfo(this, WriteChangeHandlerText));
    }

    public override void WriteSectionMainBody()
    {
      WriteStandardStepBegin();
      string strConditionExpression = BuildConditionString();
      mEnv.WriteLine("  {");
      // The generated block declares a local condition variable. It is scoped in braces so the
      // declaration stays inside this step's code.
      mEnv.WriteLine("    long condition;");
      mEnv.WriteLine("    condition = " + strConditionExpression + ";");
      mEnv.WriteLine("    if(0 == condition)");
      mEnv.WriteLine("    {");
      string strWait = TextResources.Waiting_For;
      // The display text is the waiting message followed by the condition, shown with the optional
      // namespace.
      strWait += BuildConditionStringForDisplay(IConfiguredValueObject.NameDisplay.WithOptionalNameSpace);
      if (mEnv.Sequence.DebugMode)
      {
        mEnv.WriteLine("  if(2==DoWaitForTextEventDebug(\"" + strWait + "\"))");
      }
      else
      {
        mEnv.WriteLine("  if(2==DoWaitForTextEvent(\"" + strWait + "\"))");
      }
      mEnv.WriteLine("    return 2;");
      mEnv.WriteLine("    }");
      mEnv.WriteLine("  }");
      WriteStandardStepEnd();
    }

    /// <summary>
    /// Emits a function named from the step number. The gStepNumber guard makes a change during
    /// another step do nothing, and the condition is re-evaluated on each call.
    /// </summary>
    protected void WriteStepDependendFunction()
    {
      string strConditionExpression = BuildConditionString();
      mEnv.WriteLine("void " + MakeGlobalStepDependendFunctionName(mStepNumber) + "()");
      mEnv.WriteLine("{");
      mEnv.WriteLine("  if(gStepNumber != " + mStepNumber.ToString() + ")");
      mEnv.WriteLine("    return;");
      mEnv.WriteLine("  if(" + strConditionExpression + ")");
      mEnv.WriteLine("    TestSupplyTextEvent(\"TE\");");
      mEnv.WriteLine("}");
      mEnv.WriteLine("");
    }

    /// <summary>
    /// Does not write output directly. It hands one call line to the environment through
    /// RegisterChangeHandlerLine, to be placed in the object's change handler.
    /// </summary>
    protected void WriteChangeHandlerText()
    {
      string strTemp = "  ";
      strTemp += MakeGlobalStepDependendFunctionName(mStepNumber);
      strTemp += "();";
      mEnv.RegisterChangeHandlerLine(strTemp);
    }
  }

}
