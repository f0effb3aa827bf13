// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): the bindings of DataBinding called
// on the control (menu item, repository item) itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace Vector.WinFormsMvvm
{
    public static class DataBindingExtensions
    {
        public static void BindClickToCommand(this Component control, Expression<Func<ICommand>> command)
        {
            DataBinding.BindClickToCommand(control, command);
        }

        public static void BindClickToCommand<TParameter>(this Component control, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            DataBinding.BindClickToCommand(control, command, parameter);
        }

        /// <summary>
        /// A click on the menu item runs the command (an ICommand the expression gives) with the parameter's value; the
        /// item is enabled while the command can run.
        /// </summary>
        public static void BindClickToCommand(this DXMenuItem item, Expression<Func<object>> command, Func<object> parameter)
        {
            Func<object> getCommand = command.Compile();
            Func<ICommand> current = () =>
            {
                try
                {
                    return getCommand() as ICommand;
                }
                catch (NullReferenceException)
                {
                    return null;
                }
            };
            Action update = () =>
            {
                ICommand value = current();
                item.Enabled = value != null && value.CanExecute(parameter == null ? null : parameter());
            };
            item.Click += (sender, e) =>
            {
                ICommand value = current();
                object argument = parameter == null ? null : parameter();
                if (value != null && value.CanExecute(argument))
                {
                    value.Execute(argument);
                }
            };
            CommandManager.RequerySuggested += (sender, e) => update();
            update();
        }

        public static void BindKeyDownToCommand(this Component source, Keys keys, Expression<Func<ICommand>> command)
        {
            DataBinding.BindKeyDownToCommand(source, keys, command);
        }

        public static void BindKeyDownToCommand<TParameter>(this Component source, Keys keys, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            DataBinding.BindKeyDownToCommand(source, keys, command, parameter);
        }
    }
}
