// Host stand-in: the configured object of a system variable of the host's configuration (what the host's factory
// makes for a symbol the user picked).
using System;
using System.Drawing;
using JaldaNex;
using ZenraRo.SystemVariables;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// A system variable bound to its definition; saved with its symbol and bound again by its name.
    /// </summary>
    [Serializable]
    public class HostConfiguredSysVar : IConfiguredSysVar
    {
        private readonly SymbolSelectionItem mItem;
        [NonSerialized]
        private ISystemVariable mSysVar;

        public HostConfiguredSysVar(ISystemVariable sysVar, SymbolSelectionItem item)
        {
            mSysVar = sysVar;
            mItem = item;
        }

        /// <summary>
        /// The variable of the configuration, or null where it has none of that name.
        /// </summary>
        public ISystemVariable SysVar
        {
            get
            {
                if (mSysVar == null && Lin.HostApplication.Current != null)
                    mSysVar = Lin.HostApplication.Current.SystemVariables.GetSystemVariable(mItem.FullName ?? mItem.Name);
                return mSysVar;
            }
        }

        public int ArrayIndex
        {
            get { return -1; }
        }

        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged;

        public JaldaNex.ValueObjects.IValueObject GetValueObject()
        {
            return null;
        }

        public IConfiguredValueObject.DBChangeResult CheckDBConnection()
        {
            return SysVar != null ? IConfiguredValueObject.DBChangeResult.Connected : IConfiguredValueObject.DBChangeResult.NoConnection;
        }

        public string GetNameForDisplay(IConfiguredValueObject.NameDisplay display)
        {
            return SysVar != null ? SysVar.FullName : mItem.Name;
        }

        public string GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay display, Graphics g, Font f, int maxWidth)
        {
            return GetNameForDisplay(display);
        }

        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats()
        {
            return this;
        }

        public string GetFirstTooltipLine()
        {
            return GetNameForDisplay(IConfiguredValueObject.NameDisplay.Short);
        }

        public string GetSecondTooltipLine()
        {
            return "";
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            return mItem;
        }

        public void Dispose()
        {
        }

        public string GetValueObjectId()
        {
            return SysVar.Namespace + "|" + SysVar.Name;
        }

        public string Namespace
        {
            get { return SysVar != null ? SysVar.Namespace : string.Empty; }
        }

        public string SysVarName
        {
            get { return SysVar != null ? SysVar.Name : string.Empty; }
        }
    }
}
