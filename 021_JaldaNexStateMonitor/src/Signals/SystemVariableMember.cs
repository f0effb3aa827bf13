/*
 * Monitored item for one member of a structured system variable: it supplies the shared
 * system-variable base with the element to read, taken from the configured member, and with its
 * image, and is made either through Create, which applies the defaults, or by the serialization
 * constructor.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using ZenraRo.SystemVariables;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// A member of a structured system variable.
    /// </summary>
    [Serializable]
    [JaldaNex.Serialization.Versionable(1, 0, 0)]
    internal class SystemVariableMember : SystemVariableBase
    {
        internal SystemVariableMember(Interfaces.IStateMonitor sm) : base(sm)
        {
        }

        protected override IElement GetSysVarElement()
        {
            // Assumes mQualifier holds a configured system variable member; any other object makes
            // this cast throw.
            return ((IConfiguredSysVarMember)mQualifier).Member;
        }

        protected override Image GetDefaultImage(bool hasDBConnection)
        {
            return hasDBConnection ? Resources.Images.SystemVariableMember : Resources.Images.SystemVariableMemberNoDatabase;
        }

        internal static SystemVariableMember Create(IConfiguredSysVarMember parms, Interfaces.IStateMonitor sm)
        {
            SystemVariableMember mon = new SystemVariableMember(sm);
            mon.SetDefaults(parms);
            return mon;
        }

        protected SystemVariableMember(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
