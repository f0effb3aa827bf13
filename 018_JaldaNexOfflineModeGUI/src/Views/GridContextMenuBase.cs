/*
 * Base for grid-view context menus whose items are keyed by TMenuItemKey values.
 * CreateMenuItemViaEnum takes each item's caption from EnumStringMapper and stores the key in Tag.
 * If Commands holds that key, the item's click is bound to the matching command.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.OfflineMode.GUI.Helpers;
using Vector.WinFormsMvvm;
using Image = System.Drawing.Image;



namespace JaldaNex.OfflineMode.GUI.Views
{
    internal abstract class GridContextMenuBase<TMenuItemKey> : GridViewMenu
    {
        public GridContextMenuBase(GridView gridView)
            : base(gridView)
        {
        }

        /// <summary>
        /// Each key maps to a command expression and a function; a key missing from here yields an
        /// item with no click binding.
        /// </summary>
        public Dictionary<TMenuItemKey, Tuple<Expression<Func<object>>, Func<object>>> Commands { get; set; }

        protected override void CreateItems()
        {
            // Empties the item list without calling the base version, so only items added
            // elsewhere appear.
            Items.Clear();
        }

        protected DXMenuItem CreateMenuItemViaEnum(TMenuItemKey enumValue, Image image, bool separated = false)
        {
            var caption = EnumStringMapper.GetMappedString(enumValue, null);
            var menu = new DXMenuItem(caption)
            {
                BeginGroup = separated,
                Tag = enumValue,
                Image = image
            };

            if (Commands != null)
            {
                Tuple<Expression<Func<object>>, Func<object>> commandData;

                if (Commands.TryGetValue(enumValue, out commandData))
                {
                    var commandExpression = commandData.Item1;
                    // A null function is replaced by one returning null, so the binding always
                    // receives a callable.
                    var commandFunction = commandData.Item2 ?? (() => null);
                    menu.BindClickToCommand(commandExpression, commandFunction);
                }
            }

            return menu;
        }
    }
}
