/*
 * Represents a diagnostic DTC parameter signal whose configured parameter is held in the base
 * class's mQualifier. Create builds the item for a state monitor and hands the parameter to
 * SetDefaults. The serialization constructor restores an item through the base class. The shown
 * icon depends on whether a database connection exists.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms.Integration;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Resources;
using Interop.CANdb;
using System.Drawing.Design;

namespace JaldaNex.StateMonitor.Signals
{
    using JaldaNex.StateMonitor.Interfaces;
    
    /// <summary>
    /// Class for handling Diagnostic parameter signals
    /// </summary>
    [Serializable]
    [Versionable(new ushort[] { 1, 0, 0 })]
    internal class DiagDTCParameterMember : DiagDTCParameterBase
    {
        internal DiagDTCParameterMember(IStateMonitor sm) :
            base(sm)
        {
        }

        protected override IConfiguredDiagDTCParameter GetDiagDTCParameter()
        {
            // The cast throws InvalidCastException if mQualifier holds some other type.
            return (IConfiguredDiagDTCParameter)mQualifier;
        }

        protected override Image GetImage(bool hasDBConnection)
        {
            // Without a database connection the no-database variant of the diagnostics icon is
            // used.
            return hasDBConnection ? Images.DiagnosticsSignal : Images.DiagnosticsSignalNoDatabase;
        }

        internal static DiagDTCParameterMember Create(IConfiguredDiagDTCParameter parms, IStateMonitor sm)
        {
            DiagDTCParameterMember p = new DiagDTCParameterMember(sm);
            // SetDefaults runs before the item is returned, so callers get an item already set up
            // from the parameter.
            p.SetDefaults(parms);
            return p;
        }

        // The formatter calls this during deserialization; all state is read by the base
        // constructor.
        protected DiagDTCParameterMember(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

    }
}
