// Stand-in for the host's configured symbol reference (a signal, variable or member the configuration names); the host declares it as an abstract class with a nested event-args type (namespace JaldaNex).
using System;
using JaldaNex.ValueObjects;

namespace JaldaNex
{
    [Serializable]
    public abstract class IConfiguredValueObject : IDisposable
    {
        public class ValueObjectChangedEventArgs : EventArgs
        {
        }

        public event EventHandler<ValueObjectChangedEventArgs> ValueObjectChanged;

        public abstract IValueObject GetValueObject();

        public abstract SymbolSelectionItem GetSymbolicData();

        public virtual string NameDisplay { get { return GetNameForDisplay(); } }

        public virtual string GetNameForDisplay()
        {
            SymbolSelectionItem item = GetSymbolicData();
            return item == null ? string.Empty : item.FullName;
        }

        protected void OnValueObjectChanged()
        {
            if (ValueObjectChanged != null)
            {
                ValueObjectChanged(this, new ValueObjectChangedEventArgs());
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
