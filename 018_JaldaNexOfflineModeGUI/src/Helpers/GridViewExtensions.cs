using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Extension helpers that hook grid events; each hook adds a handler per call, so calling one
    /// twice on the same view registers it twice.
    /// </summary>
    internal static class GridViewExtensions
    {
        /// <summary>
        /// Gets all items (row objects).
        /// </summary>
        /// <typeparam name="T">Type to convert items to.</typeparam>
        /// <param name="gridView">The grid view.</param>
        /// <returns>A list with all items (row objects); items are only included if they are of type <typeparamref name="T"/>.</returns>
        public static IEnumerable<T> GetAllItems<T>(this GridView gridView)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            if (gridView.DataSource is IEnumerable)
            {
                // Rows of another type are skipped silently rather than causing an error.
                return ((IEnumerable) gridView.DataSource).OfType<T>();
            }
            // A view without an enumerable data source yields an empty sequence, never null.
            return new List<T>();
        }

        /// <summary>
        /// Hides the context menu items in the column header context menu (shown when right-clicking for example, on a column header)
        /// for a column.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="columnIds">The ids of the column header context menu items to hide.</param>
        public static void HideSpecifiedColumnHeaderContextMenuItems(this GridView gridView, IEnumerable<GridStringId> columnIds)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            if (columnIds == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => columnIds));
            }
            // The menu is rebuilt by the grid each time, so hiding happens in every showing event
            // instead of once.
            gridView.PopupMenuShowing += (s, e) =>
            {
                if (e.MenuType == GridMenuType.Column)
                {
                    // A direct cast throws if the menu is not a column menu, so the null check
                    // only covers a null menu.
                    var columnMenu = (GridViewColumnMenu) e.Menu;
                    if (columnMenu == null)
                    {
                        return;
                    }
                    var foundFirstItemToBeHidden = false;
                    foreach (var menuItem in columnMenu.Items)
                    {
                        if (menuItem.Tag is GridStringId && columnIds.Contains((GridStringId)menuItem.Tag))
                        {
                            menuItem.Visible = false;
                        }
                        else
                        {
                            // The first item that stays visible loses its group separator so the
                            // menu does not start with a line.
                            if (!foundFirstItemToBeHidden)
                            {
                                menuItem.BeginGroup = false;
                                foundFirstItemToBeHidden = true;
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Hides the column header context menu (shown when right-clicking for example, on a column header).
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <remarks>
        /// Additional sub items are *not* hidden.
        /// </remarks>
        public static void HideColumnHeaderContextMenu(this GridView gridView)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            gridView.PopupMenuShowing += (s, e) =>
            {
                if (e.MenuType == GridMenuType.Column)
                {
                    var columnMenu = (GridViewColumnMenu) e.Menu;
                    if (columnMenu == null)
                    {
                        return;
                    }
                    foreach (var menuItem in columnMenu.Items)
                    {
                        menuItem.Visible = false;
                    }
                }
            };
        }

        /// <summary>
        /// Sets the context menu (shown when right-clicking for example, on a row's cell).
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="contextMenu">The grid view context menu to set.</param>
        public static void SetCustomContextMenu(this GridView gridView, GridViewMenu contextMenu)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            if (contextMenu == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => contextMenu));
            }
            gridView.PopupMenuShowing += (s, e) =>
            {
                if (e.MenuType == GridMenuType.User || e.MenuType == GridMenuType.Row)
                {
                    // The same menu instance is reinitialised with the current hit info before
                    // each show; both user and row menus use it.
                    contextMenu.Init(e.HitInfo);
                    contextMenu.Show(e.HitInfo.HitPoint);
                }
            };
        }

        /// <summary>
        /// Sets a context image (which an item, like a button for example, can show) for rows that match the given <paramref name="condition"/>.
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="gridView">The grid view.</param>
        /// <param name="condition">Condition of a row that must be matched to display the given <paramref name="image"/>.</param>
        /// <param name="image">The image to set.</param>
        /// <param name="columnIndex"></param>
        public static void SetConditionalContextImage<TItem>(this GridView gridView, Predicate<TItem> condition, Image image, int columnIndex = 0)
            where TItem : class
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            if (condition == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => condition));
            }
            if (image == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => image));
            }
            gridView.CustomDrawCell += (s, e) =>
            {
                // Only the cell in the given absolute column gets the image; other columns are
                // left as drawn.
                if (e.Column.AbsoluteIndex != columnIndex)
                {
                    return;
                }
                var row = gridView.GetRow(e.RowHandle) as TItem;
                if (row == null)
                {
                    return;
                }
                var cellInfo = e.Cell as GridCellInfo;
                // The image is only ever set, never cleared, when the condition is false.
                if (condition(row))
                {
                    ((TextEditViewInfo) cellInfo.ViewInfo).ContextImage = image;
                }
            };
        }

        /// <summary>
        /// Sets a context images (which an item, like a button for example, can show) for rows that match the given <paramref name="conditionToImageMap"/>.
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="gridView">The grid view.</param>
        /// <param name="conditionToImageMap">Condition of rows that must be matched to display the given image.</param>
        /// <param name="columnIndex"></param>
        public static void SetConditionalContextImages<TItem>(this GridView gridView, ConditionValueList<TItem, Image> conditionToImageMap, int columnIndex = 0)
            where TItem : class
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }
            if (conditionToImageMap == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => conditionToImageMap));
            }
            gridView.CustomDrawCell += (s, e) =>
            {
                if (e.Column.AbsoluteIndex != columnIndex)
                {
                    return;
                }
                var row = gridView.GetRow(e.RowHandle) as TItem;
                if (row == null)
                {
                    return;
                }
                var cellInfo = e.Cell as GridCellInfo;
                // Entries are checked in list order and the first matching condition wins; entries
                // with a null condition are skipped.
                foreach (var conditionAndImage in conditionToImageMap)
                {
                    var condition = conditionAndImage.Item1;
                    var image = conditionAndImage.Item2;
                    if (condition != null && condition(row))
                    {
                        ((TextEditViewInfo) cellInfo.ViewInfo).ContextImage = image;
                        break;
                    }
                }
            };
        }
    }
}
