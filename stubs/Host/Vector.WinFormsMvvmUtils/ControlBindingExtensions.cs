// Stand-in for the maker's Windows Forms MVVM helpers (namespace Vector.WinFormsMvvmUtils): DataBinding's bindings
// called on the view that owns the controls.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using Vector.WinFormsMvvm;

namespace Vector.WinFormsMvvmUtils
{
    public static class ControlBindingExtensions
    {
        public static void BindToPropertyPathOneWay<TTarget, TSource>(this Control view, Expression<Func<TTarget>> target, Expression<Func<TSource>> source)
        {
            DataBinding.BindToPropertyPathOneWay(target, source);
        }

        public static void BindToPropertyPathTwoWay<TTarget, TSource, TParameter>(this Control view, Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            DataBinding.BindToPropertyPathTwoWay(target, source, converter, converterParameter);
        }

        public static void BindClickToCommand(this Control view, System.ComponentModel.Component control, Expression<Func<ICommand>> command)
        {
            DataBinding.BindClickToCommand(control, command);
        }

        public static void BindClickToCommand<TParameter>(this Control view, System.ComponentModel.Component control, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            DataBinding.BindClickToCommand(control, command, parameter);
        }

        public static void BindKeyDownToCommand<TParameter>(this Control view, object source, Keys keys, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            DataBinding.BindKeyDownToCommand(source, keys, command, parameter);
        }

        public static void BindObjectsDropToCommands<TParameter>(this Control view, Control control, IEnumerable<DropBindingDefinition> definitions, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            DataBinding.BindObjectsDropToCommands(control, definitions, converter, converterParameter);
        }
    }
}
