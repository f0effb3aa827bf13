/*
 * Maps one variable object to an operand variable in generated CAPL, or resets that mapping.
 * RegisterGlobalObjects declares an owner-step variable for the object. When mapping, it also
 * registers a set-object function that copies the operand into the object, plus a change handler
 * on the operand that calls that function. The step body records the owning step number and calls
 * the set function once, so the object gets the operand's current value at once.
 */
using System;
using System.Linq;
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLMap
    internal class StepWorkerCAPLMap
		: StepWorkerCAPLObject
	{
		protected uint mOperandChannel = 0;
		protected bool mDoMapping = true;
		protected string mOperandNamespace = String.Empty;
		protected string mOperandVariableName = String.Empty;

		public StepWorkerCAPLMap(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			// Operators are compared in lower case. = and = [raw] turn mapping on, the reset
			// operator turns it off, and any other operator throws.
			if ( (step.Operator.ToLower() == "=")
				|| (step.Operator.ToLower() == "= [raw]") )
			{
				mDoMapping = true;
			}
			else if (step.Operator.ToLower() == kStrOpReset)
			{
				mDoMapping = false;
			}
			else
			{
				throw new GeneratorException("Operator '" + step.Operator + "' not supported");
			}

			if (mDoMapping)
			{
				GetVariableProperties(step.OperandType, step.OperandString, step.OperandDetail, ref mOperandNamespace, ref mOperandVariableName, ref mOperandChannel);
			}
		}

		public override void RegisterGlobalObjects()
		{
			// object write control
			base.RegisterGlobalObjects();
			string objectIdentifier = StepWorker.MakeSetObjectFunctionName(mObjectNamespace, mObjectVariableName);
			// The global name is gOwnerStep_ followed by the same identifier the set-object
			// function uses, so the body and the handlers refer to one variable.
			mEnv.RegisterGlobalVariableDeclariation("long gOwnerStep_" + objectIdentifier + ";");

			// is this object a symbolic variable mapped to another one ?
			if (mDoMapping)
			{
				// register set object function
				mEnv.RegisterSetObjectFunction(objectIdentifier, new StepWorkerInfo(this, new WriteDelegate(this.WriteSetObjectText)));

				// register change handler
				string operandVarIdentifier = StepWorker.BuildHandlerName(mStep.OperandType, mOperandNamespace, mOperandVariableName);
				mEnv.RegisterChangeHandler(operandVarIdentifier, new StepWorkerInfo(this, new WriteDelegate(this.WriteChangeHandlerText)));
			}
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			// A mapping stores this step's number as owner, for example 7 gives gOwnerStep_X = 7;
			// a reset stores 0.
			long ownerNumber = 0;
			if (mDoMapping)
			{	// derived from mStepNumber
				ownerNumber = mStepNumber;
			}
			mEnv.WriteLine("  gOwnerStep_" + StepWorker.MakeSetObjectFunctionName(mObjectNamespace, mObjectVariableName) + " = " + ownerNumber.ToString() + ";");

			if (mDoMapping)
			{
				mEnv.WriteLine(MakeChangeHandlerLine());
			}

			WriteStandardStepEnd();
		}

		protected void WriteSetObjectText()
		{
			string s = "  ";

			// destination
			s += BuildObjectString(false);
			s += " = ";

			// source
			s += " ";
			s += BuildVariableObjectString(mStep.OperandType, mOperandNamespace, mOperandVariableName, true, Step.OperandDetail);

			s += ";";

			mEnv.WriteLine(s);
		}

		protected void WriteChangeHandlerText()
		{
			// The change handler does not write its line directly; it passes it to the
			// environment, which gathers these lines for the operand's handler.
			string s = MakeChangeHandlerLine();

			mEnv.RegisterChangeHandlerLine(s);
		}

		protected string MakeChangeHandlerLine()
		{
			return "  " + StepWorker.MakeSetObjectFunctionName(mObjectNamespace, mObjectVariableName) + "();";
		}
	}
}
