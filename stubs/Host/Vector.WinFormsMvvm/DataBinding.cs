// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): binds one property path to another.
// The first path (target) takes the second's (source's) value at once and whenever the source's owner reports a change
// (two way: also back).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace Vector.WinFormsMvvm
{
    public static class DataBinding
    {
        /// <summary>
        /// A converter returns it to leave the target as it is.
        /// </summary>
        public static readonly object DoNothing = new object();

        public static void BindToPropertyPathOneWay<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source)
        {
            Bind(source, target, null, null, false);
        }

        public static void BindToPropertyPathOneWay<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter)
        {
            Bind(source, target, converter, null, false);
        }

        public static void BindToPropertyPathOneWay<TTarget, TSource, TParameter>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            Bind(source, target, converter, converterParameter, false);
        }

        public static void BindToPropertyPathTwoWay<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source)
        {
            Bind(source, target, null, null, true);
        }

        public static void BindToPropertyPathTwoWay<TTarget, TSource, TParameter>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            Bind(source, target, converter, converterParameter, true);
        }

        /// <summary>
        /// A click on the control runs the command (with the parameter's value); the control is enabled while the
        /// command can run.
        /// </summary>
        public static void BindClickToCommand(System.ComponentModel.Component control, Expression<Func<ICommand>> command)
        {
            BindClickToCommand<object>(control, command, null);
        }

        public static void BindClickToCommand<TParameter>(System.ComponentModel.Component control, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            Func<ICommand> getCommand = command.Compile();
            Func<object> getParameter = () => parameter == null ? null : (object)parameter();
            Action update = () =>
            {
                ICommand current = SafeGet(getCommand);
                bool enabled = current != null && current.CanExecute(SafeGet(getParameter));
                if (control is ToolStripItem)
                {
                    ((ToolStripItem)control).Enabled = enabled;
                }
                else
                {
                    ((Control)control).Enabled = enabled;
                }
            };
            EventHandler click = (sender, e) => Run(SafeGet(getCommand), SafeGet(getParameter));
            if (control is ToolStripItem)
            {
                ((ToolStripItem)control).Click += click;
            }
            else
            {
                ((Control)control).Click += click;
            }
            CommandManager.RequerySuggested += (sender, e) => update();
            new PropertyPath(command).Subscribe(update);
            update();
        }

        /// <summary>
        /// The key (with its modifiers) on the source (a control or any object with a KeyDown event) runs the command.
        /// </summary>
        public static void BindKeyDownToCommand<TParameter>(object source, Keys keys, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            BindKeyToCommand(source, "KeyDown", keys, command, parameter);
        }

        public static void BindKeyDownToCommand(object source, Keys keys, Expression<Func<ICommand>> command)
        {
            BindKeyToCommand<object>(source, "KeyDown", keys, command, null);
        }

        public static void BindKeyUpToCommand<TParameter>(object source, Keys keys, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            BindKeyToCommand(source, "KeyUp", keys, command, parameter);
        }

        private static void BindKeyToCommand<TParameter>(object source, string eventName, Keys keys, Expression<Func<ICommand>> command, Func<TParameter> parameter)
        {
            Func<ICommand> getCommand = command.Compile();
            EventInfo keyEvent = source.GetType().GetEvent(eventName);
            KeyEventHandler handler = (sender, e) =>
            {
                if (e.KeyData == keys && Run(SafeGet(getCommand), parameter == null ? null : (object)parameter()))
                {
                    e.Handled = true;
                }
            };
            keyEvent.AddEventHandler(source, handler);
        }

        /// <summary>
        /// A drag over the control is allowed with the effect of the first definition whose key state matches and
        /// whose command can run on the converted data; the drop runs that command.
        /// </summary>
        public static void BindObjectsDropToCommands<TParameter>(Control control, IEnumerable<DropBindingDefinition> definitions, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            List<DropBindingDefinition> list = definitions.ToList();
            Func<TParameter> getParameter = converterParameter.Compile();
            control.AllowDrop = true;
            Func<DragEventArgs, Tuple<DropBindingDefinition, object>> find = e =>
            {
                object value = converter == null ? e.Data : converter.Convert(e.Data, typeof(object), getParameter(), CultureInfo.CurrentCulture);
                if (value == DoNothing)
                {
                    return null;
                }
                DragAndDropKeyStates keys = (DragAndDropKeyStates)(e.KeyState & (int)(DragAndDropKeyStates.ShiftKey | DragAndDropKeyStates.ControlKey | DragAndDropKeyStates.AltKey));
                foreach (DropBindingDefinition definition in list)
                {
                    ICommand command = SafeGet(definition.Command);
                    if (definition.KeyStates == keys && (e.AllowedEffect & definition.Effect) != 0 && command != null && command.CanExecute(value))
                    {
                        return Tuple.Create(definition, value);
                    }
                }
                return null;
            };
            DragEventHandler over = (sender, e) =>
            {
                Tuple<DropBindingDefinition, object> match = find(e);
                e.Effect = match == null ? DragDropEffects.None : match.Item1.Effect;
            };
            control.DragEnter += over;
            control.DragOver += over;
            control.DragDrop += (sender, e) =>
            {
                Tuple<DropBindingDefinition, object> match = find(e);
                if (match != null)
                {
                    match.Item1.Command().Execute(match.Item2);
                }
            };
        }

        private static bool Run(ICommand command, object parameter)
        {
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }
            command.Execute(parameter);
            return true;
        }

        private static T SafeGet<T>(Func<T> get)
        {
            try
            {
                return get();
            }
            catch (NullReferenceException)
            {
                return default(T);
            }
        }

        private static void Bind(LambdaExpression source, LambdaExpression target, IValueConverter converter, LambdaExpression converterParameter, bool twoWay)
        {
            PropertyPath sourcePath = new PropertyPath(source);
            PropertyPath targetPath = new PropertyPath(target);
            bool updating = false;
            Action toTarget = () =>
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                try
                {
                    object value = sourcePath.GetValue();
                    if (converter != null)
                    {
                        object parameter = converterParameter == null ? null : converterParameter.Compile().DynamicInvoke();
                        value = converter.Convert(value, targetPath.ValueType, parameter, CultureInfo.CurrentCulture);
                    }
                    if (value != DoNothing)
                    {
                        targetPath.SetValue(value);
                    }
                }
                finally
                {
                    updating = false;
                }
            };
            toTarget();
            sourcePath.Subscribe(toTarget);
            if (twoWay)
            {
                targetPath.Subscribe(() =>
                {
                    if (updating)
                    {
                        return;
                    }
                    updating = true;
                    try
                    {
                        object value = targetPath.GetValue();
                        if (converter != null)
                        {
                            object parameter = converterParameter == null ? null : converterParameter.Compile().DynamicInvoke();
                            value = converter.ConvertBack(value, sourcePath.ValueType, parameter, CultureInfo.CurrentCulture);
                        }
                        if (value != DoNothing)
                        {
                            sourcePath.SetValue(value);
                        }
                    }
                    finally
                    {
                        updating = false;
                    }
                });
            }
        }
    }
}
