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

        /// <summary>
        /// The target takes the converted values of the sources at once and whenever one of them changes.
        /// </summary>
        public static void BindToPropertyPathsOneWay<TTarget>(Expression<Func<TTarget>> target, IEnumerable<Expression<Func<object>>> sources, IMultiValueConverter converter)
        {
            BindMulti(target, sources, converter, null, true, false);
        }

        /// <summary>
        /// As BindToPropertyPathsOneWay; a change of the target is converted back into the sources.
        /// </summary>
        public static void BindToPropertyPathsTwoWay<TTarget>(Expression<Func<TTarget>> target, IEnumerable<Expression<Func<object>>> sources, IMultiValueConverter converter)
        {
            BindMulti(target, sources, converter, null, true, true);
        }

        /// <summary>
        /// A change of the target (and its value at once) is converted back into the sources.
        /// </summary>
        public static void BindToPropertyPathsOneWayToSource<TTarget>(Expression<Func<TTarget>> target, IEnumerable<Expression<Func<object>>> sources, IMultiValueConverter converter, Expression<Func<object>> converterParameter)
        {
            BindMulti(target, sources, converter, converterParameter, false, true);
        }

        /// <summary>
        /// As BindToPropertyPathOneWay; the target takes the value once the source has stayed unchanged for the delay
        /// (in milliseconds).
        /// </summary>
        public static void BindToPropertyPathOneWay<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter, Expression<Func<object>> converterParameter, int delay)
        {
            PropertyPath sourcePath = new PropertyPath(source);
            PropertyPath targetPath = new PropertyPath(target);
            Timer timer = new Timer { Interval = Math.Max(1, delay) };
            Action toTarget = () =>
            {
                object value = sourcePath.GetValue();
                if (converter != null)
                {
                    object parameter = converterParameter == null ? null : converterParameter.Compile()();
                    value = converter.Convert(value, targetPath.ValueType, parameter, CultureInfo.CurrentCulture);
                }
                if (value != DoNothing)
                {
                    targetPath.SetValue(value);
                }
            };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                toTarget();
            };
            toTarget();
            sourcePath.Subscribe(() =>
            {
                timer.Stop();
                timer.Start();
            });
        }

        /// <summary>
        /// The target takes the source's value whenever the source's owner is replaced (and at once); a change of the
        /// target goes back to the source.
        /// </summary>
        public static void BindToPropertyPathOncePerSourcePathChangeThenOneWayToSource<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source)
        {
            BindToPropertyPathOncePerSourcePathChangeThenOneWayToSource<TTarget, TSource, object>(target, source, null, null);
        }

        public static void BindToPropertyPathOncePerSourcePathChangeThenOneWayToSource<TTarget, TSource, TParameter>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IValueConverter converter, Expression<Func<TParameter>> converterParameter)
        {
            PropertyPath sourcePath = new PropertyPath(source);
            PropertyPath targetPath = new PropertyPath(target);
            Func<object> parameter = () => converterParameter == null ? null : (object)converterParameter.Compile()();
            bool updating = false;
            Action toTarget = () =>
            {
                updating = true;
                try
                {
                    object value = sourcePath.GetValue();
                    if (converter != null)
                    {
                        value = converter.Convert(value, targetPath.ValueType, parameter(), CultureInfo.CurrentCulture);
                    }
                    if (value != DoNothing && (value != null || !targetPath.ValueType.IsValueType))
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
            object owner = sourcePath.Owner;
            sourcePath.Subscribe(() =>
            {
                if (!ReferenceEquals(owner, sourcePath.Owner))
                {
                    owner = sourcePath.Owner;
                    toTarget();
                }
            });
            targetPath.Subscribe(() =>
            {
                if (updating)
                {
                    return;
                }
                object value = targetPath.GetValue();
                if (converter != null)
                {
                    value = converter.ConvertBack(value, sourcePath.ValueType, parameter(), CultureInfo.CurrentCulture);
                }
                if (value != DoNothing)
                {
                    sourcePath.SetValue(value);
                }
            });
        }

        /// <summary>
        /// The form closes when the view model (HasExited) has exited; closing the form otherwise asks the view model
        /// to exit (RequestExitCommand) and stays open unless it did.
        /// </summary>
        public static void BindFormOpenStateToViewModel(Form form, Expression<Func<object>> viewModel)
        {
            Func<object> getViewModel = viewModel.Compile();
            Func<bool> hasExited = () =>
            {
                object current = getViewModel();
                PropertyInfo property = current == null ? null : current.GetType().GetProperty("HasExited");
                return property == null || (bool)property.GetValue(current, null);
            };
            object model = getViewModel();
            System.ComponentModel.INotifyPropertyChanged notifier = model as System.ComponentModel.INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "HasExited" && hasExited() && form.Visible)
                    {
                        form.Close();
                    }
                };
            }
            form.FormClosing += (sender, e) =>
            {
                if (hasExited())
                {
                    return;
                }
                object current = getViewModel();
                PropertyInfo property = current.GetType().GetProperty("RequestExitCommand");
                ICommand command = property == null ? null : property.GetValue(current, null) as ICommand;
                Run(command, null);
                e.Cancel = !hasExited();
            };
        }

        /// <summary>
        /// As BindObjectsDropToCommands for files dropped from the file manager; the commands get the file names
        /// (string[]).
        /// </summary>
        public static void BindFilesDropToCommands(Control control, IEnumerable<DropBindingDefinition> definitions)
        {
            BindObjectsDropToCommands<object>(control, definitions, new FileDropConverter(), () => null);
        }

        private class FileDropConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                IDataObject data = value as IDataObject;
                string[] files = data != null && data.GetDataPresent(DataFormats.FileDrop) ? data.GetData(DataFormats.FileDrop) as string[] : null;
                return files != null && files.Length > 0 ? files : DoNothing;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        private static void BindMulti(LambdaExpression target, IEnumerable<Expression<Func<object>>> sources, IMultiValueConverter converter, LambdaExpression converterParameter, bool toTarget, bool toSources)
        {
            PropertyPath targetPath = new PropertyPath(target);
            List<PropertyPath> sourcePaths = sources.Select(source => new PropertyPath(source)).ToList();
            Func<object> parameter = () => converterParameter == null ? null : converterParameter.Compile().DynamicInvoke();
            bool updating = false;
            Action updateTarget = () =>
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                try
                {
                    object value = converter.Convert(sourcePaths.Select(path => path.GetValue()).ToArray(), targetPath.ValueType, parameter(), CultureInfo.CurrentCulture);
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
            Action updateSources = () =>
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                try
                {
                    object[] values = converter.ConvertBack(targetPath.GetValue(), sourcePaths.Select(path => path.ValueType).ToArray(), parameter(), CultureInfo.CurrentCulture);
                    for (int index = 0; values != null && index < values.Length && index < sourcePaths.Count; index++)
                    {
                        if (values[index] != DoNothing)
                        {
                            sourcePaths[index].SetValue(values[index]);
                        }
                    }
                }
                finally
                {
                    updating = false;
                }
            };
            if (toTarget)
            {
                updateTarget();
                foreach (PropertyPath path in sourcePaths)
                {
                    path.Subscribe(updateTarget);
                }
            }
            else
            {
                updateSources();
            }
            if (toSources)
            {
                targetPath.Subscribe(updateSources);
            }
        }

        /// <summary>
        /// The target takes the value the map gives for the source's value.
        /// </summary>
        public static void BindToPropertyPathOneWay<TTarget, TSource>(Expression<Func<TTarget>> target, Expression<Func<TSource>> source, IDictionary<TSource, TTarget> map)
        {
            Bind(source, target, new MapConverter<TSource, TTarget>(map), null, false);
        }

        public static void BindToPropertyPathsTwoWay<TTarget>(Expression<Func<TTarget>> target, IEnumerable<Expression<Func<object>>> sources, IMultiValueConverter converter, Expression<Func<object>> converterParameter)
        {
            BindMulti(target, sources, converter, converterParameter, true, true);
        }

        private class MapConverter<TKey, TValue> : IValueConverter
        {
            private readonly IDictionary<TKey, TValue> mMap;

            public MapConverter(IDictionary<TKey, TValue> map)
            {
                mMap = map;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                TValue mapped;
                return value is TKey && mMap.TryGetValue((TKey)value, out mapped) ? mapped : DoNothing;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
