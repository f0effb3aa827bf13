// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): base of view models.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Vector.WinFormsMvvm
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the property the expression names (the commands are asked again).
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
            CommandManager.SuggestRequery();
        }
    }
}
