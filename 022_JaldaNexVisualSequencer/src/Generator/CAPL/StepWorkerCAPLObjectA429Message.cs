/*
 * Turns a step whose object is an A429 message into the channel number and channel-qualified
 * message name that derived workers use when they write code.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLObjectA429Message : StepWorker
  {
    protected uint     mChannel;
    protected string   mMsgName = string.Empty;

    public StepWorkerCAPLObjectA429Message(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      var msg = mStep.ObjectDetail;

      if(mStep.ObjectType == SyntaxType.A429Message)
      {
        var appCh = new ApplicationChannel(0, BusType.Unknown);

        // If the channel lookup returns false, nothing is thrown and both fields keep their
        // initial values.
        if(mStep.GetApplicationChannelOfObject(ref appCh))
        {
          mChannel = appCh.ChannelNumber;

          var symItem = (null != msg) ? msg.GetSymbolicData() : null;

          if ((null != symItem) && (SymbolItemType.Message == symItem.ItemType))
          {
            // Example: a qualifier Q and message name M give "Q::M".
            mMsgName = MakeApplicationChannelQualifier(appCh) + "::" + symItem.MessageName;
          }
          else
            throw new GeneratorException("A429 message not available");
        }
      }
      else
        throw new GeneratorException("Undefined variable type");
    }
  }
}
