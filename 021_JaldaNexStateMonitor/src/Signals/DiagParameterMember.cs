/*
 * Represents a diagnostic parameter signal used as a member entry; its configured parameter is
 * held in the base class's mQualifier. Create builds the item for a state monitor and passes the
 * parameter to SetDefaults. Serialization is left to the base class. The icon reflects whether a
 * database connection exists.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms.Integration;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    using Interop.CANdb;
    using JaldaNex.StateMonitor.Interfaces;

    /// <summary>
    /// Class for handling Diagnostic parameter signals
    /// </summary>
    [Serializable]
    [Versionable(new ushort[] { 1, 0, 0 })]
    internal class DiagParameterMember : DiagParameterBase
    {
        internal DiagParameterMember(IStateMonitor sm) :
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
            // Without a database connection the no-database diagnostics icon is shown.
            return hasDBConnection ? Images.DiagnosticsSignal : Images.DiagnosticsSignalNoDatabase;
        }

        internal static DiagParameterMember Create(IConfiguredDiagParameter parms, IStateMonitor sm)
        {
            DiagParameterMember p = new DiagParameterMember(sm);
            // Defaults come from the given parameter before the item is returned.
            p.SetDefaults(parms);
            return p;
        }

        // The formatter invokes this constructor when deserializing, and the base reads all stored
        // values.
        protected DiagParameterMember(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
