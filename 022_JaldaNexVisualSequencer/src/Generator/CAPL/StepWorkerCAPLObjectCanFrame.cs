/*
 * Resolves a CAN message step into a channel number and a qualified message name for the send
 * steps derived from it. Only the CAN message object type is accepted; any other type throws. A
 * message without symbolic message data also throws.
 */
using System;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/////////////////////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////
	// class StepWorkerCAPLObjectCanFrame
	internal class StepWorkerCAPLObjectCanFrame
		: StepWorker
	{
		protected uint mChannel = 0;
		protected string mMsgName = String.Empty;

		public StepWorkerCAPLObjectCanFrame(GeneratorEnv env, uint stepNumber, JaldaNex.VisualSequencer.Model.Step step)
			: base(env, stepNumber, step)
		{
			SyntaxType type = mStep.ObjectType;

			switch (type)
			{
			case JaldaNex.VisualSequencer.Syntax.SyntaxType.CANMessage:
				{
					IConfiguredEvent configuredEvent = mStep.ObjectDetail;

					ApplicationChannel appCh = new ApplicationChannel();
					// If the channel cannot be resolved or is not CAN, nothing throws: mChannel
					// stays 0 and mMsgName stays empty.
					if (mStep.GetApplicationChannelOfObject(ref appCh) && (appCh.BusType == BusType.CAN))
					{
						mChannel = appCh.ChannelNumber;

						SymbolSelectionItem item = configuredEvent?.GetSymbolicData();
						if (item != null && item.ItemType == SymbolItemType.Message)
						{
							string networkQualifier = MakeApplicationChannelQualifier(appCh);
							// The name is the channel qualifier, then ::, then the database
							// message name.
							mMsgName = networkQualifier + "::" + item.MessageName;
						}
						else
						{
							throw new GeneratorException("CAN frame not available");
						}
					}
				}
				break;

			default:
				throw new GeneratorException("Undefined variable type");
			}
		}
	}
}
