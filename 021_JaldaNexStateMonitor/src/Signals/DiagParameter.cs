/*
 * Represents a diagnostic parameter signal whose configured parameter is held in the base class's
 * mQualifier. Create constructs the item for a state monitor and passes the parameter to
 * SetDefaults. Serialization in both directions is left entirely to the base class. The icon
 * depends on whether a database connection exists.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms.Integration;
using Interop.CANdb;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Class for handling Diagnostic parameter signals
    /// </summary>
    [Serializable]
    [Versionable(new ushort[] { 1, 0, 0 })]
    internal class DiagParameter : DiagParameterBase
    {
        internal DiagParameter(IStateMonitor sm) :
            base(sm)
        {
        }

        protected override IConfiguredDiagParameter GetDiagParameter()
        {
            // The cast throws InvalidCastException if mQualifier is not an
            // IConfiguredDiagParameter.
            return (IConfiguredDiagParameter)mQualifier;
        }

        protected override Image GetImage(bool hasDBConnection)
        {
            // False selects the no-database variant of the diagnostics icon.
            return hasDBConnection ? Images.DiagnosticsSignal : Images.DiagnosticsSignalNoDatabase;
        }

        internal static DiagParameter Create(IConfiguredDiagParameter parms, IStateMonitor sm)
        {
            DiagParameter p = new DiagParameter(sm);
            // The parameter is applied before the item leaves Create.
            p.SetDefaults(parms);
            return p;
        }

        // The deserialization constructor restores everything through the base constructor.
        protected DiagParameter(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No fields of this class are added, so the stored data matches what the base writes
            // and its constructor reads.
            base.GetObjectData(info, context);
        }
    }
}
