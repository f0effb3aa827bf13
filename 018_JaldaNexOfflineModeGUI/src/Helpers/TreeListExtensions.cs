using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    ///     Useful extension methods for <see cref="TreeList" />
    /// </summary>
    internal static class TreeListExtensions
    {
        /// <summary>
        ///     Sets a context image for a particular cell in a 'TreeList'
        /// </summary>
        /// <param name="treeList">TreeList extension</param>
        /// <param name="conditionToImageMap">Data structure that maintains the assignment of preconditions to images</param>
        /// <param name="columnIndex">Index of the column for which to assign the images</param>
        public static void SetConditionalContextImages<TItem>(this TreeList treeList,
            ConditionValueList<TItem, Image> conditionToImageMap, int columnIndex = 0) where TItem : class
        {
            if (treeList == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => treeList));
            }

            if (conditionToImageMap == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => conditionToImageMap));
            }

            // The image is applied while each cell is drawn, so a condition is evaluated again on
            // every repaint and sees current data.
            treeList.CustomDrawNodeCell += (s, e) =>
            {
                if (e.Column.AbsoluteIndex != columnIndex)
                {
                    return;
                }

                var t = treeList.GetDataRecordByNode(e.Node) as TItem;

                if (t == null)
                {
                    return;
                }

                // Entries are checked in list order and the first matching condition wins; a null
                // condition is skipped.
                foreach (Tuple<Predicate<TItem>, Image> pair in conditionToImageMap)
                {
                    Predicate<TItem> condition = pair.Item1;
                    Image image = pair.Item2;

                    if (condition != null && condition(t))
                    {
                        // Only text-based editors have a context image; for other editors the loop
                        // keeps trying later entries without effect.
                        var textEditViewInfo = e.EditViewInfo as TextEditViewInfo;

                        if (textEditViewInfo != null)
                        {
                            textEditViewInfo.ContextImage = image;
                            break;
                        }
                    }
                }
            };
        }

        /// <summary>
        ///     Specifies those treelist column header management menu items that should be removed.
        /// </summary>
        /// <param name="treeList">TreeList extension</param>
        /// <param name="columnIds">ID's of the columns to hide</param>
        public static void HideSpecifiedColumnHeaderContextMenuItems(this TreeList treeList,
            params TreeListStringId[] columnIds)
        {
            if (treeList == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => treeList));
            }

            if (columnIds == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => columnIds));
            }

            // The ids are materialized once so a lazy sequence is not re-enumerated on every menu
            // opening.
            IEnumerable<TreeListStringId> treeListStringIds = columnIds as IList<TreeListStringId> ?? columnIds.ToList();

            treeList.PopupMenuShowing += (s, e) =>
            {
                if (e.Menu.MenuType != TreeListMenuType.Column)
                {
                    return;
                }

                var columnMenu = (TreeListColumnMenu)e.Menu;

                if (columnMenu == null)
                {
                    return;
                }

                // The first item that stays visible loses its group separator, so the menu does
                // not start with a divider once the items above it are hidden.
                bool first = false;

                foreach (DXMenuItem item in columnMenu.Items)
                {
                    if (item.Tag is TreeListStringId && treeListStringIds.Contains((TreeListStringId)item.Tag))
                    {
                        item.Visible = false;
                    }
                    else if (!first)
                    {
                        item.BeginGroup = false;
                        first = true;
                    }
                }
            };
        }

        /// <summary>
        ///     Converts the multi-selection into an enumerable collection of objects that are bound as records
        /// </summary>
        public static IEnumerable<TTarget> ToEnumerable<TTarget>(this TreeListMultiSelection selection) where TTarget : class
        {
            // ToList takes a snapshot, so later selection changes do not affect the returned
            // collection; nodes whose record is not a TTarget are dropped.
            return selection.Cast<TreeListNode>().Select(treeListNode => treeListNode.TreeList.GetDataRecordByNode(treeListNode)).OfType<TTarget>().ToList();
        }
    }
}
