using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Views;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// A <see cref="T:Vector.WinFormsMvvm.IValueConverter" /> to convert a
    /// <see cref="T:DevExpress.XtraTab.XtraTabPage" /> of the Flow Control Configuration to a
    /// <see cref="T:string" /> representing the help topic displayed currently.
    /// </summary>
    internal class TabPageToHelpTopicConverter : IValueConverter
    {
        /// <summary>
        /// Converts a given <see cref="T:DevExpress.XtraTab.XtraTabPage" /> in to a
        /// <see cref="T:string" />.
        /// </summary>
        /// <param name="value">
        /// The value that should be converted. Should be a
        /// <see cref="T:DevExpress.XtraTab.XtraTabPage" />.
        /// </param>
        /// <param name="targetType">The target data type, must be <see cref="T:string" />.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>
        /// If <paramref name="value" /> is a valid <see cref="T:DevExpress.XtraTab.XtraTabPage" />
        /// the <see cref="T:string" /> representing the help topic of the model currently displayed.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is XtraTabPage page)
            {
                // The help topic is decided only by the page's first child control.
                Control childControl = page.Controls.OfType<Control>().FirstOrDefault();

                // Order matters only if one view derives from another, because the first matching
                // type wins.
                if (childControl is BreakConditionConfigView)
                {
                    return HelpTopicId.BreakConditions;
                }
                else if (childControl is ChannelMappingConfigView)
                {
                    return HelpTopicId.ChannelMapping;
                }
                else if (childControl is FlowControlConfigView)
                {
                    return HelpTopicId.FlowControl;
                }
            }

            // Pages with other content, and a non-page value, fall back to the general window
            // topic.
            return HelpTopicId.OfflineModeWindow;
        }

        /// <summary>
        /// Unused. This converter does a one-way convert only.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
