using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Type for conveniently setting a condition-value mapping. 
    /// Especially usefull in combination with object initializer lists.
    /// </summary>
    internal class ConditionValueList<TItem, TValue> : List<Tuple<Predicate<TItem>, TValue>>
    {
        /// <summary>
        /// Lets a collection initializer take two-argument entries, for example { x =&gt; x &gt; 0,
        /// "positive" }.
        /// </summary>
        public void Add(Predicate<TItem> condition, TValue value)
        {
            Add(Tuple.Create(condition, value));
        }
    }
}
