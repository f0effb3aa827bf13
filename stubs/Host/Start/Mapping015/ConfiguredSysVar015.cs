// Host stand-in for part 015: a configured system variable (the host's configured value object of a variable) and
// its value object, over a variable of the application's system variables.
using System;
using System.Drawing;
using JaldaNex;
using JaldaNex.ValueObjects;
using ZenraRo.SystemVariables;

namespace HostStart.Mapping015
{
    public class ConfiguredSysVar015 : IConfiguredSysVar
    {
        private readonly SymbolSelectionItem mSymbol;

        public ConfiguredSysVar015(SymbolSelectionItem symbol, ISystemVariable variable)
        {
            mSymbol = symbol;
            SysVar = variable;
        }

        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged;

        public ISystemVariable SysVar { get; private set; }

        public int ArrayIndex { get { return -1; } }

        /// <summary>
        /// True once the host has disposed the object.
        /// </summary>
        public bool IsDisposed { get; private set; }

        public SymbolSelectionItem GetSymbolicData()
        {
            return mSymbol;
        }

        public IValueObject GetValueObject()
        {
            return SysVar == null ? null : new SysVarValueObject015(SysVar);
        }

        public IConfiguredValueObject.DBChangeResult CheckDBConnection()
        {
            return IConfiguredValueObject.DBChangeResult.Connected;
        }

        public string GetNameForDisplay(IConfiguredValueObject.NameDisplay display)
        {
            return SysVar.FullName;
        }

        public string GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay display, Graphics g, Font f, int maxWidth)
        {
            return SysVar.FullName;
        }

        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats()
        {
            return this;
        }

        public string GetFirstTooltipLine()
        {
            return SysVar.FullName;
        }

        public string GetSecondTooltipLine()
        {
            return SysVar.Comment;
        }

        public string GetValueObjectId()
        {
            return SysVar.Namespace + "|" + SysVar.Name;
        }

        public void Dispose()
        {
            IsDisposed = true;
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
