/*
 * Keeps struct members by name, each stored as a tuple of an optional flag and its
 * SymbolValueDatas.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public class PanelStruct
    {
        private Dictionary<String, Tuple<bool, SymbolValueDatas>> mDict = new Dictionary<string, Tuple<bool, SymbolValueDatas>>();

        public void Add (string name, bool optional, SymbolValueDatas symbolValue)
        {
            // Dictionary.Add rejects an existing key, so adding a duplicate member name throws.
            mDict.Add(name, new Tuple<bool, SymbolValueDatas>(optional, symbolValue));
        }

        public void SetOptional(string name, bool optional)
        {
            if (mDict.ContainsKey(name))
            {
                // Tuple items are read-only, so a new tuple carries over the old value data; names
                // not in the dictionary are skipped without error.
                mDict[name] = new Tuple<bool, SymbolValueDatas>(optional, mDict[name].Item2);
            }    
        }

        public Dictionary<string, Tuple<bool, SymbolValueDatas>> Members
        {
            get { return mDict; }
        }
    }
}
