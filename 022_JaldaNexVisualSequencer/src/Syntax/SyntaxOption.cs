/*
 * Expresses the conditions under which a syntax element is available, and checks them against a
 * snapshot of the current application and configuration. Each SyntaxOptionRequirement constructor
 * sets exactly one condition (application, bus, configuration option, execution mode, or a
 * component option) and leaves the others as wildcards. IsAllowed rejects on the first condition
 * that fails and otherwise returns true. The static parsers turn text into enum values and return
 * Invalid or BUS_NONE for text they do not recognize, and IsAllowed always rejects those values.
 * SyntaxOptionData reads the bus list, application flag, signal-layer flag and execution mode from
 * the component when it is constructed.
 */
using System.Collections.Generic;

namespace JaldaNex.VisualSequencer.Syntax
{
    public class VisualSequencerOption
    {
        private string mName;

        /// <summary>
        /// Read once in the constructor, so a later change to the component option is not seen.
        /// </summary>
        public bool IsSet { get; private set; }

        public VisualSequencerOption(VisualSequencerComponent component, string name)
        {
            mName = name;
            // Only the exact string "1" counts as set, and "0" is passed as the second argument.
            IsSet = component.GetVisualSequencerOption(name, "0") == "1";
        }
    }

    /// <summary>
    /// Defines possible application types of a syntax element
    /// </summary>
    public class SyntaxOptionRequirement
    {
        /// <summary>
        /// A sentinel meaning "any bus", kept separate from BUS_NONE, which IsAllowed always
        /// rejects.
        /// </summary>
        private const BusType kAnyBusType = (BusType)255;

        /// <summary>
        /// Null unless the option constructor is used, in which case the check at the end of
        /// IsAllowed is skipped.
        /// </summary>
        private VisualSequencerOption mOption;
        private ApplicationType mApplicationType = ApplicationType.Wildcard;
        private BusType mBusType = kAnyBusType;
        private CfgOption mCfgOption = CfgOption.Wildcard;
        private ExecModeReq mExecModeReq = ExecModeReq.Wildcard;

        public SyntaxOptionRequirement(ApplicationType applicationType)
        {
            mApplicationType = applicationType;
        }

        public SyntaxOptionRequirement(BusType busType)
        {
            mBusType = busType;
        }

        public SyntaxOptionRequirement(CfgOption cfgOption)
        {
            mCfgOption = cfgOption;
        }

        internal SyntaxOptionRequirement(ExecModeReq execModeReq)
        {
            mExecModeReq = execModeReq;
        }

        internal SyntaxOptionRequirement(VisualSequencerOption option)
        {
            mOption = option;
        }

        /// <summary>
        /// The syntax application type
        /// </summary>
        public ApplicationType ApplicationType
        {
            get
            {
                return mApplicationType;
            }
        }

        /// <summary>
        /// The syntax bus type
        /// </summary>
        public BusType BusType 
        {
            get
            {
                return mBusType;
            }
        }

        /// <summary>
        /// Returns if the syntax element is allowed in the given application
        /// </summary>
        /// <param name="syntaxOptionData">The options of the current application and configuration</param>
        /// <returns>True, if the element is allowed, false otherwise</returns>
        public bool IsAllowed(SyntaxOptionData syntaxOptionData)
        {
            // && binds tighter than ||, so this rejects Invalid, a CANoe requirement when not
            // running CANoe, and a CANalyzer requirement when running CANoe. Wildcard passes.
            if ((mApplicationType == ApplicationType.Invalid) ||
                (mApplicationType == ApplicationType.CANoe) && (!syntaxOptionData.IsCANoe) ||
                (mApplicationType == ApplicationType.CANalyzer) && (syntaxOptionData.IsCANoe))
            {
                return false;
            }

            // A specific bus must be present in AvailableBuses. For example, a requirement of
            // BUS_LIN fails when only BUS_CAN is available, while the "any bus" sentinel skips the
            // check.
            if ((mBusType == BusType.BUS_NONE) || 
                (mBusType != kAnyBusType) && (!syntaxOptionData.AvailableBuses.Contains(mBusType)))
            {
                return false;
            }

            // NoIL fails whenever the signal layer is in use, and Wildcard always passes.
            if ((mCfgOption == CfgOption.Invalid) || 
                (mCfgOption == CfgOption.NoIL) && syntaxOptionData.UseSignalLayer)
            {
                return false;
            }

            // OnBoard and Standard each demand the matching execution mode. Wildcard accepts
            // either.
            if ((mExecModeReq == ExecModeReq.Invalid) || 
                (mExecModeReq == ExecModeReq.OnBoard) && (syntaxOptionData.ExecMode != VisualSequencerServices.ISequenceStub.ExecMode.OnBoard) ||
                (mExecModeReq == ExecModeReq.Standard) && (syntaxOptionData.ExecMode != VisualSequencerServices.ISequenceStub.ExecMode.Standard))
            {
                return false;
            }

            if ((mOption != null) && (!mOption.IsSet))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the application type corresponding to the given string
        /// </summary>
        /// <param name="applicationType">The string to be parsed</param>
        /// <returns>The application type, or ApplicationType.Invalid if the application type is invalid</returns>
        public static ApplicationType GetApplicationType(string applicationType)
        {
            // Matching ignores case through ToLower, so "CANoe" and "canoe" give the same result.
            switch (applicationType.ToLower())
            {
                case "canoe": return ApplicationType.CANoe;
                case "canalyzer": return ApplicationType.CANalyzer;
            }

            return ApplicationType.Invalid;
        }

        /// <summary>
        /// Returns the supported bus type for the given string
        /// </summary>
        /// <param name="busType">The string to be parsed</param>
        /// <returns>The bus type, or BusType.BUS_NONE if the bus type is not supported</returns>
        public static BusType GetBusType(string busType)
        {
            // Only the three names listed are supported, and every other bus text becomes
            // BUS_NONE.
            switch (busType.ToLower())
            {
                case "can": return BusType.BUS_CAN;
                case "lin": return BusType.BUS_LIN;
                case "a429": return BusType.BUS_A429;
            }

            return BusType.BUS_NONE;
        }

        public static CfgOption GetCfgOption(string opt)
        {
            switch (opt.ToLower())
            {
                // "noil" is the only text that is recognized.
                case "noil": return CfgOption.NoIL;
            }

            return CfgOption.Invalid;
        }

        internal static ExecModeReq GetExecModeReq(string opt)
        {
            switch (opt.ToLower())
            {
                // Only "standard" is parsed, so any other text, "onboard" included, gives Invalid.
                case "standard": return ExecModeReq.Standard;
            }

            return ExecModeReq.Invalid;
        }

        internal static VisualSequencerOption GetVisualSequencerOption(VisualSequencerComponent component, string opt)
        {
            // Each call builds a new option, which reads the component's setting at that moment.
            return new VisualSequencerOption(component, opt);
        }
    }

    /// <summary>
    /// A snapshot of the component's state taken at construction time. IsAllowed and the syntax
    /// Refresh methods check against it, so it has to be rebuilt to reflect later changes.
    /// </summary>
    public class SyntaxOptionData
    {
        public readonly IList<BusType> AvailableBuses;
        public readonly bool IsCANoe;
        public readonly bool UseSignalLayer;
        public readonly VisualSequencerServices.ISequenceStub.ExecMode ExecMode;

        public SyntaxOptionData(VisualSequencerComponent component)
        {
            AvailableBuses = component.Configuration.Buses;
            IsCANoe = component.IsCANoe;
            UseSignalLayer = component.Model.Sequence.UseSignalLayer;
            ExecMode = component.Model.Sequence.ExecMode;
        }
    }
}
