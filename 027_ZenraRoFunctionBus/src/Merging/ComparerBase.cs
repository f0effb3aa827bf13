/*
 * Provides null-aware equality checks for function-bus model objects and their lists. Objects are
 * matched by Path or by a name getter, and lists are compared element by element in order.
 * Provider-specific info is handed to the IMerger registered for its provider type. A per-instance
 * cache of pair results, keyed by both objects, lets derived comparers record and reuse outcomes;
 * TryGetCachedValue must run before AddCacheValue for a pair, and ClearCache drops every entry.
 */
using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    public class ComparerBase
    {
        /// <summary>
        /// The dictionary passed to the constructor is stored as is, so later changes to it are
        /// seen here.
        /// </summary>
        Dictionary<DefinitionProvider, IMerger> mProviderMergers;
        /// <summary>
        /// Two-level cache: the outer key is the first object, the inner key is the second, and the
        /// value is the comparison outcome; keys use the objects' own equality.
        /// </summary>
        Dictionary<object, Dictionary<object, bool>> mCompareCache;

        #region IFunctionBusObject
        /// <summary>
        /// Two nulls count as equal and one null as unequal; otherwise the objects match when their
        /// Path strings are equal.
        /// </summary>
        public bool ComparePaths<T>(T first, T second, bool deepCompare) where T : IFunctionBusObject
        {
            if (first == null)
            {
                return second == null;
            }
            if (second == null)
            {
                return false;
            }
            return first.Path == second.Path;
        }

        public bool ComparePaths<T>(T first, T second) where T : IFunctionBusObject
        {
            return ComparePaths(first, second, true);
        }

        /// <summary>
        /// Uses the same null rules as ComparePaths, then compares the strings nameGetter returns,
        /// so two objects with equal names match even if they differ in other respects.
        /// </summary>
        public bool CompareNames<T>(T first, T second, Func<T, string> nameGetter)
        {
            if (first == null)
            {
                return second == null;
            }
            if (second == null)
            {
                return false;
            }
            return nameGetter(first) == nameGetter(second);
        }
        #endregion

        #region Lists
        /// <summary>
        /// Lists match only if both are null, or if both are non-null with the same Size and each
        /// pair at the same index passes comparer with deepCompare set to true. Order matters, so
        /// [a,b] and [b,a] differ unless comparer treats a and b as equal.
        /// </summary>
        public bool CompareLists<T>(IEditableList<T> first, IEditableList<T> second, Func<T, T, bool, bool> comparer)
        {
            if (first == null)
            {
                return second == null;
            }
            if (second == null)
            {
                return false;
            }
            if (first.Size != second.Size)
            {
                return false;
            }
            for (uint i=0;i<first.Size;i++)
            {
                if (!comparer(first.GetElement(i), second.GetElement(i), true))
                {
                    return false;
                }
            }
            return true;
        }

        public bool CompareLists<T>(IEditableObjectList<T> first, IEditableObjectList<T> second, Func<T, T, bool, bool> comparer) where T : IFunctionBusObject
        {
            if (first == null)
            {
                return second == null;
            }
            if (second == null)
            {
                return false;
            }
            if (first.Size != second.Size)
            {
                return false;
            }
            for (uint i = 0; i < first.Size; i++)
            {
                if (!comparer(first.GetElement(i), second.GetElement(i), true))
                {
                    return false;
                }
            }
            return true;
        }

        public bool ComparePathLists<T>(IEditableObjectList<T> first, IEditableObjectList<T> second) where T : IFunctionBusObject
        {
            return CompareLists(first, second, new Func<T, T, bool, bool>(ComparePaths<T>));
        }

        public bool CompareNameLists<T>(IEditableObjectList<T> first, IEditableObjectList<T> second) where T : IFunctionBusObject
        {
            // Elements at the same index match when their Name values are equal.
            return CompareLists(first, second, (t1,t2,b) => CompareNames(t1,t2,obj => obj.Name));
        }

        public bool CompareSimpleLists<T>(IEditableList<T> first, IEditableList<T> second) where T : IEquatable<T>
        {
            // Two null elements are equal and one null is not; otherwise IEquatable<T>.Equals
            // decides.
            return CompareLists(first, second, (t1, t2, b) => (t1 == null) ? (t2 == null) : (t2 != null && t1.Equals(t2)));
        }

        /// <summary>
        /// Entries with different ProviderType values never match. For the same type the registered
        /// merger decides, and a type with no registered merger yields false.
        /// </summary>
        public bool CompareAdditionalInfoObjects(IProviderSpecificInfo first, IProviderSpecificInfo second, bool deepCompare)
        {
            if (first == null)
            {
                return second == null;
            }
            if (second == null)
            {
                return false;
            }
            if (first.ProviderType != second.ProviderType)
            {
                return false;
            }
            return mProviderMergers.ContainsKey(first.ProviderType) && mProviderMergers[first.ProviderType].CompareAdditionalInfoObjects(first, second, deepCompare);
        }

        #endregion

        #region Cache
        public void ClearCache()
        {
            mCompareCache.Clear();
        }

        /// <summary>
        /// On a miss, records a provisional true for the pair before returning false, so a nested
        /// lookup of the same pair made before the final value is stored returns true; value is
        /// also true on a miss.
        /// </summary>
        protected bool TryGetCachedValue(object first, object second, out bool value)
        {
            value = true;
            if (mCompareCache.ContainsKey(first))
            {
                var temp = mCompareCache[first];
                if (temp.ContainsKey(second))
                {
                    value = temp[second];
                    return true;
                }
            }
            else
            {
                mCompareCache[first] = new Dictionary<object, bool>();
            }
            mCompareCache[first][second] = true;
            return false;
        }

        /// <summary>
        /// Assumes TryGetCachedValue was already called for first, since that call creates the
        /// inner dictionary; without it the indexer throws KeyNotFoundException.
        /// </summary>
        protected void AddCacheValue(object first, object second, bool value)
        {
            mCompareCache[first][second] = value;
        }
        #endregion

        #region Constructor
        protected ComparerBase(Dictionary<DefinitionProvider, IMerger> providerMergers)
        {
            mProviderMergers = providerMergers;
            mCompareCache = new Dictionary<object, Dictionary<object, bool>>();
        }
        #endregion
    }
}
