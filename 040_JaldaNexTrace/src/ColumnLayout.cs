/*
 * Holds a named, ordered list of Column entries with a numeric description and id, and can produce
 * an independent copy whose columns are cloned one by one.
 */
using System;
using System.Collections.Generic;
using JaldaNex.Trace;

namespace JaldaNex.Trace
{
    public class ColumnLayout
    {
        public ColumnLayout(String name, int descr, int id)
        {
            LayoutName = name;
            LayoutDescription = descr;
            LayoutId = id;
            Columns = new List<Column>();
        }

        public List<Column> Columns;

        public String LayoutName { get; set; }

        public int LayoutDescription { get; private set; }

        public int LayoutId { get; private set; }

        public ColumnLayout Clone()
        {
            // The copy gets id -1 instead of this layout's id, while name and description carry
            // over.
            ColumnLayout clone = new ColumnLayout(LayoutName, LayoutDescription, -1);
            foreach (Column cItem in Columns)
            {
                clone.Columns.Add(cItem.Clone());
            }
            return clone;
        }

    }

}
