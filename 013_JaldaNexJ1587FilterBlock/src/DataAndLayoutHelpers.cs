/*
 * Describes the columns of two filter grids, one for parameter filters and one for node filters,
 * as fixed tables built once. Each ColumnInfo is a read-only record of a column's kind, grid
 * column name, title, group, description and initial visibility. ColumnInfoMap indexes the same
 * records by kind, by column name and by insertion order, and enumerates them in that order. Each
 * derived map fills its one shared instance from a static field initializer, so the table is
 * complete before Instance can return it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Fields are set only by the constructor and exposed through getters alone, so a record cannot
    /// change after it is added to a map.
    /// </summary>
    class ColumnInfo
    {
        private FilterColType mType;
        private String mColName;
        private String mTitle;
        private String mGroup;
        private String mDescription;
        private bool mVisible;
        
        public FilterColType Type
        {
            get { return mType; }
        }
        public String ColName
        {
            get { return mColName; }
        }
        public String Title
        {
            get { return mTitle; }
        }
        public String Group
        {
            get { return mGroup; }
        }
        public String Description
        {
            get { return mDescription; }
        }
        public bool Visible
        {
            get { return mVisible; }
        }

        public ColumnInfo(FilterColType type, String colName, String title,
            String group, String description, bool visible)
        {
            mType = type;
            mColName = colName;
            mTitle = title;
            mGroup = group;
            mDescription = description;
            mVisible = visible;
        }
    };

    class ColumnInfoMap : IEnumerable
    {
        /// <summary>
        /// The three collections hold the same records and are filled together by Add, so Count()
        /// also equals the number of entries in each dictionary.
        /// </summary>
        private Dictionary<FilterColType, ColumnInfo> mByType;
        private Dictionary<String, ColumnInfo> mByColName;
        private List<ColumnInfo> mByOrder;

        /// <summary>
        /// Enumerates in the order Add was called, not by key.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mByOrder.GetEnumerator();
        }

        protected ColumnInfoMap()
        {
            mByType = new Dictionary<FilterColType, ColumnInfo>();
            mByColName = new Dictionary<String, ColumnInfo>();
            mByOrder = new List<ColumnInfo>();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated kind or column name, so both must
        /// be unique within one map; the list gets the record only after both keys are accepted.
        /// </summary>
        protected void Add(ColumnInfo ci)
        {
            mByType.Add(ci.Type, ci);
            mByColName.Add(ci.ColName, ci);
            mByOrder.Add(ci);
        }

        /// <summary>
        /// Throws KeyNotFoundException when the kind is not in this map, for example a node kind
        /// passed to the parameter map.
        /// </summary>
        public ColumnInfo Get(FilterColType type)
        {
            return mByType[type];
        }

        /// <summary>
        /// Names match with the default case-sensitive comparer; both derived maps use the same
        /// names, such as colEnabled, so the map chosen decides which kind a name resolves to.
        /// </summary>
        public ColumnInfo Get(String colName)
        {
            return mByColName[colName];
        }

        public int Count()
        {
            return mByOrder.Count;
        }

        /// <summary>
        /// Index follows insertion order: in the parameter map index 0 is the enabled column and
        /// index 7 the source address column; an index outside 0 to Count()-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ColumnInfo Get(int index)
        {
            return mByOrder[index];
        }
    }

    class ParameterColumnInfoMap : ColumnInfoMap
    {
        /// <summary>
        /// Set by the static field initializer, so InitInstance runs once, before any use of this
        /// type's static members.
        /// </summary>
        private static ParameterColumnInfoMap mInstance = InitInstance();

        /// <summary>
        /// The order of the Add calls sets the column order seen through enumeration and Get(int);
        /// eight columns are added, with the database and source display columns starting hidden.
        /// </summary>
        private static ParameterColumnInfoMap InitInstance()
        {
            ParameterColumnInfoMap map = new ParameterColumnInfoMap();
            map.Add(new ColumnInfo(FilterColType.ParameterEnabled,
                "colEnabled", TextResources.COL_ENABLED,
                TextResources.COLGRP_COMMON,
                TextResources.COL_ENABLED_DESC, true));
            map.Add(new ColumnInfo(FilterColType.ParameterChannel,
                "colChannel", TextResources.COL_CHANNEL,
                TextResources.COLGRP_COMMON,
                TextResources.COL_CHANNEL_DESC, true));
            map.Add(new ColumnInfo(FilterColType.ParameterDatabase,
                "colDatabase",
                TextResources.COL_DATABASE, TextResources.COLGRP_DATABASE,
                TextResources.COL_DATABASE_DESC, false));
            map.Add(new ColumnInfo(FilterColType.ParameterName,
                "colName", TextResources.COL_NAME, TextResources.COLGRP_DATABASE,
                TextResources.COL_NAME_DESC, true));
            map.Add(new ColumnInfo(FilterColType.ParameterId,
                "colParameter", TextResources.COL_PARAMETER,
                TextResources.COLGRP_J1587,
                TextResources.COL_PARAMETER_DESC, true));
            map.Add(new ColumnInfo(FilterColType.ParameterPage,
                "colPage", TextResources.COL_PAGE, TextResources.COLGRP_J1587,
                TextResources.COL_PAGE_DESC, true));
            map.Add(new ColumnInfo(FilterColType.ParameterSrcDisp,
                "colSrcDisp", TextResources.COL_SRCDISP,
                TextResources.COLGRP_SRC_NODE,
                TextResources.COL_SRCDISP, false));
            map.Add(new ColumnInfo(FilterColType.ParameterSrcAddr,
                "colSrc", TextResources.COL_SRCADDR,
                TextResources.COLGRP_SRC_NODE,
                TextResources.COL_SRCADDR_DESC, true));
            return map;
        }

        public static ParameterColumnInfoMap Instance()
        {
            return mInstance;
        }
    }

    class NodeColumnInfoMap : ColumnInfoMap
    {
        // Implement singleton pattern
        private static NodeColumnInfoMap mInstance = InitInstance();

        /// <summary>
        /// Six columns: the parameter layout without the parameter and page columns, with the node
        /// display and address columns reusing the colSrcDisp and colSrc names.
        /// </summary>
        private static NodeColumnInfoMap InitInstance()
        {
            NodeColumnInfoMap map = new NodeColumnInfoMap();
            map.Add(new ColumnInfo(FilterColType.NodeEnabled,
                "colEnabled", TextResources.COL_ENABLED, TextResources.COLGRP_COMMON,
                TextResources.COL_ENABLED_DESC, true));
            map.Add(new ColumnInfo(FilterColType.NodeChannel,
                "colChannel", TextResources.COL_CHANNEL,
                TextResources.COLGRP_COMMON,
                TextResources.COL_CHANNEL_DESC, true));
            map.Add(new ColumnInfo(FilterColType.NodeDatabase,
                "colDatabase",
                TextResources.COL_DATABASE, TextResources.COLGRP_DATABASE,
                TextResources.COL_DATABASE_DESC, false));
            map.Add(new ColumnInfo(FilterColType.NodeName,
                "colName", TextResources.COL_NAME, TextResources.COLGRP_DATABASE,
                TextResources.COL_NAME_DESC, true));
            map.Add(new ColumnInfo(FilterColType.NodeDisp,
                "colSrcDisp", TextResources.COL_DISP,
                TextResources.COLGRP_NODE,
                TextResources.COL_DISP_DESC, false));
            map.Add(new ColumnInfo(FilterColType.NodeAddr,
                "colSrc", TextResources.COL_ADDR,
                TextResources.COLGRP_NODE,
                TextResources.COL_ADDR_DESC, true));
            return map;
        }
        public static NodeColumnInfoMap Instance()
        {
            return mInstance;
        }
    }
}
