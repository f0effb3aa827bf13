using JaldaNex.A429.IG.Controller;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.View.SignalGeneratorConfiguration
{
    /// <summary>
    /// The dialog that edits the points of a user-defined signal generator. It is the signal generator
    /// library's dialog (ZenraRo.SignalGenerators.GUI.UserDefinedConfig) opened for a generator of this
    /// generator's list.
    /// </summary>
    public class UserDefinedConfig : ZenraRo.SignalGenerators.GUI.UserDefinedConfig
    {
        private readonly CANwinCommunicator mCommunicator;

        /// <summary>
        /// The folder that the dialog's signal import and export starts in.
        /// </summary>
        public static string DefaultSignalImportAndExportFilePath { get; set; }

        public UserDefinedConfig(ISignalGenerator generator, CANwinCommunicator communicator)
            : base(((generator as Model.SignalGeneratorWrapper)?.Generator ?? generator) as ZenraRo.SignalGenerators.Model.SignalGenerator)
        {
            mCommunicator = communicator;
        }
    }
}
