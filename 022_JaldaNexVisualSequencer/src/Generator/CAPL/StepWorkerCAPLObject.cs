namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using System;
    using JaldaNex.VisualSequencer.Syntax;
    using JaldaNex.VisualSequencer.Model;

    using JaldaNex.VisualSequencerServices;

    /// <summary>
    /// Step worker for steps that require an object to be applied on within its generation.
    /// </summary>
    internal class StepWorkerCAPLObject : StepWorker
    {
        protected uint mObjectChannel;
        protected string mObjectNamespace = string.Empty;
        protected string mObjectVariableName = string.Empty;

        public StepWorkerCAPLObject(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
            this.GetVariableProperties(step.ObjectType, step.ObjectString, step.ObjectDetail, ref this.mObjectNamespace, ref this.mObjectVariableName, ref this.mObjectChannel);
        }

        public override void RegisterGlobalObjects()
        {
            this.DoRegisterMessageHandlerForSignalIfRequired(this.mStep.ObjectType, this.mObjectNamespace, this.mObjectChannel, this.Step.ObjectDetail);
        }

        /// <summary>
        /// With readAccess, a signal resolves to a channel::[node::]message qualified name, and
        /// only for physical-signal symbol data; every other signal gives an empty string.
        /// </summary>
        protected virtual string BuildObjectString(bool readAccess)
        {
            if (readAccess && IsSignal(this.mStep.ObjectType))
            {
                SymbolSelectionItem sym = this.mStep.ObjectDetail != null ? this.mStep.ObjectDetail.GetSymbolicData() : null;
                if (sym != null && sym.ItemType == SymbolItemType.PhysicalSignal)
                {
                    // Need to account for the different syntax formats here of CAPL compiler for node and message level.
                    // - Message level messages:      CAN1::0x233
                    // - Node level messages:         CAN1::ESP::VSA_Status
                    // - Message level GMLAN messages:GMLAN1::Physical::0x1C789X
                    // - Node level GMLAN messages:   GMLAN1::Physical::PerformanceDataRequest::Reques
                    //------------------------------------------------------------------------

                    string strResult = MakeApplicationChannelQualifier(sym.NetworkName);
                    strResult += "::";
                    // The node level is added only for a configured GMLAN event with a non-empty
                    // node name; otherwise the form is message level.
                    if (Utils.IsConfiguredEventGMLAN(this.mStep.ObjectDetail) && sym.NodeName.Length > 0)
                    {
                        strResult += sym.NodeName;
                        strResult += "::";
                    }
                    strResult += sym.MessageName;

                    return BuildVariableObjectString(this.mStep.ObjectType, strResult, this.mObjectVariableName, readAccess, this.Step.ObjectDetail);
                }

                // return empty string, so even the headline "on signal message.signal" is not generated.
                // - Visual Sequence "externally defined signal" legacy syntax 
                //------------------------------------------------------------------------

                return string.Empty;
            }

            return BuildVariableObjectString(this.mStep.ObjectType, this.mObjectNamespace, this.mObjectVariableName, readAccess, this.Step.ObjectDetail);
        }

        /// <summary>
        /// Returns empty when the step has no object. A non-physical operator adds the .raw suffix,
        /// so display text shows raw values.
        /// </summary>
        protected virtual string BuildObjectStringPretty(IConfiguredValueObject.NameDisplay nd)
        {
            if (!this.mStep.HasObject)
            {
                return String.Empty;
            }

            // Append unit conversion if supported and required.
            string prettyTxt = BuildVariableObjectStringPretty(this.mStep.ObjectDetail, nd);
            if (!string.IsNullOrEmpty(prettyTxt) && !IsPhysOperator(this.mStep))
            {
                prettyTxt += ".raw";
            }

            return prettyTxt;
        }
    }
}
