namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System;
    using System.Collections;

    using Controls;

    using Controller.CommandManagement.CommandArgs;

    using DevExpress.XtraTreeList.Data;

    using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

    /// <summary>
    /// Extended <see cref="ListData "/>
    /// </summary>
    internal class ExtendedTreeListData : ListData
    {
        /// <summary>
        /// The TreeListControl instance connected with the list
        /// </summary>
        private readonly ExtendedTreeList mTreeList;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTreeListData"/> class.
        /// </summary>
        /// <param name="treeList">The <see cref="ExtendedTreeList"/> connected with the list.</param>
        /// <param name="list">An IList object whose items are displayed in a <see cref="ExtendedTreeList"/>.</param>
        public ExtendedTreeListData(ExtendedTreeList treeList, IList list)
            : base(new TreeListDataHelper(treeList), list)
        {
            // This check runs only after the base constructor has already received a helper built
            // from treeList, so it protects the later use of mTreeList rather than that earlier
            // call.
            if (treeList == null)
            {
                throw new ArgumentNullException("treeList");
            }

            mTreeList = treeList;
        }

        /// <summary>
        /// Sets a value to the specified column of the node with the specified ID.
        /// </summary>
        /// <param name="nodeID">An <see cref="Int32"/> value which represents the ID of the processed node</param>
        /// <param name="columnID">A System.Object which identifies a column</param>
        /// <param name="value">An System.Object value to be set</param>
        /// <returns>True if method succeeded, otherwise false</returns>
        protected override bool SetValueCore(int nodeID, object columnID, object value)
        {
            //// If new value is the same as existing one, don't set it and return true
            return Equals(value, GetValue(nodeID, columnID)) || base.SetValueCore(nodeID, columnID, value);
        }

        /// <summary>
        /// Sets a value to the specified column of the specified node.
        /// </summary>
        /// <param name="info">A DataColumnInfo object which identifies a column</param>
        /// <param name="nodeID">An Int32 value which specifies the node index</param>
        /// <param name="listItem">An System.Object value which specifies the node's listItem</param>
        /// <param name="value">An System.Object to be set</param>
        protected override void SetValueCore(DataColumnInfo info, int nodeID, object listItem, object value)
        {
            // Writes go through the command manager only when the item is an IPropertyList and the
            // whole settings chain is present; otherwise the value is set directly, with no
            // command.
            var propList = listItem as IPropertyList;
            if (propList == null || mTreeList.ViewSettings == null || mTreeList.ViewSettings.CommandManager == null ||
                mTreeList.ViewSettings.CommandManager.ChangePropertyValueCommand == null)
            {
                base.SetValueCore(info, nodeID, listItem, value);
                return;
            }

            // The constructor arguments are placeholders that the initializer overwrites;
            // PropertyName comes from the column descriptor, so it must match a property name the
            // IPropertyList knows.
            var changePropCommandArgs = new ChangePropertyValueCommandArgs(null, string.Empty, null) { PropertyObject = propList, PropertyName = info.Descriptor.Name, Value = value };
            // No base call follows, so the value changes only through the command, which lets the
            // edit be undone.
            mTreeList.ViewSettings.CommandManager.ChangePropertyValueCommand.Execute(changePropCommandArgs);
        }
    }
}
