/*
 * Builds the navigator's right-click menus with WinForms. The general menu is for clicks on no
 * selection and the specific menu for selected devices. Each item's click calls one
 * INavigatorService operation. Which optional items appear is decided from the current
 * configuration while the menu is built, not when an item is clicked. Both methods return a new
 * menu on every call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JaldaNex.IO.View.Navigator
{
    internal class ContextMenuFactory
    {
        public static ContextMenuStrip CreateGeneralMenu(INavigatorService service)
        {
            //Create general context menu
            ContextMenuStrip generalCtxtMenu = new ContextMenuStrip();

            CreateMenuItem(generalCtxtMenu, Properties.LocalStrings.ContextMenu_AddIOcab, (sender, args) => service.AddIOCabConfig());
            CreateMenuItem(generalCtxtMenu, Properties.LocalStrings.ContextMenu_AddIOpiggy, (sender, args) => service.AddIOPiggyConfig());

            // This loop adds one item per VN1600 variant, in the order of VN1600Variants.Variants.
            foreach (VN1600Variant variant in VN1600Variants.Variants)
            {
                // Copying the loop variable into p gives each lambda its own variable, so each
                // item adds the variant it was labelled with.
                VN1600Variant p = variant;
                string name = string.Format(Properties.LocalStrings.ContextMenu_AddVN1630Variant, p.DisplayName);

                CreateMenuItem(generalCtxtMenu, name, (sender, args) => service.AddVN1600Config(p));
            }

            //add remove only when we have at least one device
            if (service.GetCurrentConfig().Count > 0)
            {
                // The separator only appears together with Remove All. Disable All is appended
                // without a separator of its own.
                CreateSeparator(generalCtxtMenu);

                CreateMenuItem(generalCtxtMenu, Properties.LocalStrings.ContextMenu_RemoveAll,
                    (sender, args) => service.RemoveAllDevices());
            }

            //If one or more devices are enabled add the menu item for disabling all of them
            if (service.GetCurrentConfig().Any(cfg => cfg.ConfigType != ConfigType.Disabled))
            {
                CreateMenuItem(generalCtxtMenu, Properties.LocalStrings.ContextMenu_DisableAll,
                    (sender, args) => service.DisableAllDevices());
            }

            return generalCtxtMenu;
        }

        public static ContextMenuStrip CreateSpecificMenu(List<TreeListItem> contextItems, INavigatorService service)
        {
            var specificCtxtMenu = new ContextMenuStrip();

            // Remove Current is always offered. Remove All is added only while at least one device
            // exists.
            CreateMenuItem(specificCtxtMenu, Properties.LocalStrings.ContextMenu_RemoveCurrent, (sender, args) => service.RemoveCurrentDevice());


            if (service.GetCurrentConfig().Count > 0)
            {
                CreateMenuItem(specificCtxtMenu, Properties.LocalStrings.ContextMenu_RemoveAll,
                    (sender, args) => service.RemoveAllDevices());
            }

            return specificCtxtMenu;
        }

        /// <summary>
        /// With a null handler the Click subscription adds nothing, so the item does nothing when
        /// clicked. enabled defaults to true.
        /// </summary>
        private static void CreateMenuItem(ToolStrip menu, string text, System.EventHandler handler = null, bool enabled = true)
        {
            var menuItem = new ToolStripMenuItem(text) { Enabled = enabled };
            menuItem.Click += handler;
            menu.Items.Add(menuItem);
        }

        private static void CreateSeparator(ToolStrip menu)
        {
            menu.Items.Add(new ToolStripSeparator());
        }
    }
}
