/*
 * Holds one value-table row: an integer value and its description, wrapped in a
 * HighlightableValue. Both are set only by the internal constructor. The nested PropertyNames
 * class works out the two property names once, in its static constructor. It builds an expression
 * tree over each getter, hands it to ReflectionUtilities.GetMemberName and keeps the results as
 * read-only strings.
 */
using System;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using System.Linq.Expressions;

namespace JaldaNex.A429.IG.Model.SignalModel
{
    public class SignalValueTableEntry
    {
        internal SignalValueTableEntry(String description, Int64 value)
        {
            this.Description = new HighlightableValue<string>(description);
            this.Value = value;
        }

        public HighlightableValue<String> Description { get; private set; }

        public Int64 Value { get; private set; }

        internal static class PropertyNames
        {
            /// <summary>
            /// The getters are found by their "get_" method names. Renaming either property
            /// requires changing these strings; otherwise GetMethod returns null,
            /// Expression.Property throws, and the type initializer fails.
            /// </summary>
            static PropertyNames()
            {
                // The simple way to get the names of SignalValueTableEntries properties ...
                {
                    var param = Expression.Parameter(typeof(SignalValueTableEntry), "p");
                    Description = ReflectionUtilities.GetMemberName<SignalValueTableEntry, HighlightableValue<String>>(
                        Expression.Lambda<Func<SignalValueTableEntry, HighlightableValue<String>>>(
                            Expression.Property(param, typeof(SignalValueTableEntry).GetMethod("get_Description", new Type[] { }))
                            , param));
                }
                // The simple way to get the names of SignalValueTableEntries properties ...
                {
                    var param = Expression.Parameter(typeof(SignalValueTableEntry), "p");
                    Value = ReflectionUtilities.GetMemberName<SignalValueTableEntry, Int64>(
                        Expression.Lambda<Func<SignalValueTableEntry, Int64>>(
                            Expression.Property(param, typeof(SignalValueTableEntry).GetMethod("get_Value", new Type[] { }))
                            , param));
                }
            }
            internal static readonly String Description;
            internal static readonly String Value;
        }
    }
}
