// Stand-in for the host's model base (namespace JaldaNex): models that report their property changes.
// their property changes.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Vector.WinFormsMvvm;

namespace JaldaNex
{
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the property the expression names.
        /// </summary>
        protected void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            NotifyPropertyChanged(NameOfHelper.GetNameOf(property));
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
