/*
 * Looks up display strings by a value-type key, optionally narrowed by a category object; the Try
 * forms report whether a string was found through a bool and an out parameter.
 */
using System;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IGuiStrings
    {
        string GetString(ValueType key);

        string GetString(ValueType key, object category);

        bool TryGetString(ValueType key, out string result);

        bool TryGetString(ValueType key, object category, out string result);
    }
}
