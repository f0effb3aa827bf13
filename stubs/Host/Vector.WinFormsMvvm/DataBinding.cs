// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): binds one property path to another.
// The first path (target) takes the second's (source's) value at once and whenever the source's owner reports a change
// (two way: also back).
using System;
using System.Globalization;
using System.Linq.Expressions;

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
                        sourcePath.SetValue(targetPath.GetValue());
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
