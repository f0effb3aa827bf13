using System;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.Serialization;
using System.Runtime.Serialization;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// The DiagDTCParameter signal.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class DiagDTCParameter : DiagDTCParameterBase
    {
        /// <summary>
        /// C'TOR
        /// </summary>
        /// <param name="sm">The state monitor.</param>
        internal DiagDTCParameter(IStateMonitor sm)
            : base(sm)
        {
        }

        /// <summary>
        /// Override for getting configured DTC parameter
        /// </summary>
        protected override IConfiguredDiagDTCParameter GetDiagDTCParameter()
        {
            return (IConfiguredDiagDTCParameter)mQualifier;
        }

        /// <summary>
        /// Override for needed test disambiguation
        /// </summary>
        /// <param name="hasDBConnection">Indicates whether a database connection exists.</param>
        protected override System.Drawing.Image GetImage(bool hasDBConnection)
        {
            // The icon shows whether a database connection exists.
            return hasDBConnection ? Images.DiagnosticsSignal : Images.DiagnosticsSignalNoDatabase;
        }

        /// <summary>
        /// Factory method to create a `DiagDTCParameter` instance from the given `parms`.
        /// </summary>
        /// <param name="parms">The configured DTC parameter.</param>
        /// <param name="sm">The state monitor.</param>
        /// <returns> An instance of `DiagDTCParameter`. </returns>
        internal static DiagDTCParameter Create(IConfiguredDiagDTCParameter parms, IStateMonitor sm)
        {
            DiagDTCParameter diagDTC = new DiagDTCParameter(sm);
            // Defaults from the configured parameter are applied right after construction. The
            // constructor alone does not apply them, so callers use this method to get a set-up
            // instance.
            diagDTC.SetDefaults(parms);
            return diagDTC;
        }

        #region --- Serialization --------------------

        /// <summary>
        /// Deserialization C'Tor
        /// </summary>
        protected DiagDTCParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Serialization member.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds nothing to the base data, and the deserialization constructor likewise reads
            // only what the base class wrote.
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
