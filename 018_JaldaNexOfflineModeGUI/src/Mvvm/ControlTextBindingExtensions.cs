using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Forms;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Mvvm
{
    /// <summary>
    /// Shows view model values in the text of controls.
    /// </summary>
    internal static class ControlTextBindingExtensions
    {
        /// <summary>
        /// The control's Text shows the source's value.
        /// </summary>
        public static void BindToPropertyPath<TSource>(this Control control, Expression<Func<TSource>> source)
        {
            Func<TSource> get = source.Compile();
            Action update = () => control.Text = Convert.ToString(get(), CultureInfo.CurrentCulture);
            update();
            PropertyChangedHelper.TrySubscribe(source, update);
        }

        /// <summary>
        /// The control's Text shows the text the map gives for the source's value.
        /// </summary>
        public static void BindToPropertyPath<TSource>(this Control control, Expression<Func<TSource>> source, IDictionary<TSource, string> texts)
        {
            Func<TSource> get = source.Compile();
            Action update = () =>
            {
                string text;
                control.Text = texts.TryGetValue(get(), out text) ? text : Convert.ToString(get(), CultureInfo.CurrentCulture);
            };
            update();
            PropertyChangedHelper.TrySubscribe(source, update);
        }

        /// <summary>
        /// The control's Text shows the converted values of both sources.
        /// </summary>
        public static void BindToPropertyPaths<TFirst, TSecond>(this Control control, Expression<Func<TFirst>> first, Expression<Func<TSecond>> second, IMultiValueConverter converter)
        {
            Func<TFirst> getFirst = first.Compile();
            Func<TSecond> getSecond = second.Compile();
            Action update = () =>
            {
                object value = converter.Convert(new object[] { getFirst(), getSecond() }, typeof(string), null, CultureInfo.CurrentCulture);
                if (value != DataBinding.DoNothing)
                {
                    control.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            };
            update();
            PropertyChangedHelper.TrySubscribe(first, update);
            PropertyChangedHelper.TrySubscribe(second, update);
        }
    }
}
