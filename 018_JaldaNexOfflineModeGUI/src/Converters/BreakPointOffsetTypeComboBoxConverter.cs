/*
 * Turns a flag saying whether absolute breakpoints are possible into the text/mode pairs shown in
 * a breakpoint combo box; ConvertBack throws, so binding runs one way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class BreakPointOffsetTypeComboBoxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                var isAbsolueBreakpointPossible = (bool)value;
                // The relative entry is always present and always first; a true flag appends the
                // absolute entry, giving two items, while false gives one.
                var displayListItems = new List<Tuple<string, BreakpointHandlingMode>>
                {
                    Tuple.Create(Texts.BreakOnRelativeTimestamp, BreakpointHandlingMode.BreakRelative)
                };
                if (isAbsolueBreakpointPossible)
                {
                    displayListItems.Add(Tuple.Create(Texts.BreakOnAbsoluteTimestamp, BreakpointHandlingMode.BreakAbsolute));
                }
                return displayListItems;
            }

            // Any non-bool value, null included, yields an empty list rather than an error.
            return new List<Tuple<string, BreakpointHandlingMode>>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
