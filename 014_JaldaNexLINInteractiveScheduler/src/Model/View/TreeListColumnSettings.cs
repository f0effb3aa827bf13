/*
 * Records the layout of one DevExpress TreeListColumn in a serializable property list: its name,
 * visible index, visibility, width, sort order and sort index. The public constructor copies these
 * values from a column once, so later changes to that column are not reflected. Stored instances
 * come back through the protected deserialization constructor instead.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.View
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class TreeListColumnSettings : SerializablePropertyList
    {
        #region Properties

        public string Name
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public int VisibleIndex
        {
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        public bool Visible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public int SortIndex
        {
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        public int Width
        {
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// This is the Windows Forms SortOrder enumeration, copied straight from the column.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return GetPropertyValue<SortOrder>(); }
            set { SetPropertyValue(value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The column must not be null, because each property is read from it directly. There is no
        /// parameterless constructor, so an instance comes either from a column or from
        /// deserialization.
        /// </summary>
        public TreeListColumnSettings(TreeListColumn column)
        {
            Name = column.Name;
            VisibleIndex = column.VisibleIndex;
            Visible = column.Visible;
            Width = column.Width;
            SortOrder = column.SortOrder;
            SortIndex = column.SortIndex;
        }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected TreeListColumnSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
