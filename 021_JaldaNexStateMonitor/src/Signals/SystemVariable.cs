/*
 * Concrete system-variable signal. It gives the base class the element behind its configured
 * qualifier and the icons for the database-present and no-database states. On save it adds an
 * extra "mConfEvent" entry, built from the qualifier, for older persistence formats. On load it
 * reads that entry only to dispose it; the base constructor restores the real state.
 */
using System;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;
using System.Drawing;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Rendering;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ZenraRo.SystemVariables;

namespace JaldaNex.StateMonitor.Signals
{
    [Serializable]
    [JaldaNex.Serialization.Versionable(1, 00, 2)]
    internal class SystemVariable : SystemVariableBase
    {
        #region Constructors

        /*<summary>Internal Constructor </summary>*/
        internal SystemVariable(Interfaces.IStateMonitor sm) : base(sm)
        {
        }

        protected override IElement GetSysVarElement()
        {
            // The qualifier must be an IConfiguredSysVar or the cast throws. A null SysVar makes
            // the base class treat the variable as absent from the database.
            return ((IConfiguredSysVar)mQualifier).SysVar;
        }
        protected override Image GetDefaultImage(bool hasDBConnection)
        {
            return hasDBConnection ? Resources.Images.SystemVariable : Resources.Images.SystemVariableNoDatabase;
        }

        internal static SystemVariable Create(IConfiguredSysVar parms, Interfaces.IStateMonitor sm)
        {
            SystemVariable mon = new SystemVariable(sm);
            // SetDefaults attaches the qualifier, subscribes to its changes and runs the first
            // definition update, so the returned signal needs no further setup.
            mon.SetDefaults(parms);
            return mon;
        }

        #endregion // Constructors


        #region Serialization
        protected SystemVariable(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
            try
            {
                IConfiguredEvent oldEvent = (IConfiguredEvent)info.GetValue("mConfEvent", typeof(IConfiguredEvent));
                oldEvent.Dispose();
            }
            catch (Exception e)
            {
                // Any failure here, including a missing entry, is shown in a message box and does
                // not abort deserialization.
                MessageBox.Show(e.ToString());
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            
            // The object built for the old format is also kept in OldEventForPersistency.
            OldEventForPersistency = ((IConfiguredSysVar)mQualifier).CreateOldObjectForOldPersistencyFormats();
            info.AddValue("mConfEvent", OldEventForPersistency);
        }
        #endregion
    }
}
