/*
 * Emits a CAPL assignment that sets, increments or decrements an object by an operand. For LIN
 * signals written without the interaction layer, the assignment is placed between clearing RTR on
 * the signal's message and outputting that message.
 */
using System;
using JaldaNex.VisualSequencer.Model;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLSet
	internal class StepWorkerCAPLSet
		: StepWorkerCAPLObjectOperand
	{
		public StepWorkerCAPLSet(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
		}

		public override void WriteSectionMainBody()
		{
			WriteStandardStepBegin();

			// PGNLET-229
			bool writeLinFrame = false;

			// The LIN frame wrapping applies only when UseIL is false and the object is a LIN
			// float or integer signal; the message variable is named from the object namespace.
			if (!mEnv.UseIL)
			{
				if (mStep.ObjectType == JaldaNex.VisualSequencer.Syntax.SyntaxType.LINSignalFloat || mStep.ObjectType == JaldaNex.VisualSequencer.Syntax.SyntaxType.LINSignalInteger)
				{
					writeLinFrame = true;
				}
			}

			// PGNLET-229
			string msgName = string.Empty;

			if (writeLinFrame)
			{
				msgName = MakeGlobalMsgVarName(mObjectNamespace);
				mEnv.WriteLine("  " + msgName + ".RTR = 0;");
			}

			// construct assignment
			string s = "  ";

			// destination
			s += BuildObjectString(false);
			s += " ";

			// construct operator
			string operation = String.Empty;

			switch (mStep.Operator)
			{
			case "=":
			case "= [raw]":
				operation = "=";
				break;

			// An increment repeats the object on the right, so operand 5 on object X gives X = X +
			// 5;.
			case kStrOpInc:
			case kStrOpRawInc:
				{
					string increment = String.Copy(BuildObjectString(true));
					operation = "= " + increment;

					if ((mStep.Operator == kStrOpInc) || (mStep.Operator == kStrOpRawInc))
					{
						operation += " +";
					}
					else
					{
						operation += " -";
					}
				}
				break;

			// The decrement case reaches the else branch and yields X = X - 5; for operand 5.
			case kStrOpDec:
			case kStrOpRawDec:
				{
					string decrement = String.Copy(BuildObjectString(true));
					operation = "= " + decrement;

					if ((mStep.Operator == kStrOpInc) || (mStep.Operator == kStrOpRawInc))
					{
						operation += " +";
					}
					else
					{
						operation += " -";
					}
				}
				break;
			}

			s += operation;

			// operand
			s += " ";
			s += BuildOperandString(true);

			s += ";";

			mEnv.WriteLine(s);

			// PGNLET-229
			if (writeLinFrame)
			{
				mEnv.WriteLine("  output(" + msgName + ");");
			}

			WriteStandardStepEnd();
		}
	}
}
