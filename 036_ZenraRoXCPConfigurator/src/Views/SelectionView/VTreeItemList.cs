using System;
using System.ComponentModel;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    /// <summary>
    /// TreeItem container used to implement virtual tree list.
    /// </summary>
    internal class VTreeItemList : BindingList<VTreeItem>, TreeList.IVirtualTreeListData
    {
        #region Member Variables

        /// <summary>
        /// Parent tree control.
        /// </summary>
        private VTreeControl mParent;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a VTreeItem container for a VTreeControl.
        /// </summary>
        internal VTreeItemList(VTreeControl parent)
        {
            mParent = parent;
        }

        #endregion

        #region IVirtualTreeList Members

        /// <summary>
        /// Provides the children of each parent virtual node
        /// </summary>
        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            VTreeItem lTreeItem = info.Node as VTreeItem;
            // Every node handed to the tree is expected to be a VTreeItem; any other type yields
            // null here and throws.
            info.Children = lTreeItem.Children;
        }

        protected override void InsertItem(int index, VTreeItem item)
        {
            // Each item records this list as its owner before insertion, so ListChanged handlers
            // already see the owner set.
            item.Owner = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Retrieves cell data from the IBindingList implementation for a specific node and column.
        /// </summary>
        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Columns other than name and description show an empty string.
            info.CellData = string.Empty;

            VTreeItem lTreeItem = info.Node as VTreeItem;
            // Reading matches columns by reference against the parent's columns, while writing
            // matches by caption text.
            if (info.Column == mParent.ColName)
            {
                info.CellData = lTreeItem.Name;
            }
            else if (info.Column == mParent.ColDescription)
            {
                info.CellData = lTreeItem.Description;
            }
        }

        /// <summary>
        /// Sets the cell value to coresponding CM-Object
        /// </summary>
        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            VTreeItem lTreeItem = info.Node as VTreeItem;

            switch (info.Column.Caption)
            {
                // Only the "Name" and "Description" captions are written; edits in any other
                // column are dropped.
                case "Name":
                    lTreeItem.Name = (string)info.NewCellData;
                    break;

                case "Description":
                    lTreeItem.Description = (string)info.NewCellData;
                    break;
            }
        }

        #endregion
    }
}
