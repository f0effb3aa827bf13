/*
 * Supplies a property's description text from the localized string resources. An enum member names
 * the resource, and the constructor copies that resource string into the description that
 * DescriptionAttribute exposes, so a property grid shows the text in the resources' language.
 */
using System;
using JaldaNex.Panels.Design.Properties;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Restricted to properties, and internal, so it can only tag properties declared inside this
    /// assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The resource is read when the attribute instance is created, which reflection does on
        /// each attribute query, so the text follows the UI culture in effect at that moment.
        /// </summary>
        public LocalizedDescriptionAttribute(LocalizedDescription localizedDescription)
        {
            // Each case writes DescriptionValue, the protected backing value that the inherited
            // Description getter returns.
            switch (localizedDescription)
            {
                case LocalizedDescription.SymbolFilter:
                    DescriptionValue = StringResources.SymbolFilterDescription;
                    break;
                case LocalizedDescription.Symbol:
                    DescriptionValue = StringResources.SymbolDescription;
                    break;
                case LocalizedDescription.ControlName:
                    DescriptionValue = StringResources.NameDescription;
                    break;
                case LocalizedDescription.ControlBackColor:
                    DescriptionValue = StringResources.ControlBackColorDescription;
                    break;
                case LocalizedDescription.ControlForeColor:
                    DescriptionValue = StringResources.ControlForeColorDescription;
                    break;
                case LocalizedDescription.ControlFont:
                    DescriptionValue = StringResources.ControlFontDescription;
                    break;
                case LocalizedDescription.ControlBorderStyle:
                    DescriptionValue = StringResources.ControlBorderStyleDescription;
                    break;
                // This case and IsVisibleByLoad read resources named ControlTabIndex and
                // IsVisibleByLoad, without the Description suffix the other cases use.
                case LocalizedDescription.ControlTabIndex:
                    DescriptionValue = StringResources.ControlTabIndex;
                    break;
                case LocalizedDescription.Location:
                    DescriptionValue = StringResources.LocationDescription;
                    break;
                case LocalizedDescription.Size:
                    DescriptionValue = StringResources.SizeDescription;
                    break;
                case LocalizedDescription.DisplayOnly:
                    DescriptionValue = StringResources.DisplayOnlyDescription;
                    break;
                case LocalizedDescription.PanelName:
                    DescriptionValue = StringResources.PanelNameDescription;
                    break;
                case LocalizedDescription.PanelImage:
                    DescriptionValue = StringResources.PanelImageDescription;
                    break;
                case LocalizedDescription.PanelIsProportional:
                    DescriptionValue = StringResources.PanelIsProportionalDescription;
                    break;
                               
                case LocalizedDescription.IsVisibleByLoad:
                    DescriptionValue = StringResources.IsVisibleByLoad;
                    break;
                
                // Any other value returns without setting DescriptionValue, so Description keeps
                // what the base parameterless constructor set.
                default:
                    return;
            }
        }
    }
}
