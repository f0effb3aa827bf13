/*
 * Runtime command asking for a value generator to be created on one signal. The generator is
 * passed as a string that the caller has already serialized.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class CreateSignalGenerator : SignalCommandBase, ICreateSignalGenerator
    {
        /// <summary>
        /// SignalGeneratorHelper fills this from CANwinCommunicator.SerializeForRuntimePart and
        /// queues a ChangeSignalGeneratorState for the same signal right after it.
        /// </summary>
        internal CreateSignalGenerator(UInt32 itemID, ISignalIdentifier signalIdentifier, string serializedGenerator, bool isItemActive)
            : base(itemID, signalIdentifier, isItemActive)
        {
            this.SerializedGenerator = serializedGenerator;
        }

        #region ICreateSignalGenerator Members

        public string SerializedGenerator
        { get; private set; }

        #endregion
        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.CreateSignalGenerator; }
        }

        #endregion
    }
}
