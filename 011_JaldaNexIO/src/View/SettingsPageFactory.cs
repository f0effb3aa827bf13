/*
 * Builds the ordered list of settings pages shown for one I/O configuration. A disabled
 * configuration gets only a DisabledDevicePage, whose help page GetHelpPageForConfig picks from
 * the configuration's interface. Otherwise each of the three configuration interfaces is tested on
 * its own. Every interface the object implements contributes a connector page, then a
 * custom-control page only when the type is Custom, then its settings pages. A configuration
 * matching none of the interfaces yields an empty list.
 */
using System.Collections.Generic;
using JaldaNex.IO.View.General;
using JaldaNex.IO.View.IOCab;
using JaldaNex.IO.View.IOCab.MainControls;
using JaldaNex.IO.View.IOPiggy;
using JaldaNex.IO.View.IOPiggy.MainControls;
using JaldaNex.IO.View.Navigator;
using JaldaNex.IO.View.VN1630IO;
using JaldaNex.IO.View.VN1630IO.MainControls;

namespace JaldaNex.IO.View
{
    internal class SettingsPageFactory
    {
        /// <summary>
        /// Each call returns a new list. The pages appear in the order of the Add calls, with the
        /// connector page first in each group.
        /// </summary>
        public static List<ISettingsPage> CreateSettingsPages(IConfig cfg, IConfigObserver observer, IHelpPageShower helpService, INavigatorService service)
        {
            var pages = new List<ISettingsPage>();

            if (cfg.ConfigType == ConfigType.Disabled)
            {
                pages.Add(new DisabledDevicePage(service, GetHelpPageForConfig(cfg)));
            }
            else
            {
                // These three checks are separate ifs, not an else chain, so an object
                // implementing more than one interface receives the pages of each group one after
                // another.
                if (((cfg as IO.IOCab.IIOCabConfig) != null))
                {
                    pages.Add(new IOCabConnectorPage(cfg as IO.IOCab.IIOCabConfig, observer, helpService));
                    if (cfg.ConfigType == ConfigType.Custom)
                    {
                        pages.Add(new IOCabCustomControl(cfg as IO.IOCab.IIOCabConfig, observer, helpService));
                    }
                    pages.Add(new IOCabSettingsPageAcquisition(cfg as IO.IOCab.IIOCabConfig, observer));
                    pages.Add(new IOCabSettingsPagePwm(cfg as IO.IOCab.IIOCabConfig, observer));
                    pages.Add(new IOCabSettingsPageAnalogVoltages(cfg as IO.IOCab.IIOCabConfig, observer));
                }

                if (((cfg as IO.IOPiggy.IIOPiggyConfig) != null))
                {
                    pages.Add(new IOPiggyConnectorPage(cfg as IO.IOPiggy.IIOPiggyConfig, observer, helpService));
                    if (cfg.ConfigType == ConfigType.Custom)
                    {
                        pages.Add(new IOPiggyCustomControl(cfg as IO.IOPiggy.IIOPiggyConfig, observer, helpService));
                    }
                    pages.Add(new IOPiggySettingsPageAcquisition(cfg as IO.IOPiggy.IIOPiggyConfig, observer, helpService));
                    pages.Add(new IOPiggySettingsPagePwm(cfg as IO.IOPiggy.IIOPiggyConfig, observer, helpService));
                    pages.Add(new IOPiggySettingsPageDigitalLevels(cfg as IO.IOPiggy.IIOPiggyConfig, observer, helpService));
                }

                if (((cfg as IO.VN1630IO.IVN1630IOConfig) != null))
                {
                    // The variant record is looked up once from the configuration's Variant value.
                    // It decides both which custom control is built and whether the acquisition
                    // page is added.
                    VN1600Variant vnVariant = VN1600Variants.Variants[(cfg as IO.VN1630IO.IVN1630IOConfig).Variant];
                    pages.Add(new VN1630ConnectorPage(cfg as IO.VN1630IO.IVN1630IOConfig, observer, helpService));
                    if (cfg.ConfigType == ConfigType.Custom)
                    {
                        // VN8810 and VN5610A each get their own control, VN5600 and VN7640 share
                        // VN5640IOCustomControl, and every other variant falls back to
                        // VN1630IOCustomControl.
                        if (vnVariant.VariantId == VariantId.VN8810)
                        {
                            pages.Add(new VN8810IOCustomControl(cfg as IO.VN1630IO.IVN1630IOConfig, observer, helpService));
                        }
                        else if (vnVariant.VariantId == VariantId.VN5600 || vnVariant.VariantId == VariantId.VN7640)
                        {
                            pages.Add(new VN5640IOCustomControl(cfg as IO.VN1630IO.IVN1630IOConfig, observer, helpService));
                        }
                        else if (vnVariant.VariantId == VariantId.VN5610A)
                        {
                            pages.Add(new VN5610AIOCustomControl(cfg as IO.VN1630IO.IVN1630IOConfig, observer, helpService));
                        }
                        else
                        {
                            pages.Add(new VN1630IOCustomControl(cfg as IO.VN1630IO.IVN1630IOConfig, observer, helpService));
                        }
                    }
                    // The acquisition page is added for every variant except VN5610A and VN8810,
                    // whether or not the configuration type is Custom.
                    if (!(vnVariant.VariantId == VariantId.VN5610A || vnVariant.VariantId == VariantId.VN8810))
                        pages.Add(new VN1630IOSettingsPageAcquisition(cfg as IO.VN1630IO.IVN1630IOConfig, observer));
                }
            }
            return pages;
        }

        /// <summary>
        /// Tests the interfaces in the same order as CreateSettingsPages, so the first match wins
        /// for an object implementing several; anything else gets the IODialog help page.
        /// </summary>
        private static IOHelpPages GetHelpPageForConfig(IConfig cfg)
        {
            if (cfg as IO.IOCab.IIOCabConfig != null)
                return IOHelpPages.IOCabConnector;

            if (cfg as IO.IOPiggy.IIOPiggyConfig != null)
                return IOHelpPages.IOPiggyConnector;

            if (cfg as IO.VN1630IO.IVN1630IOConfig != null)
                return IOHelpPages.VNIOConnector;

            return IOHelpPages.IODialog;
        }
    }
}
