/*
 * Resolves a step on a GMLAN frame into its channel, its qualified message name and its source id,
 * for use by derived workers. The step must be a GMLAN message on a GMLAN-bus channel, and its
 * symbol must be a message with a non-empty node name. Otherwise the constructor throws, except
 * when the channel lookup itself fails.
 */
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
  class StepWorkerCAPLObjectGmlanFrame : StepWorker
  {
    protected uint      mChannel;
    protected int       mSourceId;
    protected string    mMsgName = string.Empty;

    public StepWorkerCAPLObjectGmlanFrame(GeneratorEnv env, uint stepNumber, Step step)
      : base(env, stepNumber, step)
    {
      var msg = Step.ObjectDetail;

      if (Step.ObjectType == SyntaxType.GMLANMessage)
      {
        var appCh = new ApplicationChannel(0, BusType.Unknown);

        // If the lookup fails or the bus is not GMLAN, nothing is thrown and the fields keep their
        // initial values.
        if (Step.GetApplicationChannelOfObject(ref appCh) && (appCh.BusType == BusType.GMLAN))
        {
          mChannel = appCh.ChannelNumber;

          var symItem = (null != msg) ? msg.GetSymbolicData() : null;

          if ((null != symItem) 
            && (SymbolItemType.Message == symItem.ItemType) 
            && (symItem.NodeName.Length > 0))
          {
            var channelQualifier = MakeApplicationChannelQualifier(appCh);

            mMsgName = channelQualifier + "::" + symItem.MessageName;

            // The source id is read from the message detail. A missing id rejects the step even
            // after the name has been built.
            if (!Utils.GetGMLANSourceId(msg, out mSourceId))
            {
              throw new GeneratorException("GMLAN frame not available");
            }
          }
          else
            throw new GeneratorException("GMLAN frame not available");
        }
      }
      else
        throw new GeneratorException("Undefined variable type");
    }
  }
}
